// Console host: builds the scenes the game loads and hands typed input to the objects as NGUI does.
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Starts the game and runs the typed commands: wait S, click/press/release NAME, drag NAME DX DY,
/// load SCENE, where NAME, stage N STAGE [SEED], quit.
/// </summary>
public static class GameHost {
    /// <summary>
    /// Resets the engine, registers the prefabs and the scene builders, loads Title and runs one frame.
    /// </summary>
    public static void Start() {
        Host.Reset();
        Prefabs.Register();
        Host.BuildScene = name => {
            switch (name) {
                case "Title":
                    TitleScene.Build();
                    break;
                case "SelectScene":
                    SelectSceneScene.Build();
                    break;
                case "CarAssembly":
                    CarAssemblyScene.Build();
                    break;
                case "Field1":
                case "Field2":
                case "Field3":
                case "Field4":
                    FieldScene.Build(name[5] - '0');
                    break;
            }
        };
        Application.LoadLevel("Title");
        Host.Frame();
    }

    /// <summary>
    /// Runs one typed command; false for quit.
    /// </summary>
    public static bool Execute(string line) {
        string[] words = line.Split(new[] { ' ', '\t' }, System.StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) {
            return true;
        }
        // Names may hold spaces ("Main Camera"): the name is the rest of the line, or for drag all
        // words but the last two.
        int count = words[0] == "drag" ? words.Length - 3 : words.Length - 1;
        string name = count > 0 ? string.Join(" ", words, 1, count) : null;
        float a = 0, b = 0;
        switch (words[0]) {
            case "quit":
                return false;
            case "wait":
                if (words.Length == 2 && Number(words[1], out a)) {
                    Host.Run(a);
                    return true;
                }
                break;
            case "load":
                if (name != null) {
                    Application.LoadLevel(name);
                    Host.Frame();
                    return true;
                }
                break;
            case "where":
                if (name != null) {
                    Where(name);
                    return true;
                }
                break;
            case "stage":
                if ((words.Length == 3 || words.Length == 4) && words[1].Length == 1 && words[1][0] >= '1' && words[1][0] <= '4') {
                    Stage(words[1], words[2], words.Length == 4 ? words[3] : null);
                    return true;
                }
                break;
            case "click":
            case "press":
            case "release":
                if (name != null) {
                    Send(words[0], name, null);
                    return true;
                }
                break;
            case "drag":
                if (name != null && Number(words[words.Length - 2], out a) && Number(words[words.Length - 1], out b)) {
                    Send(words[0], name, new Vector2(a, b));
                    return true;
                }
                break;
        }
        Host.Print("unknown command: " + line.Trim() + " (wait S, click/press/release NAME, drag NAME DX DY, load SCENE, where NAME, stage N STAGE [SEED], quit)");
        return true;
    }

    static bool Number(string word, out float value) {
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    /// <summary>
    /// Stores field row's stage, and the seed if given, as the scene's SceneData holds them (a scene
    /// without one gets one for this) and prints them back: the plane's flight that leads a field to
    /// harvest is not in this code.
    /// </summary>
    static void Stage(string row, string stage, string seed) {
        SceneData data = Object.FindObjectOfType<SceneData>();
        if (data == null) {
            data = Build.Add<SceneData>(Build.Go("SceneData"));
        }
        PropertyInfo state = typeof(SceneData).GetProperty("Scene" + row + "LandState");
        PropertyInfo seedName = typeof(SceneData).GetProperty("Scene" + row + "SeedName");
        state.SetValue(data, stage);
        if (seed != null) {
            seedName.SetValue(data, seed);
        }
        Host.Print("Field" + row + ": " + state.GetValue(data) + ", seed " + seedName.GetValue(data));
    }

    /// <summary>
    /// Sends the input to the active object named name, as a tap would, then runs one frame.
    /// </summary>
    static void Send(string command, string name, object delta) {
        GameObject go = GameObject.Find(name);
        if (go == null) {
            Host.Print("no active object " + name);
            return;
        }
        if (command == "click") {
            go.SendMessage("OnClick");
        } else if (command == "drag") {
            go.SendMessage("OnDrag", delta);
        } else {
            go.SendMessage("OnPress", command == "press");
        }
        Host.Frame();
    }

    /// <summary>
    /// Prints the position, the active state and the child count of the object; an inactive object
    /// is found by its path A/B under an active parent.
    /// </summary>
    static void Where(string name) {
        GameObject go = GameObject.Find(name);
        int slash = name.LastIndexOf('/');
        if (go == null && slash > 0) {
            GameObject parent = GameObject.Find(name.Substring(0, slash));
            Transform child = parent == null ? null : parent.transform.FindChild(name.Substring(slash + 1));
            go = child == null ? null : child.gameObject;
        }
        if (go == null) {
            Host.Print("no active object " + name);
            return;
        }
        Vector3 p = go.transform.position;
        Host.Print(string.Format(CultureInfo.InvariantCulture, "{0} at ({1:0.##}, {2:0.##}, {3:0.##}), {4}, {5} children",
            name, p.x, p.y, p.z, go.activeSelf ? "active" : "inactive", go.transform.childCount));
    }
}
