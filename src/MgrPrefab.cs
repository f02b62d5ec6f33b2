using System;
using UnityEngine;

/// <summary>
/// Creates prefabs by name. Every PrefabFrom loads from Resources: there are no bundles.
/// </summary>
public class MgrPrefab {
    public void Create(string name, Vector3 position, Action<GameObject> onCreated, PrefabFrom from) {
        GameObject prefab = Resources.Load(name) as GameObject;
        GameObject go = UnityEngine.Object.Instantiate(prefab, position, prefab.transform.rotation) as GameObject;
        onCreated(go);
    }
}
