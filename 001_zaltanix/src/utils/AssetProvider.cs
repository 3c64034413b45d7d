/*
 * Loads typed Unity assets by name, with Unity's Resources folders behind the interface.
 */
using UnityEngine;

namespace Zaltanix.Core.Game.AssetsProviders
{
    public interface IAssetProvider
    {
        T ProvideResourceByName<T>(string name) where T : Object;
    }

    public class ResourcesAssetProvider : IAssetProvider
    {
        public T ProvideResourceByName<T>(string name) where T : Object
        {
            // Gives null when no such asset exists.
            return Resources.Load<T>(name);
        }
    }
}
