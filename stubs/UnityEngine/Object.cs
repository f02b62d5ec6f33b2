// Engine stand-in: UnityEngine.Object, the base of every engine object (fake null, Instantiate, Destroy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    /// <summary>
    /// Base of every engine object. A destroyed object compares equal to null, as in Unity.
    /// </summary>
    public class Object {
        static int nextId;
        readonly int id = ++nextId;
        string m_Name = "";
        internal bool destroyed;

        public virtual string name { get { return m_Name; } set { m_Name = value; } }

        public int GetInstanceID() { return id; }

        public override string ToString() { return name + " (" + GetType().Name + ")"; }

        public override bool Equals(object other) { return other is Object o ? this == o : other == null && this == null; }

        public override int GetHashCode() { return id; }

        public static bool operator ==(Object a, Object b) {
            bool an = a is null || a.destroyed, bn = b is null || b.destroyed;
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        /// <summary>Destroys the object at the end of the frame after t seconds.</summary>
        public static void Destroy(Object obj, float t = 0f) {
            if (obj == null) return;
            Host.destroys.Add((obj, Time.time + t));
        }

        /// <summary>Keeps the object's root across scene loads.</summary>
        public static void DontDestroyOnLoad(Object target) {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // Unity logs a warning when this is called on an object that is not a root; this stub
            // keeps that object's root and logs nothing.
            if (go != null) go.transform.root.gameObject.kept = true;
        }

        /// <summary>The first live component of type T in the scene (active objects only).</summary>
        public static T FindObjectOfType<T>() where T : Object {
            List<T> all = Host.Live<T>();
            return all.Count > 0 ? all[0] : null;
        }

        public static Object Instantiate(Object original) { return Clone(original, null, null); }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
            return Clone(original, position, rotation);
        }

        static Object Clone(Object original, Vector3? pos, Quaternion? rot) {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            if (src == null) {
                // This copies every field, including non-serialized ones, whereas Unity's
                // Instantiate of such an object copies only serialized data.
                Object copy = (Object)original.MemberwiseClone();
                copy.destroyed = false;
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            GameObject root = CopyTree(src, map);
            foreach (KeyValuePair<Object, Object> pair in map)
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
            root.name = src.name + "(Clone)";
            root.transform.position = pos ?? src.transform.position;
            root.transform.rotation = rot ?? src.transform.rotation;
            Host.Wake(root);
            return original is Component ? map[original] : root;
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map) {
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer };
            go.activeSelf = src.activeSelf;
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (Component c in src.components) {
                if (c is Transform || c.destroyed) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObject = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in src.transform.children) {
                GameObject cc = CopyTree(child.gameObject, map);
                cc.transform.parentT = go.transform;
                go.transform.children.Add(cc.transform);
            }
            return go;
        }

        /// <summary>Copies the serialized fields (public or [SerializeField]), as Unity's Instantiate does.</summary>
        static void CopyFields(Object src, Object dst, Dictionary<Object, Object> map) {
            foreach (FieldInfo f in SerializedFields(src.GetType())) f.SetValue(dst, Remap(f.GetValue(src), map) ?? Empty(f.FieldType));
        }

        /// <summary>Gives null serialized strings, arrays and lists their empty value, as Unity's deserialisation does.</summary>
        internal static void Deserialize(Component c) {
            foreach (FieldInfo f in SerializedFields(c.GetType())) if (f.GetValue(c) == null) f.SetValue(c, Empty(f.FieldType));
        }

        static IEnumerable<FieldInfo> SerializedFields(Type type) {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != typeof(Object) && t != typeof(object); t = t.BaseType) {
                foreach (FieldInfo f in t.GetFields(flags)) {
                    if (!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) continue;
                    // Readonly fields and nested arrays or lists (such as int[][]) pass this test,
                    // though Unity serializes neither.
                    if (!f.IsDefined(typeof(NonSerializedAttribute), false) && Serializable(f.FieldType)) yield return f;
                }
            }
        }

        static object Empty(Type t) {
            if (t == typeof(string)) return "";
            if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
            // A null field of a [Serializable] class type stays null here, whereas Unity's
            // deserialisation fills it with a new instance.
            return null;
        }

        static bool Serializable(Type t) {
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            return t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || (t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && !typeof(IEnumerable).IsAssignableFrom(t));
        }

        static object Remap(object v, Dictionary<Object, Object> map) {
            if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            if (v is Array a) {
                var copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (v is IList list && v.GetType().IsGenericType) {
                var copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in list) copy.Add(Remap(e, map));
                return copy;
            }
            if (v != null && v.GetType().IsClass && !(v is string) && v.GetType().IsDefined(typeof(SerializableAttribute), false)) {
                object copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
                foreach (FieldInfo f in SerializedFields(v.GetType())) f.SetValue(copy, Remap(f.GetValue(v), map));
                return copy;
            }
            return v;
        }
    }
}
