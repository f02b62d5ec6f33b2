// Engine stand-in: the things a coroutine can yield (YieldInstruction, WaitForSeconds, WaitForFixedUpdate).
namespace UnityEngine {
    /// <summary>Base of the values a coroutine yields.</summary>
    public class YieldInstruction { }

    /// <summary>Resumes the coroutine after that many seconds of game time.</summary>
    public sealed class WaitForSeconds : YieldInstruction {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Resumes the coroutine after the next physics step.</summary>
    public sealed class WaitForFixedUpdate : YieldInstruction { }
}
