/*
 * Tests a shop offer widget and a quest notice widget through a shared Scene, which creates
 * widgets, resolves models and colors from its container, and reads private parts by field name.
 * Shop tests build a widget for an in-app id, then check its labels, icon and featured frame, and
 * what BuyInApp sends to AndroidJavaObject. Quest tests call ShowInfo, advance time with
 * Engine.Run, and read active state, vertical anchored position and alpha.
 */
using System.Linq;
using StoreStandIn;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Zaltanix.Core.Game.Utils;
using Zaltanix.IdleMarket.Model;
using Zaltanix.IdleMarket.UI.Widgets;

namespace Zaltanix.Tests
{
    public class ShopAndQuestTests
    {
        private readonly Scene _scene = new Scene();

        /// <summary>
        /// Refresh runs after SetInApp so the labels show the model entry for sku before the caller
        /// reads them.
        /// </summary>
        private ShopInAppWidget Shop(string sku)
        {
            var widget = _scene.Create<ShopInAppWidget>();
            widget.SetInApp(_scene.container.Resolve<MarketGameStaticModel>().GetInApp(sku));
            widget.Refresh();
            return widget;
        }

        private static string Text(object widget, string part) => Scene.Part<TextMeshProUGUI>(widget, part).text;

        [Fact]
        public void ShopOfferShowsAmountPriceIconAndFeaturedFrame()
        {
            var widget = Shop("gems_chest");

            Assert.Equal(("12.500", "19.99$"), (Text(widget, "_amountLabel"), Text(widget, "_priceLabel")));
            Assert.Equal("offer_chest", Scene.Part<Image>(widget, "_icon").sprite.name);
            var frame = Scene.Part<Image>(widget, "_featuredFrame");
            Assert.True(frame.gameObject.activeSelf);
            Assert.Equal(_scene.container.Resolve<IColorLibrary>().GetAssociatedColor("BEST_VALUE"), frame.color);
            Assert.Equal("Best value", Text(widget, "_featuredLabel"));
        }

        [Fact]
        public void ShopPriceComesFromTheStoreElseFreeAndTwoOffersHaveFixedTexts()
        {
            var gift = Shop("gems_gift");
            Assert.Equal("Free", Text(gift, "_priceLabel"));
            Assert.False(Scene.Part<Image>(gift, "_featuredFrame").gameObject.activeSelf);

            // A store entry replaces the price text, but a store price of 0 shows Free instead of
            // the store text.
            Store.products["gems_chest"] = ("21,99 €", 21.99);
            Assert.Equal("21,99 €", Text(Shop("gems_chest"), "_priceLabel"));
            Store.products["gems_chest"] = ("0 €", 0);
            Assert.Equal("Free", Text(Shop("gems_chest"), "_priceLabel"));

            // These two offers keep fixed amount and price texts whatever the store holds.
            var market1 = Shop("market_1");
            var market5 = Shop("market_5");
            Assert.Equal(("收益包", "5元"), (Text(market1, "_amountLabel"), Text(market1, "_priceLabel")));
            Assert.Equal(("收益箱", "10元"), (Text(market5, "_amountLabel"), Text(market5, "_priceLabel")));
        }

        [Fact]
        public void BuyingHandsTheProductIdToTheHostsPayment()
        {
            // AndroidJavaObject.calls is static, so only calls added after this count are
            // compared.
            int before = AndroidJavaObject.calls.Count;

            Shop("market_1").BuyInApp();
            Shop("market_5").BuyInApp();
            Shop("gems_chest").BuyInApp();

            // One pay call per purchase, in order: 1 for market_1, 2 for market_5, -1 for
            // gems_chest.
            Assert.Equal(new[] { "pay(1)", "pay(2)", "pay(-1)" }, AndroidJavaObject.calls.Skip(before));
        }

        /// <summary>
        /// Returns active state, anchored y and alpha; shown is (true, -220, 1), hidden is (false,
        /// -112, 0).
        /// </summary>
        private static (bool, float, float) State(QuestInfoWidget widget)
        {
            return (widget.gameObject.activeSelf, widget.rectTransform.anchoredPosition.y, widget.canvasGroup.alpha);
        }

        [Fact]
        public void QuestNoticeSlidesInStaysTwoSecondsThenSlidesOutAndDeactivates()
        {
            var widget = _scene.Create<QuestInfoWidget>();

            widget.ShowInfo("Sell 10 breads", Resources.Load<Sprite>("quest_bread"));
            Assert.Equal("Sell 10 breads", widget.label.text);
            // At 0.45 s the slide-in is done; at 2.0 s it still holds; at 2.45 s it has slid out
            // and deactivated.
            Engine.Run(0.45);
            Assert.Equal((true, -220f, 1f), State(widget));
            Engine.Run(1.55);
            Assert.Equal((true, -220f, 1f), State(widget));
            Engine.Run(0.45);
            Assert.Equal((false, -112f, 0f), State(widget));
        }

        [Fact]
        public void NewQuestNoticeRestartsTheTwoSecondsAndAnInactiveParentHidesAtOnce()
        {
            var widget = _scene.Create<QuestInfoWidget>();
            widget.ShowInfo("First", null);
            Engine.Run(1);
            // Second arrives at 1 s and restarts the hold, so the notice is still shown at 2.5 s
            // and hidden by 3.45 s.
            widget.ShowInfo("Second", null);
            Engine.Run(1.5);
            Assert.Equal((true, -220f, 1f), State(widget));
            Engine.Run(0.95);
            Assert.Equal((false, -112f, 0f), State(widget));

            widget.ShowInfo("Third", null);
            Engine.Run(2.1);
            // Fourth arrives 2.1 s after Third, past its hold, and 0.5 s later the notice is fully
            // shown again.
            widget.ShowInfo("Fourth", null);
            Engine.Run(0.5);
            Assert.Equal((true, -220f, 1f), State(widget));

            // Under an inactive parent, ShowInfo leaves the notice hidden right away.
            var parent = new GameObject("Panel");
            parent.SetActive(false);
            var hidden = _scene.Create<QuestInfoWidget>(parent.transform);
            hidden.ShowInfo("Hidden", null);
            Engine.Run(0.45);
            Assert.Equal((false, -112f, 0f), State(hidden));
        }
    }
}
