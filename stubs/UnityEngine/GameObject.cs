// Engine stand-in: UnityEngine.GameObject, an object of the scene with its components and active flag.
using System;
using System.Collections.Generic;

namespace UnityEngine {
    /// <summary>
    /// A named object of the scene holding a Transform and other components.
    /// </summary>
    public sealed class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        internal bool asset, kept;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public Transform transform { get; }
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy { get { return activeSelf && (transform.parentT == null || transform.parentT.gameObject.activeInHierarchy); } }

        internal bool IsAsset { get { return transform.root.gameObject.asset; } }
        /// <summary>Not destroyed, active in the hierarchy and part of the scene (not an asset).</summary>
        internal bool IsLive { get { return !destroyed && activeInHierarchy && !IsAsset; } }

        public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

        public void SetActive(bool value) {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            Host.ActiveChanged(this, was);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type) {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is ParticleSystem && GetComponent<Renderer>() == null) AddComponent(typeof(Renderer));
            Host.WakeComponent(c);
            return c;
        }

        public T GetComponent<T>() {
            // A component marked destroyed is skipped at once, unlike Unity, where Destroy takes
            // effect at the end of the frame, so GetComponent still returns the component until
            // then.
            foreach (Component c in components) if (c is T t && !c.destroyed) return t;
            return default(T);
        }

        public T[] GetComponents<T>() {
            var list = new List<T>();
            foreach (Component c in components) if (c is T t && !c.destroyed) list.Add(t);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() {
            T[] all = GetComponentsInChildren<T>();
            return all.Length > 0 ? all[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) {
            var list = new List<T>();
            Collect(transform, includeInactive, list);
            return list.ToArray();
        }

        static void Collect<T>(Transform t, bool includeInactive, List<T> list) {
            if (!includeInactive && !t.gameObject.activeInHierarchy) return;
            list.AddRange(t.gameObject.GetComponents<T>());
            foreach (Transform child in t.children) Collect(child, includeInactive, list);
        }

        /// <summary>Calls the method of that name on every script of this object, private ones too.</summary>
        public void SendMessage(string methodName) { if (IsLive) Host.Send(this, methodName, null, false); }

        public void SendMessage(string methodName, object value) { if (IsLive) Host.Send(this, methodName, value, true); }

        /// <summary>The first active object named so, or found by the path "A/B/C".</summary>
        public static GameObject Find(string name) {
            string[] parts = name.Split('/');
            foreach (GameObject go in Host.objects) {
                if (!go.IsLive) continue;
                Transform t = go.transform;
                int i = parts.Length - 1;
                while (i >= 0 && t != null && t.name == parts[i]) { t = t.parentT; i--; }
                if (i < 0) return go;
            }
            return null;
        }

        /// <summary>
        /// A tag that no live object carries gives null here and no tag list is checked, unlike
        /// Unity, which throws when the tag is not defined.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) {
            foreach (GameObject go in Host.objects) if (go.IsLive && go.tag == tag) return go;
            return null;
        }

        /// <summary>
        /// An undefined tag gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) {
            return Host.objects.FindAll(go => go.IsLive && go.tag == tag).ToArray();
        }
    }
}
