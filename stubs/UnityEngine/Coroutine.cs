// Engine stand-in: UnityEngine.Coroutine, a running coroutine and what it waits for.
using System.Collections;

namespace UnityEngine {
    /// <summary>
    /// A coroutine started by a MonoBehaviour; another coroutine can yield it to wait for its end.
    /// </summary>
    public sealed class Coroutine : YieldInstruction {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal object wait;
        internal int frame, tick;
        internal float resumeAt;
        internal bool done;
    }
}
