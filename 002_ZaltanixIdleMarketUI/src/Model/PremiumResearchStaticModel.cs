namespace Zaltanix.IdleMarket.Model
{
    /// <summary>
    /// A premium research. prices[0][level] is the premium price of the level after that one; an
    /// in-app research is bought through the store with the in-app whose sku is in_app instead.
    /// </summary>
    public class PremiumResearchStaticModel
    {
        public enum eResearchType
        {
            MAX_VIDEO_POWER_UP,
            CLIENTS_SPEED,
            SHOP_SPEED_MULT,
            CASHIER_SPEED_MULT,
            FAMILY_MULT,
            SALARY_COST_MULT,
            CASHIER_COST_MULT,
            EVOLUTION_MULT,
            SHOP_COST_MULT,
            VIP_REWARD_BONUS_MULT,
            GENERAL_MANAGER,
            QUALITY_SEAL,
            MONEY_VAN_MULT,
        }

        public string id;
        public eResearchType type;
        public string shop;
        public int max_level;
        public bool is_in_app;
        public string in_app;
        public double[][] prices;
        public float bonus_per_level;
        public string icon;
    }
}
