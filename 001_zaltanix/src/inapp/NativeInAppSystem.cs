using System.Collections.Generic;
using System.Linq;
using StoreStandIn;

namespace zaltanix.inapp
{
    /// <summary>
    /// A store product: its localized price text and its price.
    /// </summary>
    public class NativeInApp
    {
        public string price;
        public double priceValue;
    }

    public class NativeInAppSystem
    {
        /// <summary>
        /// The products that the store knows, by sku.
        /// </summary>
        public Dictionary<string, NativeInApp> nativeInApps
        {
            get { return Store.products.ToDictionary(p => p.Key, p => new NativeInApp { price = p.Value.price, priceValue = p.Value.priceValue }); }
        }
    }
}
