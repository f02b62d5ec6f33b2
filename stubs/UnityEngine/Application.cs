// Engine stand-in: UnityEngine.Application, platform, data folders, language and scene loading.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine {
    /// <summary>The running player: a desktop player, its data folders and its scene loads.</summary>
    public static class Application {
        public static RuntimePlatform platform { get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : RuntimePlatform.LinuxPlayer; } }

        /// <summary>The player's data folder (with its StreamingAssets), beside the program.</summary>
        public static string dataPath { get { return Folder("Data", "StreamingAssets"); } }

        public static string persistentDataPath { get { return Folder("PersistentData", ""); } }

        /// <summary>Chinese when the OS language is Chinese, else English.</summary>
        public static SystemLanguage systemLanguage {
            get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "zh" ? SystemLanguage.Chinese : SystemLanguage.English; }
        }

        public static string loadedLevelName { get; internal set; } = "";

        /// <summary>Loads the scene at the end of the current frame, or at once outside a frame.</summary>
        public static void LoadLevel(string name) {
            if (Host.inFrame) Host.pendingLoad = name;
            else Host.LoadScene(name);
        }

        static string Folder(string name, string sub) {
            string path = Path.Combine(AppContext.BaseDirectory, name);
            Directory.CreateDirectory(Path.Combine(path, sub));
            return path;
        }

        /// <summary>Deletes what the game saved in its folders (Host.Reset).</summary>
        internal static void DeleteData() {
            foreach (string name in new[] { "Data", "PersistentData" }) {
                string path = Path.Combine(AppContext.BaseDirectory, name);
                if (Directory.Exists(path)) Directory.Delete(path, true);
            }
        }
    }
}
