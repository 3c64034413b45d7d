/*
 * Answers whether the local player has built a shop by looking the name up in the player's saved
 * shop list.
 */
using Zenject;
using Zaltanix.IdleMarket.Model;

namespace Zaltanix.IdleMarket.Market
{
    public class MarketSystem
    {
        [Inject(Id = "localplayer")]
        private MarketGameDynamicModel _marketGameDynamicModel;

        public bool IsShopBuilt(string shop)
        {
            return _marketGameDynamicModel.shops.Contains(shop);
        }
    }
}
