// Engine stand-in: UnityEngine.AnimationClip, an animation known by its name.
namespace UnityEngine {
    /// <summary>An animation clip (no content).</summary>
    public class AnimationClip : Object { }
}
