// Engine stand-in: the host's handle on the plain Unity stand-in: frame loop, scene loads, assets, messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    /// <summary>
    /// Runs the engine stand-in: the console host and the tests build scenes through it and step its frames.
    /// </summary>
    public static class Host {
        /// <summary>Called with the scene name when a scene loads, after the old scene's objects are gone.</summary>
        public static Action<string> BuildScene;
        /// <summary>Every line the engine prints: sounds, scene loads, print, errors in scripts.</summary>
        public static Action<string> Print = Console.WriteLine;
        /// <summary>Raised by Reset, for the other stand-ins of this assembly that keep state.</summary>
        internal static event Action Resetting;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
        internal static bool building, inFrame;
        internal static string pendingLoad;
        internal static int frame;
        static int tick;
        static readonly Dictionary<(Type, string, Type, bool), (MethodInfo, bool)> methods = new Dictionary<(Type, string, Type, bool), (MethodInfo, bool)>();

        /// <summary>
        /// One frame of 0.02 s: Start, FixedUpdate, physics, WaitForFixedUpdate, Update, coroutines,
        /// Invokes, animation events, LateUpdate, visibility, destroys, then a pending scene load.
        /// </summary>
        public static void Frame() {
            inFrame = true;
            frame++;
            try {
                foreach (MonoBehaviour m in Live<MonoBehaviour>()) {
                    if (m.started || !Runs(m)) continue;
                    m.started = true;
                    if (Call(m, "Start") is IEnumerator routine) m.StartCoroutine(routine);
                }
                Each("FixedUpdate");
                Rigidbody2D.StepAll(Time.fixedDeltaTime);
                Collider2D.StepAll();
                Resume(true);
                Each("Update");
                Resume(false);
                foreach (var i in invokes.ToArray())
                    if (Due(i.time) && invokes.Remove(i) && !i.target.destroyed) Call(i.target, i.method);
                Animator.FireEvents();
                Each("LateUpdate");
                Renderer.CheckVisibility();
                foreach (var d in destroys.ToArray()) if (Due(d.time) && destroys.Remove(d)) DestroyNow(d.obj);
            } finally {
                inFrame = false;
            }
            if (pendingLoad != null) {
                string scene = pendingLoad;
                pendingLoad = null;
                LoadScene(scene);
            }
        }

        /// <summary>Runs frames until that much game time has passed.</summary>
        public static void Run(float seconds) {
            int n = (int)Math.Ceiling(seconds / Time.fixedDeltaTime - 1e-4);
            for (int i = 0; i < n; i++) Frame();
        }

        /// <summary>
        /// A new asset GameObject named after the last segment of path, returned by Resources.Load(path).
        /// No messages run on it or on the objects parented under it; Instantiate gives a live copy.
        /// </summary>
        public static GameObject Prefab(string path) {
            var go = new GameObject(path.Substring(path.LastIndexOf('/') + 1)) { asset = true };
            assets[path] = go;
            return go;
        }

        /// <summary>Destroys every object, forgets assets, saved files, waits and time.</summary>
        public static void Reset() {
            MarkDestroyed(objects);
            objects.Clear();
            assets.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            Collider2D.contacts.Clear();
            Application.DeleteData();
            Application.loadedLevelName = "";
            Random.Seed();
            pendingLoad = null;
            building = inFrame = false;
            frame = tick = 0;
            Resetting?.Invoke();
        }

        internal static void LoadScene(string name) {
            foreach (GameObject go in objects.ToArray())
                if (!go.destroyed && go.transform.parentT == null && !go.kept && !go.asset) DestroyTree(go);
            Print?.Invoke("[scene] " + name);
            Application.loadedLevelName = name;
            int first = objects.Count;
            building = true;
            try {
                BuildScene?.Invoke(name);
            } finally {
                building = false;
            }
            for (int i = first; i < objects.Count; i++) foreach (Component c in objects[i].components) Object.Deserialize(c);
            foreach (GameObject go in objects.ToArray())
                if (go.IsLive) foreach (Component c in go.components.ToArray()) WakeComponent(c);
        }

        /// <summary>The components of type T on live objects, in scene order.</summary>
        internal static List<T> Live<T>() {
            var list = new List<T>();
            foreach (GameObject go in objects)
                if (go.IsLive) foreach (Component c in go.components) if (c is T t && !c.destroyed) list.Add(t);
            return list;
        }

        /// <summary>Whether game time has reached that time (within rounding).</summary>
        internal static bool Due(float time) { return Time.time >= time - 1e-4f; }

        static bool Runs(MonoBehaviour m) { return !m.destroyed && m.awoken && m.enabled && m.gameObject.IsLive; }

        static void Each(string message) {
            foreach (MonoBehaviour m in Live<MonoBehaviour>()) if (m.started && Runs(m)) Call(m, message);
        }

        static void Resume(bool fixedStep) {
            tick++;
            foreach (Coroutine c in coroutines.ToArray()) {
                if (c.done) continue;
                if (c.owner.destroyed) { c.done = true; continue; }
                bool ready;
                if (c.wait is WaitForFixedUpdate) ready = fixedStep && c.tick < tick;
                else if (fixedStep) ready = false;
                else if (c.wait is WaitForSeconds) ready = c.frame < frame && Due(c.resumeAt);
                else if (c.wait is Coroutine inner) ready = inner.done;
                else ready = c.frame < frame;
                if (ready) Step(c);
            }
            coroutines.RemoveAll(c => c.done);
        }

        /// <summary>Runs the coroutine to its next yield and notes what it waits for.</summary>
        internal static void Step(Coroutine c) {
            c.frame = frame;
            c.tick = tick;
            try {
                if (!c.routine.MoveNext()) {
                    c.done = true;
                    foreach (Coroutine waiter in coroutines.ToArray()) if (waiter.wait == c && !waiter.done) Step(waiter);
                    return;
                }
            } catch (Exception e) {
                Log(e);
                c.done = true;
                return;
            }
            object wait = c.routine.Current;
            if (wait is IEnumerator inner) wait = c.owner.StartCoroutine(inner);
            c.wait = wait;
            if (wait is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
        }

        internal static void ActiveChanged(GameObject go, bool was) {
            bool now = go.activeInHierarchy;
            if (now == was) return;
            if (now) Wake(go);
            else Sleep(go);
        }

        /// <summary>Awake (first time) and OnEnable for the components of a newly active object and its children.</summary>
        internal static void Wake(GameObject go) {
            if (!go.IsLive) return;
            foreach (Component c in go.components.ToArray()) WakeComponent(c);
            foreach (Transform t in go.transform.children.ToArray()) if (t.gameObject.activeSelf) Wake(t.gameObject);
        }

        internal static void WakeComponent(Component c) {
            if (building || c.destroyed || !c.gameObject.IsLive) return;
            if (!c.awoken) {
                c.awoken = true;
                if (c is MonoBehaviour m) Call(m, "Awake");
                else if (c is ParticleSystem ps && ps.playOnAwake) ps.Play(false);
            }
            if (c is Behaviour b && b.enabled && !b.onEnableCalled && !b.destroyed && b.gameObject.activeInHierarchy) {
                b.onEnableCalled = true;
                if (b is MonoBehaviour mb) Call(mb, "OnEnable");
            }
        }

        static void Sleep(GameObject go) {
            foreach (Component c in go.components.ToArray()) {
                if (c is Behaviour b) Disable(b);
                if (c is MonoBehaviour m) m.StopAllCoroutines();
                if (c is ParticleSystem ps) { ps.Stop(false); ps.awoken = false; }
            }
            foreach (Transform t in go.transform.children.ToArray()) if (t.gameObject.activeSelf) Sleep(t.gameObject);
        }

        internal static void Disable(Behaviour b) {
            if (!b.onEnableCalled) return;
            b.onEnableCalled = false;
            if (b is MonoBehaviour m) Call(m, "OnDisable");
        }

        internal static void DestroyNow(Object o) {
            if (o == null) return;
            if (o is GameObject go) { DestroyTree(go); return; }
            if (o is Transform) return;
            if (o is Component c) {
                if (c is Behaviour b) Disable(b);
                if (c is MonoBehaviour m && m.awoken) Call(m, "OnDestroy");
                c.gameObject.components.Remove(c);
            }
            o.destroyed = true;
        }

        static void DestroyTree(GameObject go) {
            GameObject[] all = Array.ConvertAll(go.GetComponentsInChildren<Transform>(true), t => t.gameObject);
            foreach (GameObject g in all)
                if (g.IsLive) foreach (Component c in g.components.ToArray()) if (c is Behaviour b) Disable(b);
            foreach (GameObject g in all)
                foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour m && m.awoken) Call(m, "OnDestroy");
            go.transform.parentT?.children.Remove(go.transform);
            go.transform.parentT = null;
            MarkDestroyed(all);
            objects.RemoveAll(g => g.destroyed);
        }

        static void MarkDestroyed(IEnumerable<GameObject> all) {
            foreach (GameObject g in all) {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
            }
        }

        /// <summary>Calls the method on every script of the object, disabled ones too.</summary>
        internal static void Send(GameObject go, string name, object arg, bool hasArg) {
            for (int i = 0; i < go.components.Count; i++)
                if (go.components[i] is MonoBehaviour m && !m.destroyed) Call(m, name, arg, hasArg);
        }

        /// <summary>
        /// Calls the most derived method of that name (any access) taking the argument, or none; nothing
        /// when there is none. An exception in it is printed, as Unity logs it, and the frame goes on.
        /// </summary>
        internal static object Call(MonoBehaviour m, string name, object arg = null, bool hasArg = false) {
            Type argType = hasArg ? arg?.GetType() : null;
            var key = (m.GetType(), name, argType, hasArg);
            if (!methods.TryGetValue(key, out var found)) methods[key] = found = FindMethod(m.GetType(), name, argType, hasArg);
            if (found.Item1 == null) return null;
            try {
                return found.Item1.Invoke(m, found.Item2 ? new[] { arg } : null);
            } catch (TargetInvocationException e) {
                Log(e.InnerException);
                return null;
            }
        }

        static (MethodInfo, bool) FindMethod(Type type, string name, Type argType, bool hasArg) {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
                MethodInfo none = null;
                foreach (MethodInfo mi in t.GetMethods(flags)) {
                    if (mi.Name != name || mi.IsGenericMethod) continue;
                    ParameterInfo[] ps = mi.GetParameters();
                    if (ps.Length == 0) none = mi;
                    else if (hasArg && ps.Length == 1 && (argType == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsAssignableFrom(argType))) return (mi, true);
                }
                if (none != null) return (none, false);
            }
            return (null, false);
        }

        internal static void Log(Exception e) {
            string where = e.StackTrace?.Split('\n')[0].Trim();
            Print?.Invoke("[error] " + e.GetType().Name + ": " + e.Message + (where != null ? " " + where : ""));
        }
    }
}
