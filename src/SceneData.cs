using UnityEngine;

/// <summary>
/// On each scene's main camera: the four fields' progress, and the prefabs the scripts ask for by
/// name. The progress lives in App.MgrData, so what one scene writes the next one reads.
/// </summary>
public class SceneData : MonoBehaviour {
    public GameObject ScareCrow;
    public GameObject[] Soils;
    public GameObject[] UnderTools;
    public GameObject[] SecondToolGms;
    public GameObject[] GrowSeeds;

    /// <summary>
    /// LandState names; "Waste" until a field is ploughed.
    /// </summary>
    public string Scene1LandState { get { return Get(0); } set { Set(0, value); } }
    public string Scene2LandState { get { return Get(1); } set { Set(1, value); } }
    public string Scene3LandState { get { return Get(2); } set { Set(2, value); } }
    public string Scene4LandState { get { return Get(3); } set { Set(3, value); } }

    /// <summary>
    /// Seed chosen for each field; "" before any.
    /// </summary>
    public string Scene1SeedName { get { return Get(4); } set { Set(4, value); } }
    public string Scene2SeedName { get { return Get(5); } set { Set(5, value); } }
    public string Scene3SeedName { get { return Get(6); } set { Set(6, value); } }
    public string Scene4SeedName { get { return Get(7); } set { Set(7, value); } }

    /// <summary>
    /// Soil prefab name the field was ploughed with; "" before any.
    /// </summary>
    public string Scene1LandName { get { return Get(8); } set { Set(8, value); } }
    public string Scene2LandName { get { return Get(9); } set { Set(9, value); } }
    public string Scene3LandName { get { return Get(10); } set { Set(10, value); } }
    public string Scene4LandName { get { return Get(11); } set { Set(11, value); } }

    public GameObject GetSoil(string name) {
        return ByName(Soils, name);
    }

    public GameObject GetUnderTool(string name) {
        return ByName(UnderTools, name);
    }

    public GameObject GetSecondToolGm(string name) {
        return ByName(SecondToolGms, name);
    }

    /// <summary>
    /// The seed prefab of the current choice, MgrData.SeedName; null before a choice.
    /// </summary>
    public GameObject GetGrowSeed() {
        return ByName(GrowSeeds, App.MgrData.SeedName);
    }

    static string Get(int i) {
        return App.MgrData.Fields[i];
    }

    static void Set(int i, string value) {
        App.MgrData.Fields[i] = value;
    }

    static GameObject ByName(GameObject[] prefabs, string name) {
        foreach (GameObject go in prefabs) {
            if (go.name == name) {
                return go;
            }
        }
        return null;
    }
}
