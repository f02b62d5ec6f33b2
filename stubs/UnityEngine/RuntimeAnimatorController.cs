// Engine stand-in: UnityEngine.RuntimeAnimatorController, an animator's controller asset (no content).
namespace UnityEngine {
    /// <summary>The controller an Animator runs.</summary>
    public class RuntimeAnimatorController : Object { }
}
