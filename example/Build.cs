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
    /// A Go with a blank sprite.
    /// </summary>
    public static GameObject Sprite(string name, Transform parent = null, float x = 0, float y = 0) {
        GameObject go = Go(name, parent, x, y);
        Add<SpriteRenderer>(go);
        return go;
    }

    /// <summary>
    /// The scene's main camera at (x, y, -10).
    /// </summary>
    public static GameObject MainCamera(float x, float y) {
        GameObject cam = Go("Main Camera");
        cam.transform.position = new Vector3(x, y, -10);
        cam.tag = "MainCamera";
        Add<Camera>(cam);
        return cam;
    }

    /// <summary>
    /// Adds a component of type T to go.
    /// </summary>
    public static T Add<T>(GameObject go) where T : Component {
        return go.AddComponent<T>();
    }

    public static T Trigger<T>(GameObject go) where T : Collider2D {
        T collider = Add<T>(go);
        collider.isTrigger = true;
        return collider;
    }

    /// <summary>
    /// A tween of that length on go that waits to be played.
    /// </summary>
    public static T Tween<T>(GameObject go, float duration = 1f) where T : UITweener {
        T tween = Add<T>(go);
        tween.duration = duration;
        tween.enabled = false;
        return tween;
    }

    /// <summary>
    /// The tractor's two hidden fire effects.
    /// </summary>
    public static GameObject[] Fires(Transform car) {
        GameObject[] fires = new GameObject[2];
        for (int i = 0; i < fires.Length; i++) {
            fires[i] = Go("Fire" + (i + 1), car, -1.5f, 0.3f * i);
            Add<ParticleSystem>(fires[i]);
            Add<FirePs>(fires[i]);
            fires[i].SetActive(false);
        }
        return fires;
    }
}
