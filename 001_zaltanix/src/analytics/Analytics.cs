using UnityEngine;

namespace Zaltanix.Core.Analytics
{
    public interface IAnalyticsProvider
    {
        void SendEvent(ResourceEvent analyticsEvent);
    }

    /// <summary>
    /// A change of a resource: what kind, where, for which item, how much and of which resource.
    /// </summary>
    public class ResourceEvent
    {
        public enum EType
        {
            SUBSTRACTED,
        }

        public readonly EType type;
        public readonly string category;
        public readonly string itemId;
        public readonly int amount;
        public readonly string resourceId;

        public ResourceEvent(EType type, string category, string itemId, int amount, string resourceId)
        {
            this.type = type;
            this.category = category;
            this.itemId = itemId;
            this.amount = amount;
            this.resourceId = resourceId;
        }

        public override string ToString()
        {
            return type + " " + category + " " + itemId + " " + amount + " " + resourceId;
        }
    }

    /// <summary>
    /// Logs each event.
    /// </summary>
    public class AnalyticsProvider : IAnalyticsProvider
    {
        public void SendEvent(ResourceEvent analyticsEvent)
        {
            Debug.Log("analytics: " + analyticsEvent);
        }
    }
}
