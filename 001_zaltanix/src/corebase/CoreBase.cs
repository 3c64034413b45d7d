/*
 * Declares the contract through which a game's static data hands out its configuration, and a
 * static text lookup that Load fills from JSON before any Get reads it.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace zaltanix.corebase
{
    public interface IVideoAdProvider
    {
    }

    public enum EProvider
    {
    }

    public interface IGameStaticModel
    {
        ConfigurationStaticModel GetConfiguration();
    }

    public class ConfigurationStaticModel
    {
        public int max_daily_video_ads;
    }

    /// <summary>
    /// Texts by table and key, from the shipped language data. A missing key gives the key itself.
    /// </summary>
    public static class Language
    {
        private static Dictionary<string, Dictionary<string, string>> _tables = new Dictionary<string, Dictionary<string, string>>();

        public static void Load(string json)
        {
            // Expects JSON mapping table name to key to text; each Load replaces every table
            // loaded before it.
            _tables = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(json);
        }

        public static string Get(string key, string table)
        {
            // Get("ok", "menu") with no "menu" table, or no "ok" key in it, gives "ok".
            if (_tables.TryGetValue(table, out var texts) && texts.TryGetValue(key, out var text))
                return text;
            return key;
        }
    }
}
