// Engine stand-in: UnityEngine.Rigidbody2D, a plain body: velocity, forces, torque and drag, no gravity or collision response; a wheel (a circle body right under another body) rolls that body along level ground: its torque pushes it by -torque/radius.
using System;

namespace UnityEngine {
    /// <summary>
    /// Moves its object by its velocity each fixed step; forces and torque change the velocities by
    /// mass and inertia, drag damps them. A kinematic body is moved only by its parent.
    /// </summary>
    public class Rigidbody2D : Component {
        [NonSerialized] public Vector2 velocity;
        /// <summary>Degrees per second.</summary>
        [NonSerialized] public float angularVelocity;
        public float mass = 1f;
        public float drag;
        public float angularDrag = 0.05f;
        /// <summary>Kept as a value: there is no gravity.</summary>
        public float gravityScale = 1f;
        public bool isKinematic;
        public bool fixedAngle;
        Vector2 force;
        float torque;

        /// <summary>From the colliders of the object: a disc for a circle, a plate for a box.</summary>
        float inertia {
            get {
                float i = 0f;
                foreach (Collider2D c in GetComponents<Collider2D>()) {
                    Vector2 e = c.Extents;
                    i += c is CircleCollider2D ? mass * e.x * e.x / 2f : mass * (e.x * e.x + e.y * e.y) / 3f;
                }
                return i > 0f ? i : mass;
            }
        }

        public void AddForce(Vector2 force) { this.force += force; }

        /// <summary>On a wheel, also pushes the body above it by -torque/radius along x.</summary>
        public void AddTorque(float torque) {
            this.torque += torque;
            CircleCollider2D wheel = GetComponent<CircleCollider2D>();
            Rigidbody2D body = transform.parent?.GetComponent<Rigidbody2D>();
            if (wheel != null && body != null) body.AddForce(new Vector2(-torque / wheel.Extents.x, 0f));
        }

        internal static void StepAll(float dt) {
            foreach (Rigidbody2D body in Host.Live<Rigidbody2D>()) body.Step(dt);
        }

        void Step(float dt) {
            if (!isKinematic) {
                velocity += force * (dt / mass);
                angularVelocity += torque / inertia * dt * Mathf.Rad2Deg;
                velocity *= 1f / (1f + dt * drag);
                angularVelocity *= 1f / (1f + dt * angularDrag);
                if (fixedAngle) angularVelocity = 0f;
                transform.position += (Vector3)(velocity * dt);
                if (angularVelocity != 0f) transform.rotation = Quaternion.Euler(0f, 0f, angularVelocity * dt) * transform.rotation;
            }
            force = Vector2.zero;
            torque = 0f;
        }
    }
}
