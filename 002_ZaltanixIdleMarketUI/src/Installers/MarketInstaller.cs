/*
 * Runs once at startup to build the object graph. The game data and the player's save each become
 * one instance, bound under its own type and under a base type, so code injected with either type
 * sees the same object. Services are singletons.
 */
using Newtonsoft.Json;
using UnityEngine;
using Zenject;
using Zaltanix.Core.Analytics;
using Zaltanix.Core.Game.AssetsProviders;
using Zaltanix.Core.Game.Utils;
using Zaltanix.IdleMarket.Calls;
using Zaltanix.IdleMarket.Market;
using Zaltanix.IdleMarket.Model;
using Zaltanix.IdleMarket.PremiumResearch;
using Zaltanix.IdleMarket.UI;
using Zaltanix.Messaging;
using zaltanix.corebase;
using zaltanix.corebase.user;
using zaltanix.coreserver.calls.inapp;
using zaltanix.coreserver.controllers;
using zaltanix.inapp;
using zaltanix.kernel;

namespace Zaltanix.IdleMarket.Installers
{
    /// <summary>
    /// Loads the shipped game data, language, colours and the local player's save, and binds the
    /// market game's systems. Server calls are new for each use.
    /// </summary>
    public class MarketInstaller : MonoInstaller
    {
        public override void InstallBindings()
        {
            // Parsed first because the player model's constructor keeps it to look up the premium
            // resource id and the research ids.
            var staticModel = JsonConvert.DeserializeObject<MarketGameStaticModel>(Resources.Load<TextAsset>("GameData").text);
            var localPlayer = new MarketGameDynamicModel(staticModel);
            // PopulateObject writes the save's fields into the player that was already
            // constructed, so the game data it was given stays in place.
            JsonConvert.PopulateObject(Resources.Load<TextAsset>("LocalPlayer").text, localPlayer);
            Language.Load(Resources.Load<TextAsset>("Language").text);

            Container.Bind<MarketGameStaticModel>().FromInstance(staticModel);
            Container.Bind<IGameStaticModel>().FromInstance(staticModel);
            Container.Bind<MarketGameDynamicModel>().WithId("localplayer").FromInstance(localPlayer);
            // Same instance and id as above, so a grant through UserModel.AddResource lands in the
            // market player's balances and researches.
            Container.Bind<UserModel>().WithId("localplayer").FromInstance(localPlayer);
            Container.Bind<IColorLibrary>().FromInstance(new ColorLibrary(Resources.Load<TextAsset>("Colors").text));
            Container.Bind<IAssetProvider>().To<ResourcesAssetProvider>().AsSingle();
            Container.Bind<IAnalyticsProvider>().To<AnalyticsProvider>().AsSingle();
            Container.Bind<IMessageBus>().To<MessageBus>().AsSingle();
            Container.Bind<ServerTimeController>().AsSingle();
            Container.Bind<RestartManager>().AsSingle();
            Container.Bind<InAppSystem>().AsSingle();
            Container.Bind<NativeInAppSystem>().AsSingle();
            Container.Bind<MarketSystem>().AsSingle();
            Container.Bind<PremiumResearchController>().AsSingle();
            Container.Bind<UISystem>().AsSingle();
            // Each Resolve gives a new call, so one call's fields and errorCode never carry into
            // the next.
            Container.Bind<CallLevelUpPremium>().AsTransient();
            Container.Bind<CallInApp>().AsTransient();
        }
    }
}
