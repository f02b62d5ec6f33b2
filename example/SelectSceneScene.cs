// Console host: builds the scene "SelectScene" out of plain GameObjects with the game's components.
using UnityEngine;
using Make = Build;

/// <summary>
/// The field selection: four field buttons Field1..Field4 showing their stage and weather, and clouds.
/// </summary>
public static class SelectSceneScene {
    public static void Build() {
        Make.Add<SceneData>(Make.MainCamera(0, 0));

        for (int row = 1; row <= 4; row++) {
            GameObject field = Make.Sprite("Field" + row, null, row * 4 - 10, -1);
            SeleceLandState state = Make.Add<SeleceLandState>(field);
            state.LineNumber = row;
            state.Waste = Child("Waste", field);
            state.Already = Child("Already", field);
            state.Pesticide = Child("Pesticide", field);
            state.harvest = Child("harvest", field);
            state.PesticidePlant = Plants(state.Pesticide);
            state.harvestPlant = Plants(state.harvest);
            RandomWheater wheater = Make.Add<RandomWheater>(field);
            wheater.SunGm = Child("Sun", field);
            wheater.WindGm = Child("Wind", field);
            wheater.RainGm = Child("Rain", field);
            wheater.SceneLandState = state;
        }

        Cloud cloud = Make.Add<Cloud>(Make.Go("Clouds", null, 0, 4));
        cloud.LeftBorder = -12;
        cloud.RightBorder = 12;
        cloud.Clouds = new Transform[3];
        SelectCloud selectCloud = Make.Add<SelectCloud>(Make.Go("SelectClouds", null, 0, 3));
        selectCloud.LeftBorder = -12;
        selectCloud.RightBorder = 12;
        selectCloud.Clouds = new Transform[3];
        for (int i = 0; i < 3; i++) {
            cloud.Clouds[i] = Make.Sprite("Cloud" + (i + 1), cloud.transform, i * 8 - 8, 0).transform;
            GameObject fading = Make.Sprite("SelectCloud" + (i + 1), selectCloud.transform, i * 8 - 4, 0);
            selectCloud.Clouds[i] = fading.transform;
            TweenAlpha alpha = Make.Tween<TweenAlpha>(fading);
            alpha.from = 1;
            alpha.to = 0;
        }
    }

    /// <summary>
    /// An inactive child with a blank sprite, shown by the field's scripts.
    /// </summary>
    static GameObject Child(string name, GameObject parent) {
        GameObject go = Make.Sprite(name, parent.transform);
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// One hidden plant per seed under parent, named after the seed.
    /// </summary>
    static GameObject[] Plants(GameObject parent) {
        GameObject[] plants = new GameObject[Prefabs.SeedNames.Length];
        for (int i = 0; i < plants.Length; i++) {
            plants[i] = Child(Prefabs.SeedNames[i], parent);
        }
        return plants;
    }
}
