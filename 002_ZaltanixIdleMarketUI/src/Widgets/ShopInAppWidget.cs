/*
 * Displays one store offer and starts its purchase. SetInApp stores the static model, and Refresh
 * fills the amount, featured badge, icon and price from it, taking the amount from the model's
 * first resource entry. Two skus, market_1 and market_5, get fixed literal amount and price labels
 * in place of the formatted ones. BuyInApp maps the sku to a product number for
 * GameplaySystem.pay. The result handler closes the waiting popup, then plays gem effects on
 * success or shows a delayed error popup on failure.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using Zaltanix.Core.Analytics;
using Zaltanix.Core.Game.AssetsProviders;
using Zaltanix.Core.Game.Utils;
using Zaltanix.Core.Game.Utils.ExtensionMethods;
using Zaltanix.IdleMarket.Model;
using zaltanix.corebase;
using zaltanix.inapp;
using zaltanix.coreserver.calls.inapp;

namespace Zaltanix.IdleMarket.UI.Widgets
{
    public class ShopInAppWidget : MonoBehaviour
    {
        public CanvasGroup Content;

        [SerializeField]
        private TextMeshProUGUI _amountLabel;
        [SerializeField]
        private TextMeshProUGUI _priceLabel;
        [SerializeField]
        private Image _icon;
        [SerializeField]
        private Image _featuredFrame;
        [SerializeField]
        private TextMeshProUGUI _featuredLabel;
        [Inject]
        private DiContainer _zenject;
        [Inject]
        private MarketGameStaticModel _marketGameStaticModel;
        [Inject]
        private InAppSystem _inAppSystem;
        [Inject]
        private NativeInAppSystem _nativeInAppSystem;
        [Inject]
        protected UISystem _uiSystem;
        [Inject]
        private IColorLibrary _colorLibrary;
        [Inject]
        private IAssetProvider _assetProvider;

        private InAppStaticModel _inAppStaticModel;

        public void SetInApp(InAppStaticModel inApp)
        {
            _inAppStaticModel = inApp;
        }

        /// <summary>
        /// Does nothing until SetInApp has supplied a model.
        /// </summary>
        public void Refresh()
        {
            if (_inAppStaticModel == null)
                return;

            SetData(_inAppStaticModel.GetResourceType(0), _inAppStaticModel.GetResourceAmount(0), _inAppStaticModel.featured);
        }

        /// <summary>
        /// Requires SetInApp to have been called first, because the sku is read without a null
        /// check. market_1 maps to 1, market_5 maps to 2, and any other sku keeps -1.
        /// </summary>
        public void BuyInApp()
        {
            int productid = -1;
            if (_inAppStaticModel.sku.Equals("market_1")) {
                productid = 1;
            }
            if (_inAppStaticModel.sku.Equals("market_5")) {
                productid = 2;
            }
            Debug.Log("productid="+_inAppStaticModel.sku);
            GameplaySystem.pay(productid);
        }

        private void SetData(string resourceId, int amount, string featured)
        {
            _amountLabel.text = amount.ToDotSeparated();
            // For these two skus, the fixed labels replace the formatted amount set just above.
            if (_inAppStaticModel.sku.Equals("market_1"))
            {
                _amountLabel.text = "收益包";
            }
            if (_inAppStaticModel.sku.Equals("market_5"))
            {
                _amountLabel.text = "收益箱";
            }
            // The featured string serves as both the colour key and the localization key in the UI
            // table; a null or empty value hides the badge.
            if (!string.IsNullOrEmpty(featured))
            {
                _featuredFrame.gameObject.SetActive(true);
                _featuredFrame.color = _colorLibrary.GetAssociatedColor(featured);
                _featuredLabel.text = Language.Get(featured, "UI");
            }
            else
            {
                _featuredFrame.gameObject.SetActive(false);
            }

            _icon.sprite = _assetProvider.ProvideResourceByName<Sprite>(_inAppStaticModel.icon);

            SetPrice();
        }

        /// <summary>
        /// Prefers the native store's price string for the sku, showing the localized free text
        /// when its priceValue is 0. Otherwise it uses the static pseudoprice with a dollar sign
        /// appended, or the free text when that price is 0.
        /// </summary>
        private void SetPrice()
        {
            string articlePrice;

            if (_nativeInAppSystem.nativeInApps.TryGetValue(_inAppStaticModel.sku, out NativeInApp nativeInApp))
            {
                if (nativeInApp.priceValue == 0)
                {
                    articlePrice = Language.Get("UI_SHOP_FREE", "UI");
                }
                else
                {
                    articlePrice = nativeInApp.price;
                }
            }
            else
            {
                if (_inAppStaticModel.pseudoprice == 0)
                {
                    articlePrice = Language.Get("UI_SHOP_FREE", "UI");
                }
                else
                {
                    articlePrice = _inAppStaticModel.pseudoprice + "$";
                }
            }

            _priceLabel.text = articlePrice;
            // For the two fixed skus, the computed price is overwritten with literal labels.
            if (_inAppStaticModel.sku.Equals("market_1"))
            {
                _priceLabel.text = "5元";
            }
            if (_inAppStaticModel.sku.Equals("market_5"))
            {
                _priceLabel.text = "10元";
            }
        }

        /// <summary>
        /// Closes the waiting popup for every result. Result 1 animates the first resource amount
        /// as gems, result 2 shows the error popup, and 0, -1 or any other value does nothing more.
        /// </summary>
        private void OnInAppPurchaseFinished(CallInApp call)
        {
            _uiSystem.Popups.HideCurrentPopup();

            switch (call.result)
            {
                default:
                    break;
                case 1:
                    int gemsEarned = _inAppStaticModel.GetResourceAmount(0);
                    ShowFlyingGems(gemsEarned);
                    break;
                case 2:
                    OnPurchaseError();
                    break;
                case -1:
                    break;
                case 0:
                    break;
            }
        }

        private void OnPurchaseError()
        {
            // Waits two 0.1 s intervals, 0.2 s in all, before opening the error popup. The
            // sequence is tagged with the UI id.
            Sequence errorSequence = DOTween.Sequence();
            errorSequence.SetId("UI");
            errorSequence.AppendInterval(0.1f);
            errorSequence.AppendInterval(0.1f);
            errorSequence.AppendCallback(() =>
            {
                _uiSystem.Popups.ShowErrorPopup();
            });

            errorSequence.Play();
        }
        /// <summary>
        /// Plays the gem burst effect and the animated gem gain for the earned amount.
        /// </summary>
        private void ShowFlyingGems(int gemsAmount)
        {
            _uiSystem.Effects.ShowGemsExplosion();
            _uiSystem.Effects.AddGemsAnimated(gemsAmount, Vector2.zero);
        }
    }
}
