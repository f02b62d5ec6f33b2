// Engine stand-in: UnityEngine.AnimationClip, an animation known by its name, with its events.
namespace UnityEngine {
    /// <summary>An animation clip: no curves, only the events an Animator fires while it plays.</summary>
    public class AnimationClip : Object {
        public AnimationEvent[] events = new AnimationEvent[0];
    }
}
