// Engine stand-in: UnityEngine.Time, game time advanced by Host.Frame in steps of 0.02 s.
namespace UnityEngine {
    /// <summary>Game time: every frame is one fixed step of 0.02 s.</summary>
    public static class Time {
        public static float time { get { return (float)(Host.frame * 0.02); } }
        public static float deltaTime { get { return 0.02f; } }
        public static float fixedDeltaTime { get { return 0.02f; } }
    }
}
