// Engine stand-in: UnityEngine.MonoBehaviour, the base of game scripts (coroutines, Invoke, print).
using System.Collections;

namespace UnityEngine {
    /// <summary>
    /// The base of game scripts. Messages (Awake, Start, Update...) are found by name, private ones too.
    /// </summary>
    public class MonoBehaviour : Behaviour {
        internal bool started;

        /// <summary>Prints the message through Host.Print.</summary>
        public static void print(object message) { Host.Print?.Invoke(message == null ? "Null" : message.ToString()); }

        /// <summary>Runs the routine to its first yield now, then on from the frame loop.</summary>
        public Coroutine StartCoroutine(IEnumerator routine) { return StartCoroutine(routine, null); }

        /// <summary>Starts the coroutine method of that name (private ones and base classes too).</summary>
        public Coroutine StartCoroutine(string methodName) {
            if (!gameObject.activeInHierarchy) return null;
            return StartCoroutine(Host.Call(this, methodName) as IEnumerator, methodName);
        }

        Coroutine StartCoroutine(IEnumerator routine, string methodName) {
            if (routine == null || !gameObject.activeInHierarchy) return null;
            var c = new Coroutine { owner = this, routine = routine, methodName = methodName };
            Host.coroutines.Add(c);
            Host.Step(c);
            return c;
        }

        public void StopCoroutine(string methodName) {
            foreach (Coroutine c in Host.coroutines) if (c.owner == this && c.methodName == methodName) c.done = true;
        }

        public void StopAllCoroutines() {
            foreach (Coroutine c in Host.coroutines) if (c.owner == this) c.done = true;
        }

        /// <summary>Calls the method of that name after time seconds.</summary>
        public void Invoke(string methodName, float time) {
            Host.invokes.Add((this, methodName, Time.time + time));
        }
    }
}
