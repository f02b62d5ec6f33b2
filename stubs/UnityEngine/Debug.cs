// Engine stand-in: UnityEngine.Debug, printing through Host.Print.
namespace UnityEngine {
    /// <summary>Log lines, printed through Host.Print as the message itself.</summary>
    public static class Debug {
        public static void Log(object message) { Host.Print?.Invoke(message == null ? "Null" : message.ToString()); }
    }
}
