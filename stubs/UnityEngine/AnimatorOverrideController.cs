// Engine stand-in: UnityEngine.AnimatorOverrideController, a controller with clips replaced by name.
using System.Collections.Generic;

namespace UnityEngine {
    /// <summary>Runs another controller with some clips replaced, looked up by the original clip's name.</summary>
    public class AnimatorOverrideController : RuntimeAnimatorController {
        readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();

        public RuntimeAnimatorController runtimeAnimatorController;

        public AnimationClip this[string name] {
            get { return clips.TryGetValue(name, out AnimationClip c) ? c : null; }
            set { clips[name] = value; }
        }
    }
}
