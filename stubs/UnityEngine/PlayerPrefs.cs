// Engine stand-in: UnityEngine.PlayerPrefs, kept in memory until Host.Reset.
using System.Collections.Generic;

namespace UnityEngine {
    /// <summary>Saved preferences, kept in memory.</summary>
    public static class PlayerPrefs {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static void DeleteAll() { values.Clear(); }
        public static string GetString(string key) { return values.TryGetValue(key, out string s) ? s : ""; }
        public static void SetString(string key, string value) { values[key] = value; }
    }
}
