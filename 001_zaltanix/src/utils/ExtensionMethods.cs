using System;
using System.Globalization;

namespace Zaltanix.Core.Game.Utils.ExtensionMethods
{
    public static class Extensions
    {
        private static readonly int[] TIME_UNITS = { 86400, 3600, 60, 1 };
        private static readonly string[] TIME_UNIT_NAMES = { "d", "h", "m", "s" };

        /// <summary>
        /// Unix seconds to a UTC date.
        /// </summary>
        public static DateTime ToDate(this int timestamp)
        {
            return DateTime.UnixEpoch.AddSeconds(timestamp);
        }

        public static int ToTimestamp(this DateTime date)
        {
            return (int)(date.ToUniversalTime() - DateTime.UnixEpoch).TotalSeconds;
        }

        /// <summary>
        /// 1234567 gives "1.234.567".
        /// </summary>
        public static string ToDotSeparated(this int value)
        {
            return value.ToString("#,0", CultureInfo.InvariantCulture).Replace(',', '.');
        }

        /// <summary>
        /// Seconds in the largest unit they fill, with the next unit when it is not zero: 150 gives
        /// "2m 30s", 3600 gives "1h".
        /// </summary>
        public static string ToShortReadableTime(this int seconds)
        {
            int unit = 0;
            while (unit < TIME_UNITS.Length - 1 && seconds < TIME_UNITS[unit])
                unit++;

            string text = seconds / TIME_UNITS[unit] + TIME_UNIT_NAMES[unit];
            int rest = seconds % TIME_UNITS[unit];
            if (unit < TIME_UNITS.Length - 1 && rest >= TIME_UNITS[unit + 1])
                text += " " + rest / TIME_UNITS[unit + 1] + TIME_UNIT_NAMES[unit + 1];
            return text;
        }
    }
}
