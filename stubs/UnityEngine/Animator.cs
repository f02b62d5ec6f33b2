// Engine stand-in: UnityEngine.Animator, remembers its parameters and the state last played, and sends the
// events of the clip a played state runs; animates nothing.
using System.Collections.Generic;

namespace UnityEngine {
    /// <summary>Keeps its bools and triggers and the current state name.</summary>
    public class Animator : Behaviour {
        public RuntimeAnimatorController runtimeAnimatorController;
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        internal string state;

        static readonly List<(Animator animator, string state, string function, float at)> events = new List<(Animator, string, string, float)>();

        static Animator() {
            Host.Resetting += events.Clear;
        }

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out bool b) && b; }
        public void SetTrigger(string name) { parameters[name] = true; }

        /// <summary>Enters the state; the events of its clip fall due from now on.</summary>
        public void Play(string stateName) {
            state = stateName;
            if (runtimeAnimatorController == null) return;
            foreach (AnimationClip clip in runtimeAnimatorController.animationClips)
                if (clip.name == stateName)
                    foreach (AnimationEvent e in clip.events) events.Add((this, stateName, e.functionName, Time.time + e.time));
        }

        /// <summary>Sends each due event to the animator's object while it is still in that state.</summary>
        internal static void FireEvents() {
            foreach (var e in events.ToArray()) {
                if (!Host.Due(e.at)) continue;
                events.Remove(e);
                if (e.animator != null && e.animator.state == e.state && e.animator.gameObject.activeInHierarchy)
                    e.animator.gameObject.SendMessage(e.function);
            }
        }
    }
}
