using System.Linq;
using GameServerStandIn;
using StoreStandIn;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Zaltanix.Core.Game.Utils;
using Zaltanix.IdleMarket.Model;
using Zaltanix.IdleMarket.UI;
using Zaltanix.IdleMarket.UI.Buttons;
using Zaltanix.IdleMarket.UI.Widgets;
using zaltanix;

namespace Zaltanix.Tests
{
    public class ResearchWidgetTests
    {
        private readonly Scene _scene = new Scene();
        private readonly EpicResearchWidget _widget;
        private readonly MarketGameDynamicModel _localPlayer;
        private int _purchases;

        public ResearchWidgetTests()
        {
            _widget = _scene.Create<EpicResearchWidget>();
            // Counts the upgrades the widget reports as bought; a refused click, or a click that
            // sends nothing, must leave it unchanged.
            _widget.SetPurchaseCallback(() => _purchases++);
            _localPlayer = _scene.container.ResolveId<MarketGameDynamicModel>("localplayer");
        }

        private void Show(string id)
        {
            _widget.SetResearch(id);
            _widget.RefreshVisuals();
        }

        private string Text(string part) => Scene.Part<TextMeshProUGUI>(_widget, part).text;
        private Color TextColor(string part) => Scene.Part<TextMeshProUGUI>(_widget, part).color;
        private bool Active(string part) => Scene.Part<GameObject>(_widget, part).activeSelf;
        private Color Library(string key) => _scene.container.Resolve<IColorLibrary>().GetAssociatedColor(key);

        /// <summary>
        /// Three states on one widget in turn. clients_speed is at level 2 and still open.
        /// cashier_speed is maxed, so the completed object replaces the progress one. bakery_cost
        /// is not bought: level 0, an empty progress label, a zero slider, and grey and black
        /// styling.
        /// </summary>
        [Fact]
        public void ShowsBoughtMaxedAndNotBoughtResearches()
        {
            Show("clients_speed");
            Assert.Equal(("2", "+10%", 0.4f), (Text("_levelValueLabel"), Text("_progressLabel"), Scene.Part<Slider>(_widget, "_slider").value));
            Assert.Equal(("Quick Clients", "Clients walk 5% faster"), (Text("_titleLabel"), Text("_descLabel")));
            Assert.Equal("research_clients", Scene.Part<Image>(_widget, "_icon").sprite.name);
            Assert.Equal("tab_gradient_gold", Scene.Part<Image>(_widget, "_levelBackground").sprite.name);
            Assert.Equal(Library("researchGoldLabel"), TextColor("_titleLabel"));
            Assert.Equal(Library("researchBrownLabel"), TextColor("_levelValueLabel"));
            Assert.Equal(30, Scene.Part<ButtonPriceReactive>(_widget, "_priceReactive").requiredPrice);
            Assert.Equal(Library("researchLightBrownLabel"), TextColor("_priceValueLabel"));
            Assert.True(Active("_inProgressObject") && !Active("_completedObject") && Active("_inGameInfo") && !Active("_inAppInfo"));

            Show("cashier_speed");
            Assert.True(Active("_completedObject") && !Active("_inProgressObject"));
            Assert.Equal(Library("researchBrownLabel"), TextColor("_titleLabel"));
            Assert.Equal(60, Scene.Part<ButtonPriceReactive>(_widget, "_priceReactive").requiredPrice);

            Show("bakery_cost");
            Assert.Equal(("0", "", 0f), (Text("_levelValueLabel"), Text("_progressLabel"), Scene.Part<Slider>(_widget, "_slider").value));
            Assert.Equal("Upgrades of the bakery cost 10% less", Text("_descLabel"));
            Assert.Equal(Library("researchGreyLabel"), TextColor("_titleLabel"));
            Assert.Equal("tab_gradient_black", Scene.Part<Image>(_widget, "_levelBackground").sprite.name);
            Assert.True(Active("_inProgressObject") && !Active("_completedObject") && _widget.gameObject.activeSelf);
            Assert.Equal(Color.white, TextColor("_priceValueLabel"));
        }

        /// <summary>
        /// video_power shows its bonus in minutes; butcher_family hides the whole widget because
        /// its shop is not built for this player.
        /// </summary>
        [Fact]
        public void VideoResearchReadsInMinutesAndAShopNotBuiltHidesTheWidget()
        {
            Show("video_power");
            Assert.Equal(("+5m", "Video boosts last 2 minutes longer"), (Text("_progressLabel"), Text("_descLabel")));

            Show("butcher_family");
            Assert.False(_widget.gameObject.activeSelf);
        }

        /// <summary>
        /// The in-app label shows the store's price string for research_manager when the store has
        /// that product, the pseudoprice 4.99 when it has none, and Free when the store's price
        /// value is 0. quality_seal reads Free with no product added.
        /// </summary>
        [Fact]
        public void InAppResearchShowsTheStorePriceElseThePseudopriceElseFree()
        {
            Show("general_manager");
            Assert.True(Active("_inAppInfo") && !Active("_inGameInfo"));
            Assert.Equal("4.99", Text("_priceValueInAppLabel"));

            Store.products["research_manager"] = ("4,99 €", 4.99);
            Show("general_manager");
            Assert.Equal("4,99 €", Text("_priceValueInAppLabel"));

            Store.products["research_manager"] = ("0 €", 0);
            Show("general_manager");
            Assert.Equal("Free", Text("_priceValueInAppLabel"));

            Show("quality_seal");
            Assert.Equal("Free", Text("_priceValueInAppLabel"));
        }

        /// <summary>
        /// One click on clients_speed raises its level from 2 to 3 and takes the 30 gems the first
        /// test reads as its price, leaving 120. The slider moves from 0.4 to 0.6, only the slider
        /// particle plays, and the server gets a CallLevelUpPremium for the template.
        /// </summary>
        [Fact]
        public void UpgradeBuysTheNextLevelWithPremiumCurrency()
        {
            Show("clients_speed");

            _widget.OnUpgradeButtonClick();
            _widget.RefreshVisuals();

            Assert.Equal(3, _localPlayer.premiumResearches["clients_speed"].level);
            Assert.Equal(120, _localPlayer.premium);
            Assert.Equal(0.6f, Scene.Part<Slider>(_widget, "_slider").value);
            Assert.Equal(1, _purchases);
            Assert.True(Scene.Part<ParticleSystem>(_widget, "_sliderParticle").isPlaying);
            Assert.False(Scene.Part<ParticleSystem>(_widget, "_completedParticle").isPlaying);
            Assert.Equal("analytics: SUBSTRACTED EPIC_CARDS clients_speed 30 gems", Debug.lines.Last());
            Assert.StartsWith("CallLevelUpPremium {\"templateId\":\"clients_speed\"", GameServer.calls.Last());
            Assert.Empty(_scene.container.Resolve<UISystem>().Popups.shown);
        }

        /// <summary>
        /// The first click adds butcher_family at level 1 and leaves 100 gems. With the level set
        /// by hand to 3, the next click reaches the last level and plays the completed particle.
        /// Clicks after that, at the reached level and at 6, send no server call and report no
        /// purchase, so only the two real upgrades count.
        /// </summary>
        [Fact]
        public void FirstLevelAddsTheResearchLastLevelCompletesItAndMaxLevelSendsNothing()
        {
            Show("butcher_family");
            _widget.OnUpgradeButtonClick();
            Assert.Equal(1, _localPlayer.premiumResearches["butcher_family"].level);
            Assert.Equal(100, _localPlayer.premium);

            _localPlayer.premiumResearches["butcher_family"].level = 3;
            _widget.OnUpgradeButtonClick();
            Assert.True(Scene.Part<ParticleSystem>(_widget, "_completedParticle").isPlaying);

            int calls = GameServer.calls.Count;
            _widget.OnUpgradeButtonClick();
            _localPlayer.premiumResearches["butcher_family"].level = 6;
            _widget.OnUpgradeButtonClick();
            Assert.Equal(calls, GameServer.calls.Count);
            Assert.Equal(2, _purchases);
        }

        [Fact]
        public void RefusedUpgradeLogsTheCodeAndClosesTheWaitingPopup()
        {
            Show("clients_speed");
            // The server refuses with BuildingsNoResources. The logged line carries its code, 201,
            // after the "ERROR " that the stub's LogError puts in front. Level, popups and
            // purchase count stay as they were.
            GameServer.nextAnswer = ErrorCodes.BuildingsNoResources;

            _widget.OnUpgradeButtonClick();

            Assert.Equal("ERROR ERROR LEVELING UP errorCode: 201", Debug.lines.Last());
            Assert.Equal(2, _localPlayer.premiumResearches["clients_speed"].level);
            Assert.Empty(_scene.container.Resolve<UISystem>().Popups.shown);
            Assert.Equal(0, _purchases);
        }

        [Fact]
        public void StoreResearchShowsTheErrorPopupWhenUnpaidAndRaisesTheLevelWhenPaid()
        {
            var popups = _scene.container.Resolve<UISystem>().Popups;
            popups.shown.Push("Researches");
            Show("general_manager");

            _widget.OnUpgradeButtonClick();
            // An unpaid store purchase shows and hides the waiting popup. The error popup is
            // checked after 0.25 s of frames, on top of the Researches popup pushed above.
            Assert.Equal(new[] { "popup shown: WaitingServerResponse", "popup hidden: WaitingServerResponse" }, Debug.lines.TakeLast(2));
            Engine.Run(0.25);
            Assert.Equal(new[] { "Error", "Researches" }, popups.shown);

            // Closing the error popup and setting Store.paid lets the same click send CallInApp,
            // add the research at level 1 and show it completed, leaving only the earlier popup.
            popups.HideCurrentPopup();
            Store.paid = true;
            _widget.OnUpgradeButtonClick();
            Assert.Equal(1, _localPlayer.premiumResearches["general_manager"].level);
            Assert.StartsWith("CallInApp", GameServer.calls.Last());
            Assert.True(Active("_completedObject"));
            Assert.Equal(new[] { "Researches" }, popups.shown);
        }
    }
}
