// Engine stand-in: UnityEngine.Resources, the assets registered with Host.Prefab, or blank art and sound.
namespace UnityEngine {
    /// <summary>Loads the assets registered with Host.Prefab; missing clips and sprites are blank placeholders.</summary>
    public static class Resources {
        public static Object Load(string path) {
            return Host.assets.TryGetValue(path, out Object o) && o != null ? o : null;
        }

        public static T Load<T>(string path) where T : Object {
            Object o = Load(path);
            if (o is T t) return t;
            if (o is GameObject go && typeof(Component).IsAssignableFrom(typeof(T))) return go.GetComponent<T>();
            if (o != null) return null;
            string name = path.Substring(path.LastIndexOf('/') + 1);
            if (typeof(T) == typeof(AudioClip)) o = new AudioClip(name);
            else if (typeof(T) == typeof(Sprite)) o = new Sprite(name);
            else return null;
            Host.assets[path] = o;
            return (T)o;
        }
    }
}
