using System.Collections.Generic;
using zaltanix.corebase;
using zaltanix.inapp;

namespace Zaltanix.IdleMarket.Model
{
    /// <summary>
    /// The market game's data, as shipped in GameData.
    /// </summary>
    public class MarketGameStaticModel : IGameStaticModel
    {
        public ConfigurationStaticModel configuration;
        public string premium_resource_id;
        public List<PremiumResearchStaticModel> researches = new List<PremiumResearchStaticModel>();
        public List<InAppStaticModel> in_apps = new List<InAppStaticModel>();

        public ConfigurationStaticModel GetConfiguration()
        {
            return configuration;
        }

        public string GetPremiumResourceId()
        {
            return premium_resource_id;
        }

        /// <summary>
        /// Null when no research has that id.
        /// </summary>
        public PremiumResearchStaticModel GetResearch(string id)
        {
            return researches.Find(research => research.id == id);
        }

        /// <summary>
        /// Null when no in-app has that sku.
        /// </summary>
        public InAppStaticModel GetInApp(string sku)
        {
            return in_apps.Find(inApp => inApp.sku == sku);
        }
    }
}
