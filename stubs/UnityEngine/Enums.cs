// Engine stand-in: the small UnityEngine enums the game reads (RuntimePlatform, SystemLanguage).
namespace UnityEngine {
    /// <summary>Where the player runs (Unity's values).</summary>
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    /// <summary>The OS language (Unity's values).</summary>
    public enum SystemLanguage { Chinese = 6, English = 10 }
}
