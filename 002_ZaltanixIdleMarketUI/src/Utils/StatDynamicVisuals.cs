/*
 * Holds one editor-set value range together with a sprite, serialized so it can be edited inline
 * on a component. The range is stored as a vector from a 0 to 99 slider, and MinValue and MaxValue
 * floor its x and y components, so 4.8 reads as 4.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using Sirenix.OdinInspector;
using Zaltanix.Core.Game.AssetsProviders;
using Zaltanix.IdleMarket.Calls;
using Zaltanix.IdleMarket.Market;
using Zaltanix.IdleMarket.Model;
using Zaltanix.IdleMarket.UI.Buttons;
using zaltanix.corebase;
using zaltanix.coreserver.controllers;
using zaltanix.coreserver.calls;

namespace Zaltanix.IdleMarket.UI.Utils
{
    [Serializable]
    public struct StatDynamicVisuals
    {
        [SerializeField] [MinMaxSlider(0, 99, true)]
        private Vector2 MinMaxValues;
        [PreviewField]
        public Sprite Image;
        [HideInInspector]
        public int MinValue { get { return Mathf.FloorToInt(MinMaxValues.x); } }
        [HideInInspector]
        public int MaxValue { get { return Mathf.FloorToInt(MinMaxValues.y); } }
    }
}
