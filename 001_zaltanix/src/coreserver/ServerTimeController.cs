using System;
using Zaltanix.Core.Game.Utils.ExtensionMethods;

namespace zaltanix.coreserver.controllers
{
    /// <summary>
    /// The server clock; here it is the machine's UTC clock.
    /// </summary>
    public class ServerTimeController
    {
        public DateTime GetServerTime()
        {
            return DateTime.UtcNow;
        }

        public int Time
        {
            get { return GetServerTime().ToTimestamp(); }
        }
    }
}
