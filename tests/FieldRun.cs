// Test helper: opens a field at a stage, stored as the game stores it, and drives its tractor as a player would.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class FieldRun {
    /// <summary>
    /// Stores the row's stage (seed, ploughed land) in SelectScene's SceneData, puts the tool on the tractor
    /// and loads the field; returns what the game prints from the load on.
    /// </summary>
    public static List<string> Start(string stage, string tool, string seed = null, int row = 1, string land = null) {
        List<string> lines = Load("SelectScene");
        Set("LandState", stage, row);
        if (seed != null) {
            Set("SeedName", seed, row);
        }
        if (land != null) {
            Set("LandName", land, row);
        }
        App.MgrData.ToolName = tool;
        lines.Clear();
        GameHost.Execute("load Field" + row);
        return lines;
    }

    /// <summary>
    /// Starts the game and loads the scene; returns what the game prints from the load on.
    /// </summary>
    public static List<string> Load(string scene) {
        GameHost.Start();
        List<string> lines = new List<string>();
        Host.Print = lines.Add;
        GameHost.Execute("load " + scene);
        return lines;
    }

    /// <summary>
    /// SceneData's SceneN value of that kind (LandState, SeedName, LandName) as the current scene sees it.
    /// </summary>
    public static string Get(string kind, int row = 1) {
        return (string)typeof(SceneData).GetProperty("Scene" + row + kind).GetValue(Camera.main.GetComponent<SceneData>());
    }

    static void Set(string kind, string value, int row) {
        typeof(SceneData).GetProperty("Scene" + row + kind).SetValue(Camera.main.GetComponent<SceneData>(), value);
    }

    /// <summary>
    /// Holds the tractor pressed until it passes x, pressing again wherever it idles (after the lift bridge).
    /// </summary>
    public static void DriveTo(float x) {
        CarController car = CarController._instance;
        for (int i = 0; i < 400 && car.transform.position.x < x; i++) {
            if (car.carstate != CarState.DrafCar) {
                GameHost.Execute("press " + car.name);
            }
            GameHost.Execute("wait 0.1");
        }
    }

    /// <summary>
    /// Runs frames until done holds or the seconds have passed; whether it held.
    /// </summary>
    public static bool Until(Func<bool> done, float seconds) {
        for (float t = 0; t < seconds; t += Time.fixedDeltaTime) {
            if (done()) {
                return true;
            }
            Host.Frame();
        }
        return done();
    }
}
