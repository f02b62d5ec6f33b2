// Engine stand-in: UnityEngine.RuntimeAnimatorController, an animator's controller asset: its clips, one a state.
namespace UnityEngine {
    /// <summary>The controller an Animator runs; a state plays the clip of the same name.</summary>
    public class RuntimeAnimatorController : Object {
        public AnimationClip[] animationClips = new AnimationClip[0];
    }
}
