// Engine stand-in: UnityEngine.Collider2D, plain overlap tests that send the trigger and collision messages.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    /// <summary>
    /// A 2D shape. After each physics step, overlapping pairs (not on one object or one body) send
    /// OnTriggerEnter2D/Stay2D/Exit2D when either is a trigger, else OnCollisionEnter2D/Exit2D.
    /// </summary>
    public class Collider2D : Behaviour {
        public bool isTrigger;

        /// <summary>Pairs overlapping after the last step, with whether they are trigger pairs.</summary>
        internal static Dictionary<(Collider2D, Collider2D), bool> contacts = new Dictionary<(Collider2D, Collider2D), bool>(Pairs.Same);

        /// <summary>The Rigidbody2D on this object or the nearest parent with one.</summary>
        public Rigidbody2D attachedRigidbody {
            get {
                for (Transform t = transform; t != null; t = t.parentT) {
                    Rigidbody2D body = t.gameObject.GetComponent<Rigidbody2D>();
                    if (body != null) return body;
                }
                return null;
            }
        }

        /// <summary>Half the size of the world box around the shape.</summary>
        internal virtual Vector2 Extents { get { return Vector2.zero; } }

        struct Shape { public Collider2D c; public Vector2 center, ext; public Rigidbody2D body; }

        sealed class Pairs : IEqualityComparer<(Collider2D, Collider2D)> {
            internal static readonly Pairs Same = new Pairs();
            public bool Equals((Collider2D, Collider2D) a, (Collider2D, Collider2D) b) { return ReferenceEquals(a.Item1, b.Item1) && ReferenceEquals(a.Item2, b.Item2); }
            public int GetHashCode((Collider2D, Collider2D) p) { return p.Item1.GetInstanceID() * 65599 + p.Item2.GetInstanceID(); }
        }

        internal static void StepAll() {
            var shapes = new List<Shape>();
            foreach (Collider2D c in Host.Live<Collider2D>())
                if (c.enabled) shapes.Add(new Shape { c = c, center = c.transform.position, ext = c.Extents, body = c.attachedRigidbody });
            shapes.Sort((a, b) => (a.center.x - a.ext.x).CompareTo(b.center.x - b.ext.x));
            var now = new Dictionary<(Collider2D, Collider2D), bool>(Pairs.Same);
            for (int i = 0; i < shapes.Count; i++) {
                Shape a = shapes[i];
                for (int j = i + 1; j < shapes.Count && shapes[j].center.x - shapes[j].ext.x < a.center.x + a.ext.x; j++) {
                    Shape b = shapes[j];
                    // Two colliders with no Rigidbody2D still make a contact in this stub, unlike
                    // Unity, where a pair needs at least one Rigidbody2D to touch.
                    if (a.c.gameObject == b.c.gameObject || (a.body != null && a.body == b.body) || !Overlap(a, b)) continue;
                    var key = a.c.GetInstanceID() < b.c.GetInstanceID() ? (a.c, b.c) : (b.c, a.c);
                    now[key] = contacts.TryGetValue(key, out bool trigger) ? trigger : a.c.isTrigger || b.c.isTrigger;
                }
            }
            var old = contacts;
            contacts = now;
            // A solid pair gets only OnCollisionEnter2D and OnCollisionExit2D here, unlike Unity,
            // which also sends OnCollisionStay2D each step while the contact lasts.
            foreach (var pair in now) {
                bool stay = old.ContainsKey(pair.Key);
                if (pair.Value) Both(pair.Key, stay ? "OnTriggerStay2D" : "OnTriggerEnter2D", false);
                else if (!stay) Both(pair.Key, "OnCollisionEnter2D", true);
            }
            foreach (var pair in old)
                if (!now.ContainsKey(pair.Key)) Both(pair.Key, pair.Value ? "OnTriggerExit2D" : "OnCollisionExit2D", !pair.Value);
        }

        static void Both((Collider2D, Collider2D) pair, string message, bool collision) {
            Tell(pair.Item1, pair.Item2, message, collision);
            Tell(pair.Item2, pair.Item1, message, collision);
        }

        static void Tell(Collider2D to, Collider2D other, string message, bool collision) {
            if (to.gameObject.IsLive) Host.Send(to.gameObject, message, collision ? new Collision2D(other) : (object)other, true);
        }

        static bool Overlap(Shape a, Shape b) {
            bool ac = a.c is CircleCollider2D, bc = b.c is CircleCollider2D;
            if (ac && bc) return (a.center - b.center).sqrMagnitude < (a.ext.x + b.ext.x) * (a.ext.x + b.ext.x);
            if (ac || bc) {
                Shape circle = ac ? a : b, box = ac ? b : a;
                Vector2 d = circle.center - box.center;
                var near = new Vector2(Mathf.Clamp(d.x, -box.ext.x, box.ext.x), Mathf.Clamp(d.y, -box.ext.y, box.ext.y));
                return (d - near).sqrMagnitude < circle.ext.x * circle.ext.x;
            }
            return Math.Abs(a.center.x - b.center.x) < a.ext.x + b.ext.x && Math.Abs(a.center.y - b.center.y) < a.ext.y + b.ext.y;
        }
    }
}
