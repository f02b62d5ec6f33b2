// Engine stand-in: UnityEngine.PlayerPrefs, always empty (the game reads prefs but never saves one).
namespace UnityEngine {
    /// <summary>Saved preferences: none.</summary>
    public static class PlayerPrefs {
        public static string GetString(string key) { return ""; }
    }
}
