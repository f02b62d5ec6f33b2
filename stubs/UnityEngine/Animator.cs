// Engine stand-in: UnityEngine.Animator, remembers its parameters and the state last played; animates nothing.
using System.Collections.Generic;

namespace UnityEngine {
    /// <summary>Keeps its bools and triggers and the current state name.</summary>
    public class Animator : Behaviour {
        public RuntimeAnimatorController runtimeAnimatorController;
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        internal string state;

        public void SetBool(string name, bool value) { parameters[name] = value; }
        public bool GetBool(string name) { return parameters.TryGetValue(name, out bool b) && b; }
        public void SetTrigger(string name) { parameters[name] = true; }
        public void Play(string stateName) { state = stateName; }
    }
}
