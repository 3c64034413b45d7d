using System.Reflection;
using GameServerStandIn;
using StoreStandIn;
using UnityEngine;
using Xunit;
using Zenject;
using Zaltanix.IdleMarket.Installers;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Zaltanix.Tests
{
    /// <summary>
    /// A fresh scene as the program joins it: the project's installer with the shipped data, and objects
    /// created through the engine stand-in and injected. The store and the server start as they ship.
    /// </summary>
    public class Scene
    {
        public readonly DiContainer container = new DiContainer();

        public Scene()
        {
            Store.paid = false;
            Store.products.Clear();
            GameServer.nextAnswer = null;
            var installer = Engine.Create<MarketInstaller>("Installer");
            container.Inject(installer);
            installer.InstallBindings();
        }

        public T Create<T>(Transform parent = null) where T : Component
        {
            var component = Engine.Create<T>(typeof(T).Name, parent);
            container.InjectGameObject(component.gameObject);
            return component;
        }

        /// <summary>A serialized part of a widget, as its prefab holds it.</summary>
        public static T Part<T>(object widget, string field)
        {
            return (T)widget.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(widget);
        }
    }
}
