using Zenject;
using Zaltanix.IdleMarket.Model;
using zaltanix.coreserver.calls;

namespace Zaltanix.IdleMarket.Calls
{
    /// <summary>
    /// Buys the next level of a premium research with premium currency. On ResultOK the local player pays
    /// prices[0][level] and the research goes up one level, to 1 when it was never bought.
    /// </summary>
    public class CallLevelUpPremium : CallBase
    {
        [Inject]
        private MarketGameStaticModel _marketGameStaticModel;
        [Inject(Id = "localplayer")]
        private MarketGameDynamicModel _marketGameDynamicModel;

        public string templateId;
        public int time;

        protected override void OnResultOK()
        {
            int level = _marketGameDynamicModel.premiumResearches.TryGetValue(templateId, out var research) ? research.level : 0;
            double price = _marketGameStaticModel.GetResearch(templateId).prices[0][level];

            _marketGameDynamicModel.AddResource(_marketGameStaticModel.GetPremiumResourceId(), -price);
            _marketGameDynamicModel.AddResearchLevels(templateId, 1);
        }
    }
}
