// Engine stand-in: UnityEngine.Collision2D, what OnCollisionEnter2D/Exit2D receive.
namespace UnityEngine {
    /// <summary>The other side of a collision.</summary>
    public class Collision2D {
        internal Collision2D(Collider2D other) { collider = other; }

        public Collider2D collider { get; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }
}
