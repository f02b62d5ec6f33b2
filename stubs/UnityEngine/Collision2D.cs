// Engine stand-in: UnityEngine.Collision2D, what OnCollisionEnter2D/Exit2D receive.
namespace UnityEngine {
    /// <summary>The other side of a collision.</summary>
    public class Collision2D {
        internal Collision2D(Collider2D other) { gameObject = other.gameObject; }

        public GameObject gameObject { get; }
    }
}
