// Stand-in for the app store's billing: it knows no products unless a test adds one, and a purchase
// answers unpaid unless a test's own call set it paid.
using System;
using System.Collections.Generic;

namespace StoreStandIn
{
    public static class Store
    {
        public static readonly Dictionary<string, (string price, double priceValue)> products = new Dictionary<string, (string, double)>();
        /// <summary>Set by a test only.</summary>
        public static bool paid;

        public static bool Purchase(string sku)
        {
            Console.WriteLine("store: purchase " + sku + (paid ? " paid" : " unpaid"));
            return paid;
        }
    }
}
