using System.Collections.Generic;
using zaltanix.corebase.user;

namespace Zaltanix.IdleMarket.Model
{
    public class PremiumResearchDynamicModel
    {
        public string templateId;
        public int level;
    }

    /// <summary>
    /// The local player of the market game: balances, the premium researches bought, by id, and the
    /// shops built.
    /// </summary>
    public class MarketGameDynamicModel : UserModel
    {
        public Dictionary<string, PremiumResearchDynamicModel> premiumResearches = new Dictionary<string, PremiumResearchDynamicModel>();
        public List<string> shops = new List<string>();

        private readonly MarketGameStaticModel _staticModel;

        public MarketGameDynamicModel(MarketGameStaticModel staticModel)
        {
            _staticModel = staticModel;
        }

        public double premium
        {
            get { return GetResource(_staticModel.GetPremiumResourceId()); }
        }

        /// <summary>
        /// A research that was never bought is added at the given number of levels.
        /// </summary>
        public void AddResearchLevels(string templateId, int levels)
        {
            if (!premiumResearches.TryGetValue(templateId, out var research))
            {
                premiumResearches[templateId] = research = new PremiumResearchDynamicModel { templateId = templateId };
            }
            research.level += levels;
        }

        /// <summary>
        /// A premium research id raises that research by the amount in levels.
        /// </summary>
        public override void AddResource(string id, double amount)
        {
            if (_staticModel.GetResearch(id) != null)
            {
                AddResearchLevels(id, (int)amount);
            }
            else
            {
                base.AddResource(id, amount);
            }
        }
    }
}
