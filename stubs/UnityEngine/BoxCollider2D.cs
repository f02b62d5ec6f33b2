// Engine stand-in: UnityEngine.BoxCollider2D, an axis-aligned box of size times the object's scale.
using System;

namespace UnityEngine {
    /// <summary>A box collider; rotation is ignored.</summary>
    public class BoxCollider2D : Collider2D {
        public Vector2 size = Vector2.one;

        internal override Vector2 Extents {
            get {
                Vector3 s = transform.lossyScale;
                return new Vector2(Math.Abs(size.x * s.x) / 2f, Math.Abs(size.y * s.y) / 2f);
            }
        }
    }
}
