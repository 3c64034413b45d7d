using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

namespace Zaltanix.Core.Game.Utils
{
    public interface IColorLibrary
    {
        Color GetAssociatedColor(string key);
    }

    /// <summary>
    /// Colours by key from the shipped colour data, each given as r, g, b, a from 0 to 1.
    /// </summary>
    public class ColorLibrary : IColorLibrary
    {
        private readonly Dictionary<string, float[]> _colors;

        public ColorLibrary(string json)
        {
            _colors = JsonConvert.DeserializeObject<Dictionary<string, float[]>>(json);
        }

        public Color GetAssociatedColor(string key)
        {
            float[] c = _colors[key];
            return new Color(c[0], c[1], c[2], c[3]);
        }
    }
}
