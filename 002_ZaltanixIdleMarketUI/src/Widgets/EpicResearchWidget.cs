/*
 * Shows one premium research and handles buying its next level. SetResearch resolves the player's
 * dynamic record, if there is one, and the static template into two shared fields; a null dynamic
 * record stands for a research not yet bought and is read as level 0. RefreshVisuals then picks
 * the completed or in-progress layout and colour scheme, and RefreshData fills the slider, labels,
 * description, icon and price. OnUpgradeButtonClick routes to a server level-up call or a store
 * purchase by the template's is_in_app flag. Until a template is found, the refresh and purchase
 * methods return without doing anything.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Zenject;
using Zaltanix.Core.Analytics;
using Zaltanix.Core.Game.AssetsProviders;
using Zaltanix.Core.Game.Utils;
using Zaltanix.Core.Game.Utils.ExtensionMethods;
using Zaltanix.IdleMarket.Calls;
using Zaltanix.IdleMarket.Market;
using Zaltanix.IdleMarket.Model;
using Zaltanix.IdleMarket.PremiumResearch;
using Zaltanix.IdleMarket.UI.Buttons;
using Zaltanix.IdleMarket.UI.Utils;
using zaltanix.corebase;
using zaltanix.inapp;
using zaltanix.coreserver.controllers;
using zaltanix.coreserver.calls;
using zaltanix.coreserver.calls.inapp;
using DG.Tweening;

namespace Zaltanix.IdleMarket.UI.Widgets
{
    public class EpicResearchWidget : MonoBehaviour
    {
        [Inject]
        private IColorLibrary _colorLibrary;
        [Inject]
        private IAssetProvider _assetProvider;
        [Inject]
        private MarketGameStaticModel _marketGameStaticModel;
        /// <summary>
        /// The binding id selects the local player's dynamic model, whose premiumResearches
        /// dictionary supplies the records looked up by SetResearch.
        /// </summary>
        [Inject(Id = "localplayer")]
        private MarketGameDynamicModel _marketGameDynamicModel;
        [Inject]
        private DiContainer _zenject;
        [Inject]
        private InAppSystem _inAppSystem;
        [Inject]
        private ServerTimeController _serverTimeController;
        [Inject]
        private IAnalyticsProvider _analyticsProvider;
        [Inject]
        private PremiumResearchController _researchController;
        [Inject]
        private MarketSystem _marketSystem;
        [Inject]
        private NativeInAppSystem _nativeInAppSystem;
        [Inject]
        private UISystem _uiSystem;

        [SerializeField]
        private TextMeshProUGUI _levelLabel;
        [SerializeField]
        private Image _levelBackground;
        [SerializeField]
        private TextMeshProUGUI _levelValueLabel;
        [SerializeField]
        private TextMeshProUGUI _progressLabel;
        [SerializeField]
        private TextMeshProUGUI _titleLabel;
        [SerializeField]
        private TextMeshProUGUI _descLabel;
        [SerializeField]
        private Image _icon;
        [SerializeField]
        private Slider _slider;
        [SerializeField]
        private ParticleSystem _sliderParticle;
        [SerializeField]
        private ParticleSystem _completedParticle;
        [SerializeField]
        private ButtonPriceReactive _priceReactive;
        [SerializeField]
        private MarketButton _upgradeButton;
        [SerializeField]
        private TextMeshProUGUI _priceTitleLabel;
        [SerializeField]
        private TextMeshProUGUI _priceValueLabel;
        [SerializeField]
        private GameObject _inGameInfo;
        [SerializeField]
        private GameObject _inAppInfo;
        [SerializeField]
        private TextMeshProUGUI _priceValueInAppLabel;
        [SerializeField]
        private GameObject _completedObject;
        [SerializeField]
        private GameObject _inProgressObject;

        /// <summary>
        /// Template for the shown research; it is null until SetResearch finds one, or after a
        /// failed lookup, and that null turns the refresh and purchase methods into no-ops.
        /// </summary>
        private PremiumResearchStaticModel _staticModel;
        /// <summary>
        /// Player's record for the research; it is null when premiumResearches has no entry for the
        /// id, and the UI then shows the research as not purchased at level 0.
        /// </summary>
        private PremiumResearchDynamicModel _dynamicModel;

        /// <summary>
        /// The in-game success handler invokes this directly, so SetPurchaseCallback must have been
        /// called before such a purchase completes.
        /// </summary>
        private Action _onPurchaseCompleted;

        public void SetPurchaseCallback(Action callback)
        {
            _onPurchaseCompleted = callback;
        }

        /// <summary>
        /// Accepts either kind of key: if id is in premiumResearches, the template comes from that
        /// record's templateId; otherwise id itself is used as the template id and the research
        /// counts as not bought. Only the models change here, so RefreshVisuals must be called to
        /// redraw.
        /// </summary>
        public void SetResearch(string id)
        { 
            if (_marketGameDynamicModel.premiumResearches.ContainsKey(id))
            {
                _dynamicModel = _marketGameDynamicModel.premiumResearches[id];
                SetStaticModel(_dynamicModel.templateId);
            }
            else
            {
                _dynamicModel = null;
                SetStaticModel(id);
            }
        }

        /// <summary>
        /// Repeats the lookup with the current template id, so a dynamic record that now exists
        /// under that key replaces the earlier null.
        /// </summary>
        public void RefreshModels()
        {
            if (_staticModel == null)
                return;

            SetResearch(_staticModel.id);
        }

        public void RefreshVisuals()
        {
            if (_staticModel == null)
                return;

            // A research tied to a shop is shown only once that shop is built, and the string
            // "none" marks a research with no shop. The refresh below still runs when the widget
            // has been hidden.
            if (_staticModel.shop != "none")
            {
                gameObject.SetActive(_marketSystem.IsShopBuilt(_staticModel.shop));
            }

            // There are three states: no record means not bought, a level at or above max_level
            // means completed, and anything else is bought and in progress.
            if (_dynamicModel == null)
            {
                SetColorsAsNotPurchased();
                SetAsInProgress();
            }
            else if (_dynamicModel.level >= _staticModel.max_level)
            {
                SetAsCompleted();
                SetColorsAsCompleted();
            }
            else
            {
                SetAsInProgress();
                SetColorsAsPurchased();
            }

            RefreshData();
        }

        public void OnUpgradeButtonClick()
        {
            if (_staticModel == null)
                return;

            Debug.Log("TRYING TO BUY id = " + _staticModel.id);

            // The is_in_app flag selects the payment path: a store purchase of the template's
            // in_app product, or a server level-up call paid with in-game resources.
            if (_staticModel.is_in_app)
            {
                BuyInApp();
            }
            else
            {
                BuyInGame();
            }
        }

        private void BuyInGame()
        {
            if (_staticModel == null)
                return;

            // A fresh call object is resolved from the container on each purchase and filled with
            // the template id and the current server time.
            var call = _zenject.Resolve<CallLevelUpPremium>();

            call.templateId = _staticModel.id;
            call.time = _serverTimeController.Time;

            // Purchases are blocked at max_level and above, so the price table below is never
            // read past its end.
            int currentLevel = _dynamicModel != null ? _dynamicModel.level : 0;

            if(currentLevel >= _staticModel.max_level)
            {
                return;
            }

            // The price is read before the call, at the level being paid for, so the analytics
            // event reports what this step cost; for example, level 2 reads prices[0][2].
            int resourceAmount = (int)_staticModel.prices[0][currentLevel];
            string resourceId = _marketGameStaticModel.GetPremiumResourceId();

            // Both the success and the error callback close this waiting popup.
            _uiSystem.Popups.ShowWaitingServerResponsePopup();

            call.Call(
            (CallBase callObject) =>
            {
                _uiSystem.Popups.HideCurrentPopup();

                // The controller is refreshed first, and then SetResearch reloads _dynamicModel,
                // so the level tested below is the new one.
                _researchController.RefreshResearch(_staticModel.id);
                SetResearch(_staticModel.id);
                _onPurchaseCompleted();

                _sliderParticle.Play();

                // Equality fires the completion particles only on the purchase that reaches
                // max_level, for example going from level 9 to 10 when max_level is 10.
                if(_dynamicModel.level == _staticModel.max_level)
                {
                    _completedParticle.Play();
                }

                _analyticsProvider.SendEvent(new ResourceEvent(
                    ResourceEvent.EType.SUBSTRACTED, 
                    "EPIC_CARDS",
                    _staticModel.id,
                    resourceAmount,
                    resourceId));
            },
            (CallBase callObject) =>
            {
                _uiSystem.Popups.HideCurrentPopup();
                Debug.LogError("ERROR LEVELING UP errorCode: " + callObject.errorCode);
            });
        }

        private void BuyInApp()
        {
            if (_staticModel == null)
                return;

            _uiSystem.Popups.ShowWaitingServerResponsePopup();

            // The template's in_app field names the store product. OnInAppPurchaseFinished closes
            // the popup opened above, whatever the result.
            InAppStaticModel inApp = _marketGameStaticModel.GetInApp(_staticModel.in_app);

            _inAppSystem.Purchase(inApp, "EPIC_CARDS", OnInAppPurchaseFinished);
        }

        /// <summary>
        /// Closes the waiting popup for every result. Only result 1 (success) and result 2 (error)
        /// trigger further work, while 0, -1 and any other value just end the flow.
        /// </summary>
        private void OnInAppPurchaseFinished(CallInApp call)
        {
            _uiSystem.Popups.HideCurrentPopup();

            switch (call.result)
            {
                default:
                    break;
                case 1:
                    OnPurchaseSuccess();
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

        /// <summary>
        /// Reloads the models and redraws the widget, then refreshes the controller; this path
        /// plays no particles and does not invoke the purchase callback.
        /// </summary>
        private void OnPurchaseSuccess()
        {
            RefreshModels();
            RefreshVisuals();

            _researchController.RefreshResearch(_staticModel.id);
        }

        private void OnPurchaseError()
        {
            // OnInAppPurchaseFinished has already closed the waiting popup; the error popup is
            // shown after a 0.2 s delay. The sequence carries the "UI" id, so it can be killed
            // with the other UI tweens.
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
        /// Logs an error when the template id is unknown; the null left in _staticModel is what the
        /// other methods check.
        /// </summary>
        private void SetStaticModel(string templateID)
        {
            _staticModel = _marketGameStaticModel.GetResearch(templateID);

            if (_staticModel == null)
            {
                Debug.LogError("Static research doesn't exist: " + templateID);
                return;
            }
        }

        private void RefreshData()
        {
            if (_staticModel == null)
                return;

            // Without a record the widget shows an empty bar, no progress text and level 0.
            if (_dynamicModel == null)
            {
                _slider.value = 0;
                _progressLabel.text = "";
                _levelValueLabel.text = "0";
            }
            else
            {
                // The cast to float avoids integer division: level 3 of a max_level of 10 gives
                // 0.3, and level 10 fills the bar at 1.
                _slider.value = (float)_dynamicModel.level / _staticModel.max_level;

                _progressLabel.text = GetProgressValue();
                _levelValueLabel.text = _dynamicModel.level.ToString();
            }

            // SetPrice assigns the required price before RefreshButtonColors reads the price
            // button's interactable state.
            SetPrice();

            RefreshButtonColors();

            // The title key is the upper-cased template id in the RESEARCHES table, and the
            // description key is the research type name plus _DESC.
            string id = _staticModel.id.ToUpper();

            _titleLabel.text = Language.Get(id, "RESEARCHES");
            string description = Language.Get(_staticModel.type.ToString() + "_DESC", "RESEARCHES");
            string shopLabel = "";
            if (_staticModel.shop != "none")
            {
                shopLabel = Language.Get(_staticModel.shop, "SHOPS").ToLower();
            }

            // The localized description is a format string: {0} receives the per-level bonus from
            // GetDescriptionValue and {1} the lower-cased shop name, which is empty for a research
            // with no shop.
            _descLabel.text = string.Format(description, GetDescriptionValue(), shopLabel);
            _icon.sprite = _assetProvider.ProvideResourceByName<Sprite>(_staticModel.icon);
        }

        private void SetPrice()
        {
            if (_staticModel == null)
                return;

            // Exactly one of the two price panels is active, matching the payment path that
            // OnUpgradeButtonClick will take.
            if (_staticModel.is_in_app)
            {
                _inGameInfo.SetActive(false);
                _inAppInfo.SetActive(true);

                SetInAppPrice();
            }
            else
            {
                _inGameInfo.SetActive(true);
                _inAppInfo.SetActive(false);
                SetInGamePrice();
            }
        }

        /// <summary>
        /// Shows the price of the next level from the first price row, so prices[0] must be
        /// non-empty.
        /// </summary>
        private void SetInGamePrice()
        {
            if (_dynamicModel == null)
            { 
                _priceReactive.requiredPrice = _staticModel.prices[0][0];
            }
            else
            {
                // The clamp keeps a completed research in range: with five prices and level 5, the
                // index becomes 4 and the last price is shown.
                var priceIndex = Mathf.Clamp(_dynamicModel.level, 0, _staticModel.prices[0].Length - 1);
                _priceReactive.requiredPrice = _staticModel.prices[0][priceIndex];
            }
        }

        /// <summary>
        /// Prefers the price reported by the native store system for the in_app product, showing
        /// the localized free text when its priceValue is 0. Otherwise it falls back to the static
        /// pseudoprice, shown as a bare number, and treats a missing product as free.
        /// </summary>
        private void SetInAppPrice()
        {
            string price;

            if (_nativeInAppSystem.nativeInApps.TryGetValue(_staticModel.in_app, out NativeInApp nativeInApp))
            {
                if (nativeInApp.priceValue == 0)
                {
                    price = Language.Get("UI_SHOP_FREE", "UI");
                }
                else
                {
                    price = nativeInApp.price;
                }
            }
            else
            {
                InAppStaticModel inApp = _marketGameStaticModel.GetInApp(_staticModel.in_app);

                if (inApp == null || inApp.pseudoprice == 0)
                {
                    price = Language.Get("UI_SHOP_FREE", "UI");
                }
                else
                {
                    price = inApp.pseudoprice.ToString();
                }
            }

            _priceValueInAppLabel.text = price;
        }

        /// <summary>
        /// The completed and in-progress objects are always toggled as a pair, so exactly one of
        /// them is visible.
        /// </summary>
        private void SetAsCompleted()
        {
            _completedObject.SetActive(true);
            _inProgressObject.SetActive(false);
        }

        private void SetAsInProgress()
        {
            _completedObject.SetActive(false);
            _inProgressObject.SetActive(true);
        }

        /// <summary>
        /// Three colour schemes match the three states in RefreshVisuals: all grey with a black
        /// level tab when not bought, gold labels on a gold tab while in progress, and brown labels
        /// on the gold tab when completed.
        /// </summary>
        private void SetColorsAsNotPurchased()
        {
            var colorGrey = _colorLibrary.GetAssociatedColor("researchGreyLabel");
            _levelLabel.color = colorGrey;
            _levelValueLabel.color = colorGrey;
            _titleLabel.color = colorGrey;
            _levelBackground.sprite = _assetProvider.ProvideResourceByName<Sprite>("tab_gradient_black");
            _progressLabel.color = colorGrey;
            _descLabel.color = colorGrey;
        }

        private void SetColorsAsPurchased()
        {
            var colorGold = _colorLibrary.GetAssociatedColor("researchGoldLabel");
            var colorGrey = _colorLibrary.GetAssociatedColor("researchGreyLabel");
            var colorBrown = _colorLibrary.GetAssociatedColor("researchBrownLabel");

            _levelLabel.color = colorGold;
            _levelBackground.sprite = _assetProvider.ProvideResourceByName<Sprite>("tab_gradient_gold");
            _progressLabel.color = colorGold;
            _titleLabel.color = colorGold;
            _descLabel.color = colorGrey;
            _levelValueLabel.color = colorBrown;
        }

        /// <summary>
        /// The price text is white when the price button is not interactable and uses brown tones
        /// when it is.
        /// </summary>
        private void RefreshButtonColors()
        {
            if (!_priceReactive.interactable)
            {
                _priceTitleLabel.color = Color.white;
                _priceValueLabel.color = Color.white;
            }
            else
            {
                var colorBrown = _colorLibrary.GetAssociatedColor("researchBrownLabel");
                var lightBrown = _colorLibrary.GetAssociatedColor("researchLightBrownLabel");
                _priceTitleLabel.color = colorBrown;
                _priceValueLabel.color = lightBrown;
            }
        }

        private void SetColorsAsCompleted()
        {
            var colorGold = _colorLibrary.GetAssociatedColor("researchGoldLabel");
            var colorGrey = _colorLibrary.GetAssociatedColor("researchGreyLabel");
            var colorBrown = _colorLibrary.GetAssociatedColor("researchBrownLabel");

            _levelLabel.color = colorGold;
            _levelBackground.sprite = _assetProvider.ProvideResourceByName<Sprite>("tab_gradient_gold");
            _progressLabel.color = colorBrown;
            _titleLabel.color = colorBrown;
            _descLabel.color = colorBrown;
            _levelValueLabel.color = colorBrown;
        }

        /// <summary>
        /// Returns the per-level bonus for the description. For MAX_VIDEO_POWER_UP the bonus is
        /// divided by 60 and floored, so 150 gives 2; the listed multiplier types are scaled by 100
        /// as a percentage, so 0.25 gives 25. Any other type logs an error and yields an empty
        /// string.
        /// </summary>
        private string GetDescriptionValue()
        {
            switch (_staticModel.type)
            {
                case PremiumResearchStaticModel.eResearchType.MAX_VIDEO_POWER_UP:
                    {

                        return Mathf.Floor(_staticModel.bonus_per_level / 60).ToString();
                    }
                case PremiumResearchStaticModel.eResearchType.CLIENTS_SPEED:
                case PremiumResearchStaticModel.eResearchType.SHOP_SPEED_MULT:
                case PremiumResearchStaticModel.eResearchType.CASHIER_SPEED_MULT:
                case PremiumResearchStaticModel.eResearchType.FAMILY_MULT:
                case PremiumResearchStaticModel.eResearchType.SALARY_COST_MULT:
                case PremiumResearchStaticModel.eResearchType.CASHIER_COST_MULT:
                case PremiumResearchStaticModel.eResearchType.EVOLUTION_MULT:
                case PremiumResearchStaticModel.eResearchType.SHOP_COST_MULT:
                case PremiumResearchStaticModel.eResearchType.VIP_REWARD_BONUS_MULT:
                case PremiumResearchStaticModel.eResearchType.GENERAL_MANAGER:
                case PremiumResearchStaticModel.eResearchType.QUALITY_SEAL:
                case PremiumResearchStaticModel.eResearchType.MONEY_VAN_MULT:
                    {

                        return (_staticModel.bonus_per_level * 100).ToString();
                    }
                default:
                    Debug.LogError("GetDescriptionValue not defined for the type " + _staticModel.type);
                    return "";
            }
        }

        /// <summary>
        /// Computes the total bonus so far as level times bonus_per_level. It reads _dynamicModel
        /// without a check, which is why RefreshData calls it only when a record exists.
        /// </summary>
        private string GetProgressValue()
        {
            float currentLevel = _dynamicModel.level * _staticModel.bonus_per_level;

            switch (_staticModel.type)
            {
                case PremiumResearchStaticModel.eResearchType.MAX_VIDEO_POWER_UP:
                    {

                        // The time-type total is floored to a whole int before it is formatted.
                        return "+" + ((int)Math.Floor(currentLevel)).ToShortReadableTime() ;
                    }
                case PremiumResearchStaticModel.eResearchType.CLIENTS_SPEED:
                case PremiumResearchStaticModel.eResearchType.SHOP_SPEED_MULT:
                case PremiumResearchStaticModel.eResearchType.CASHIER_SPEED_MULT:
                case PremiumResearchStaticModel.eResearchType.FAMILY_MULT:
                case PremiumResearchStaticModel.eResearchType.SALARY_COST_MULT:
                case PremiumResearchStaticModel.eResearchType.CASHIER_COST_MULT:
                case PremiumResearchStaticModel.eResearchType.EVOLUTION_MULT:
                case PremiumResearchStaticModel.eResearchType.SHOP_COST_MULT:
                case PremiumResearchStaticModel.eResearchType.VIP_REWARD_BONUS_MULT:
                case PremiumResearchStaticModel.eResearchType.GENERAL_MANAGER:
                case PremiumResearchStaticModel.eResearchType.QUALITY_SEAL:
                case PremiumResearchStaticModel.eResearchType.MONEY_VAN_MULT:
                    {

                        // Multipliers become a rounded percentage: level 4 with 0.25 per level
                        // gives 1.0, which is shown as +100%.
                        return "+"  + Mathf.RoundToInt(currentLevel * 100).ToDotSeparated() + "%";
                    }
                default:
                    Debug.LogError("GetProgressValue not defined for the type " + _staticModel.type);
                    return "";
            }
        }
    }
}
