// Console host: small helpers the scene and prefab builders share to make objects.
using UnityEngine;

/// <summary>
/// Makes plain GameObjects and adds components for the scene builders. Inside a class with a
/// method named Build, reach it through an alias: `using Make = Build;` then `Make.Go(...)`.
/// </summary>
public static class Build {
    /// <summary>
    /// A new GameObject under parent (or at the root) at local position (x, y, 0).
    /// </summary>
    public static GameObject Go(string name, Transform parent = null, float x = 0, float y = 0) {
        GameObject go = new GameObject(name);
        if (parent != null) {
            go.transform.parent = parent;
        }
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    /// <summary>
    /// Adds a component of type T to go.
    /// </summary>
    public static T Add<T>(GameObject go) where T : Component {
        return go.AddComponent<T>();
    }
}
