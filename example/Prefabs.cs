// Console host: the prefabs the game creates by name (MgrPrefab, SceneData's lists, SoilParentPosRecord's fields),
// built as assets out of plain GameObjects with the game's components; art blank.
using System.Reflection;
using UnityEngine;

/// <summary>
/// Registers every prefab the game creates by name. The field scene fills SceneData and SoilParentPosRecord from the
/// name lists here (each entry is the Resources path of the prefab).
/// </summary>
public static class Prefabs {
    public static readonly string[] SeedNames = { "Corn", "Wheat", "Soybean", "Carrot", "Chili", "Cotton", "Saccharum", "Sunflower" };
    /// <summary>Soil pieces the ploughs lay (SceneData.GetSoil).</summary>
    public static readonly string[] SoilNames = { "RedSoil", "PurpleSoil", "BlueSoil", "BlueSoilEnd",
        "GreenSoil0", "GreenSoil1", "GreenSoil2", "OrangeSoil0", "OrangeSoil1", "OrangeSoil2", "OrangeSoil3" };
    /// <summary>Ploughed lands, in the order of SoilParentPosRecord's RedLand, PurpleSoilLand, BlueLand, GreenLand, OrangeLand.</summary>
    public static readonly string[] LandNames = { "RedSoilLand", "PurpleSoilLand", "BlueSoilLand", "GreenSoilLand", "OrangeSoilLand" };
    /// <summary>Buried tools (SceneData.GetUnderTool).</summary>
    public static readonly string[] UnderToolNames = { "Coin", "Key", "Ring", "Screw", "Screwdriver", "Trowel", "Wood" };
    /// <summary>Crop pickups of the harvester (SceneData.GetSecondToolGm).</summary>
    public static readonly string[] PickupNames = Prefix("Get");
    /// <summary>SoilParentPosRecord.PasteicLand: each prefab is named after its seed.</summary>
    public static readonly string[] PesticideLandNames = Prefix("PesticideLand/");
    /// <summary>SoilParentPosRecord.HarvestLand: each prefab's name contains its seed.</summary>
    public static readonly string[] HarvestLandNames = Prefix("HarvestLand/Old");
    /// <summary>SoilParentPosRecord's LiDiVictory, Cultivate and GetVictory, in that order.</summary>
    public static readonly string[] VictoryNames = { "LidiVictory", "CultivateVictory", "GetVictory" };
    /// <summary>SoilParentPosRecord.Starts and SceneData.ScareCrow.</summary>
    public const string StarsName = "Stars", ScareCrowName = "ScareCrow";

    static string[] Prefix(string before) {
        string[] names = new string[SeedNames.Length];
        for (int i = 0; i < names.Length; i++) {
            names[i] = before + SeedNames[i];
        }
        return names;
    }

    /// <summary>Registers them all; GameHost.Start calls it after Host.Reset.</summary>
    public static void Register() {
        Car("RedCar");
        Car("YellowCar");
        Car("BlueCar");
        Plane();
        foreach (string name in SoilNames) {
            Build.Add<SoilDestory>(Sprite(name));
        }
        foreach (string[] lands in new[] { LandNames, PesticideLandNames, HarvestLandNames }) {
            foreach (string name in lands) {
                Sprite(name);
            }
        }
        foreach (string name in VictoryNames) {
            Build.Add<Animator>(Sprite(name));
        }
        foreach (string name in UnderToolNames) {
            GameObject tool = Sprite(name);
            tool.GetComponent<SpriteRenderer>().enabled = false;
            Build.Trigger<BoxCollider2D>(tool);
            TweenScale ts = Build.Tween<TweenScale>(tool);
            ts.from = Vector3.one;
            ts.to = new Vector3(1.2f, 1.2f, 1);
            ts.style = UITweener.Style.PingPong;
            Build.Add<UnderLandTool>(tool);
        }
        foreach (string name in SeedNames) {
            GameObject seed = Sprite(name);
            Build.Add<Rigidbody2D>(seed);
            Build.Add<Seed>(seed);
        }
        foreach (string name in PickupNames) {
            GameObject pickup = Sprite(name);
            ParticleSystem ps = Build.Add<ParticleSystem>(Build.Go("Ps", pickup.transform));
            TweenPosition tp = Build.Tween<TweenPosition>(pickup, 0.7f);
            tp.to = new Vector3(0, 1.5f, 0);
            GetCorn corn = Build.Add<GetCorn>(pickup);
            corn.CornPs = ps;
            tp.onFinished.Add(new EventDelegate(corn, "CornDrop"));
        }
        GameObject crow = Sprite(ScareCrowName);
        Build.Add<Scarecrow>(crow).TargetTs = Build.Go("Target", crow.transform, 3, 5).transform;
        GameObject stars = Host.Prefab(StarsName);
        for (int i = 0; i < 3; i++) {
            Star(stars.transform, 5 * i, 3);
        }
    }

    /// <summary>A star the vehicle collects; the field scene puts one over the road.</summary>
    public static void Star(Transform parent, float x, float y) {
        GameObject star = Build.Sprite("Star", parent, x, y);
        Build.Add<Animator>(star);
        Build.Trigger<CircleCollider2D>(star);
        Build.Add<Star>(star);
    }

    /// <summary>
    /// A tractor: chassis body, driver, wheels, CameraTarget, ToolsBag, fire effects and every attachment, all hidden
    /// until CarController shows the one named MgrData.ToolName.
    /// </summary>
    static void Car(string name) {
        GameObject car = Host.Prefab(name);
        car.tag = "Car";
        Build.Add<SpriteRenderer>(car);
        Rigidbody2D body = Build.Add<Rigidbody2D>(car);
        // Stands for the ground's friction, so a released tractor slows down.
        body.drag = 1;
        Build.Add<BoxCollider2D>(car);
        Build.Go("CameraTarget", car.transform, 2, 1);
        Build.Go("ToolsBag", car.transform, 0.5f, 0.8f);
        Build.Go("FrontWheel", car.transform, 0.8f, -0.5f);
        Transform backWheel = Build.Go("BackWheel", car.transform, -0.8f, -0.5f).transform;
        Driver(car);


        GameObject[] tools = {
            Plough<SoilSpwan>("犁工具1", car, backWheel),
            Plough<SoilSpwan>("犁工具2", car, backWheel),
            Plough<BlueSoliSpwan>("犁工具3", car, backWheel),
            Plough<GreenSoilSpwan>("犁工具4", car, backWheel),
            Plough<OrangeSoliSpwan>("犁工具5", car, backWheel),
            Sower("YellowGrowCar", car), Sower("BlueGrowCar", car), Sower("GreenGrowCar", car),
            Sower("LightBlueGrowCar", car), Sower("PurpleGrowCar", car),
            Harvester(car)
        };
        ToolsShow show = Build.Add<ToolsShow>(car);
        show.Tools = tools;
        show.FireShows = Build.Fires(car.transform);
        Build.Add<CarController>(car).CarBody = body;
        CarLayer(car.transform);
    }

    /// <summary>Puts the tractor and all its parts on the Car layer the bridges and the left border test.</summary>
    static void CarLayer(Transform t) {
        t.gameObject.layer = (int)LayerEnum.Car;
        for (int i = 0; i < t.childCount; i++) {
            CarLayer(t.GetChild(i));
        }
    }

    /// <summary>An attachment behind the tractor: hidden, with a blank sprite and a trigger.</summary>
    static GameObject Tool(string name, GameObject car, string tag) {
        GameObject tool = Build.Go(name, car.transform, -2, -0.3f);
        if (tag != null) {
            tool.tag = tag;
        }
        Build.Add<SpriteRenderer>(tool).enabled = false;
        Build.Trigger<BoxCollider2D>(tool);
        tool.SetActive(false);
        return tool;
    }

    /// <summary>
    /// A plough: its dust, the hook tween, a wheel turning with the tractor's and the soil piece names of its colour
    /// (1 red, 2 purple, 3 blue, 4 green, 5 orange; purple reuses the plain spawner).
    /// </summary>
    static GameObject Plough<T>(string name, GameObject car, Transform backWheel) where T : SoilSpwan {
        GameObject tool = Tool(name, car, "LidiTool");
        Build.Add<ParticleSystem>(Build.Go("Dust", tool.transform));
        TweenRotation gou = Build.Tween<TweenRotation>(Build.Go("Gou", tool.transform), 0.3f);
        gou.to = new Vector3(0, 0, -15);
        Build.Add<CloserLidiWheel>(Build.Go("LidiWheel", tool.transform, 0, -0.3f)).AnotherWhell = backWheel;
        Animator am = Build.Add<Animator>(tool);
        T spawner = Build.Add<T>(tool);
        spawner.GouTs = new TweenRotation[] { gou };
        spawner.AnRender = tool.GetComponent<SpriteRenderer>();
        string colour = new[] { "Red", "Purple", "Blue", "Green", "Orange" }[name[3] - '1'];
        BlueSoliSpwan blue = spawner as BlueSoliSpwan;
        if (blue != null || spawner is GreenSoilSpwan) {
            // The first soil piece is laid by an event at the end of the "Lidi" clip.
            AnimationClip lidi = new AnimationClip { name = "Lidi" };
            lidi.events = new[] { new AnimationEvent { functionName = blue != null ? "AnimationSpwan" : "AnimationStarSpwan", time = 0.3f } };
            am.runtimeAnimatorController = new RuntimeAnimatorController { animationClips = new[] { lidi } };
        }
        if (blue != null) {
            blue.Normal = "BlueSoil";
            blue.End = "BlueSoilEnd";
            blue._Am = am;
        }
        OrangeSoliSpwan drawer = spawner as OrangeSoliSpwan;
        if (drawer == null) {
            SetPrivate(typeof(SoilSpwan), spawner, "Name2", colour + "Soil");
        } else {
            int count = drawer is GreenSoilSpwan ? 3 : 4;
            drawer.SoilNames = new string[count];
            for (int i = 0; i < count; i++) {
                drawer.SoilNames[i] = colour + "Soil" + i;
            }
            drawer._AM = am;
            SetPrivate(typeof(OrangeSoliSpwan), drawer, "First", 1);
        }
        return tool;
    }

    /// <summary>A sowing tool tagged Grow, named after its colour, with the seed outlets and tweens its script reads.</summary>
    static GameObject Sower(string name, GameObject car) {
        GameObject tool = Tool(name, car, "Grow");
        Transform out1 = Build.Go("OutSeed1", tool.transform, -0.3f, -0.5f).transform;
        Transform out2 = Build.Go("OutSeed2", tool.transform, 0.3f, -0.5f).transform;
        switch (name) {
            case "YellowGrowCar": {
                    // Seeds drop once the sower is lowered to -2.3 or below.
                    YellowGrowSeedCar yellow = Build.Add<YellowGrowSeedCar>(tool);
                    yellow.Tps = new TweenPosition[] { Lower(tool, -2.5f) };
                    yellow.OutSeed1 = out1;
                    yellow.OutSeed2 = out2;
                }
                break;
            case "LightBlueGrowCar": {
                    // Seeds drop once the sower is lowered to -1.95 or below.
                    LightBlueCarGrowSeed light = Build.Add<LightBlueCarGrowSeed>(tool);
                    light.Tp = Lower(tool, -2);
                    light.OutPOss = new Transform[] { out1, out2 };
                }
                break;
            case "GreenGrowCar": {
                    // Seeds drop while the arm is turned past 6 degrees.
                    GreenCarGrowSeed green = Build.Add<GreenCarGrowSeed>(tool);
                    green.Tps = new TweenRotation[] { Turn(tool, 10) };
                    green.OutSeed1 = out1;
                    green.OutSeed2 = out2;
                }
                break;
            case "PurpleGrowCar": {
                    // Seeds drop while the arm is turned below 0 degrees.
                    PurpleCarGrowSeed purple = Build.Add<PurpleCarGrowSeed>(tool);
                    purple.Tps = new TweenRotation[] { Turn(tool, -10) };
                    purple.OutSeed1 = out1;
                    purple.OutSeed2 = out2;
                }
                break;
            default: {
                    // Seeds drop where an outlet passes within DisTance of a ground point below the tool.
                    BlueCarGrowSeed blue = Build.Add<BlueCarGrowSeed>(tool);
                    blue.OutPOss = new Transform[] { out1, out2 };
                    blue.GrowPos = new Transform[3];
                    for (int i = 0; i < 3; i++) {
                        blue.GrowPos[i] = Build.Go("GrowPos" + i, tool.transform, 0.4f * i - 0.4f, -1).transform;
                    }
                    blue.CilunSeedParent = Build.Go("CilunSeeds", tool.transform).transform;
                    for (int i = 0; i < 3; i++) {
                        TweenAlpha ta = Build.Tween<TweenAlpha>(Build.Sprite("CilunSeed" + i, blue.CilunSeedParent, 0.2f * i, 0.2f));
                        ta.from = 1;
                        ta.to = 0;
                    }
                }
                break;
        }
        return tool;
    }

    static TweenPosition Lower(GameObject tool, float y) {
        TweenPosition tp = Build.Tween<TweenPosition>(Build.Go("Sower", tool.transform), 0.5f);
        tp.to = new Vector3(0, y, 0);
        return tp;
    }

    static TweenRotation Turn(GameObject tool, float z) {
        TweenRotation tr = Build.Tween<TweenRotation>(Build.Go("Arm", tool.transform), 0.5f);
        tr.to = new Vector3(0, 0, z);
        return tr;
    }

    /// <summary>The harvester; the crop pickups it pools fly up under its SeedBox.</summary>
    static GameObject Harvester(GameObject car) {
        GameObject tool = Tool("YellowGetSeedCar", car, null);
        Build.Add<YellowGetSeed>(tool).Ts = Build.Go("SeedBox", tool.transform, 0, 1).transform;
        return tool;
    }

    /// <summary>The crop-spraying plane; its flight is not in this code.</summary>
    static void Plane() {
        GameObject plane = Sprite("ExPlane");
        plane.tag = "Plane";
        Build.Go("CameraTarget", plane.transform, 2, 0);
        Build.Add<ExPlaneParent>(plane);
        Build.Add<ExPlane>(plane);
        Driver(plane);
    }

    /// <summary>The driver (or pilot) whose reactions the game plays.</summary>
    static void Driver(GameObject vehicle) {
        GameObject driver = Build.Sprite("Driver", vehicle.transform, 0, 1);
        Build.Add<Animator>(driver);
        Build.Add<DriverAnimation>(driver);
    }

    /// <summary>A prefab at path with a blank sprite.</summary>
    static GameObject Sprite(string path) {
        GameObject go = Host.Prefab(path);
        Build.Add<SpriteRenderer>(go);
        return go;
    }

    /// <summary>Sets an inspector-only private field, as the editor would.</summary>
    static void SetPrivate(System.Type type, object target, string field, object value) {
        type.GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
    }
}
