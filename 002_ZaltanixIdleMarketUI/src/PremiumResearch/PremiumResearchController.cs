using System.Collections.Generic;
using Zenject;
using Zaltanix.IdleMarket.Model;

namespace Zaltanix.IdleMarket.PremiumResearch
{
    /// <summary>
    /// Keeps the bonus that each bought premium research gives the market: level times bonus_per_level.
    /// </summary>
    public class PremiumResearchController
    {
        [Inject]
        private MarketGameStaticModel _marketGameStaticModel;
        [Inject(Id = "localplayer")]
        private MarketGameDynamicModel _marketGameDynamicModel;

        public readonly Dictionary<string, float> bonuses = new Dictionary<string, float>();

        public void RefreshResearch(string id)
        {
            bonuses[id] = _marketGameDynamicModel.premiumResearches[id].level * _marketGameStaticModel.GetResearch(id).bonus_per_level;
        }
    }
}
