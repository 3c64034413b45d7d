using System.Collections.Generic;

namespace zaltanix.corebase.user
{
    /// <summary>
    /// The player model's base: resource balances by id.
    /// </summary>
    public class UserModel
    {
        public Dictionary<string, double> resources = new Dictionary<string, double>();

        public double GetResource(string id)
        {
            return resources.TryGetValue(id, out double amount) ? amount : 0;
        }

        /// <summary>
        /// Adds the amount to the balance of that id. A game's player model may grant some ids otherwise.
        /// </summary>
        public virtual void AddResource(string id, double amount)
        {
            resources[id] = GetResource(id) + amount;
        }
    }
}
