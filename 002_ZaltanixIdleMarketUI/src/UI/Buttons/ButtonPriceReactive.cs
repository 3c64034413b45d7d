using UnityEngine;
using Zenject;
using Zaltanix.IdleMarket.Model;

namespace Zaltanix.IdleMarket.UI.Buttons
{
    /// <summary>
    /// A price button that can be pressed while the local player's premium balance covers its price.
    /// </summary>
    public class ButtonPriceReactive : MonoBehaviour
    {
        [Inject(Id = "localplayer")]
        private MarketGameDynamicModel _marketGameDynamicModel;

        public double requiredPrice;

        public bool interactable
        {
            get { return _marketGameDynamicModel.premium >= requiredPrice; }
        }
    }
}
