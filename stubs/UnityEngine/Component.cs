// Engine stand-in: UnityEngine.Component, the base of everything attached to a GameObject.
namespace UnityEngine {
    /// <summary>
    /// Something attached to a GameObject; most members forward to it.
    /// </summary>
    public class Component : Object {
        internal bool awoken;

        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public Rigidbody2D rigidbody2D { get { return gameObject.rigidbody2D; } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }

        public bool CompareTag(string tag) { return gameObject.tag == tag; }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
    }
}
