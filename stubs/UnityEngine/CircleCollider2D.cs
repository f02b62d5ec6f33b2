// Engine stand-in: UnityEngine.CircleCollider2D, a circle of radius times the object's larger scale.
using System;

namespace UnityEngine {
    /// <summary>A circle collider.</summary>
    public class CircleCollider2D : Collider2D {
        public float radius = 0.5f;

        internal override Vector2 Extents {
            get {
                Vector3 s = transform.lossyScale;
                float r = radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
                return new Vector2(r, r);
            }
        }
    }
}
