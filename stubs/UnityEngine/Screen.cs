// Engine stand-in: UnityEngine.Screen, a fixed 1280x720 screen.
namespace UnityEngine {
    /// <summary>The screen size in pixels: 1280x720.</summary>
    public static class Screen {
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }
}
