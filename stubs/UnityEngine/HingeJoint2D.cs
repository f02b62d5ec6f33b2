// Engine stand-in: UnityEngine.HingeJoint2D, kept as values only (joints have no effect here).
namespace UnityEngine {
    /// <summary>A hinge to another body; it does not constrain anything here.</summary>
    public class HingeJoint2D : Behaviour {
        public Rigidbody2D connectedBody;
    }
}
