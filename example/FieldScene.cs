// Console host: builds the field scenes "Field1".."Field4" out of plain GameObjects with the game's components.
using System.Collections.Generic;
using UnityEngine;
using Make = Build;

/// <summary>
/// One field row. Along x at ground height 0: the left border at -3.5, the start at 0, the soil from
/// SpwanSoil at 5 over SoilGround to StopSpwanSoil at 22, a water splash at 23.5, the sky bridge at 26,
/// the lift bridge at 29 (it carries the tractor 4 right and 1 up), the finish line at 40 (35 at harvest)
/// and a LandTranslate at 37. The farm with the animals and the hose stands above the road at x 9 to 16.
/// </summary>
public static class FieldScene {
    public static void Build(int row) {
        GameObject cam = Make.MainCamera(2, 2);
        SceneData data = Make.Add<SceneData>(cam);
        data.Soils = Load(Prefabs.SoilNames);
        data.UnderTools = Load(Prefabs.UnderToolNames);
        data.SecondToolGms = Load(Prefabs.PickupNames);
        data.GrowSeeds = Load(Prefabs.SeedNames);
        data.ScareCrow = Load(Prefabs.ScareCrowName);
        // The plane intro starts over the field and ends beside the plane.
        TweenPosition intro = Make.Tween<TweenPosition>(cam, 1);
        intro.from = new Vector3(14, 5, -10);
        intro.to = new Vector3(2, 2, -10);
        TweenAlpha ta = Cover("Fade", cam, 1);
        Make.Trigger<BoxCollider2D>(Make.Sprite("Home", cam.transform, -7.5f, 4.2f));
        Cover("SpriteShade", cam, 0.4f);

        Make.Add<mgrExp>(Make.Go("mgrExp")).IsFree = row == 1;
        GameObject start = Make.Go("StartPoint");
        Make.Go("SoilParent");

        CamereaTest camera = Make.Add<CamereaTest>(cam);
        camera.LineNUmber = row;
        camera.StartTs = start.transform;
        camera.leftPos = -2;
        camera.TA = ta;
        camera.SunGm = Make.Sprite("Sun", cam.transform, -5, 3);
        camera.WindGm = Make.Sprite("Wind", cam.transform, 0, 3);
        camera.RainGm = Make.Sprite("Rain", cam.transform, 5, 3);
        camera.Rian = Make.Go("RainDrops", cam.transform, 0, 2);
        Make.Add<ParticleSystem>(camera.Rian);
        camera.Rian.SetActive(false);
        camera.SunCloud = Clouds("SunCloud");
        camera.WindCloud = Clouds("WindCloud");
        camera.RainCloud = Clouds("RainCloud");

        GameObject border = Make.Go("LeftBorder", null, -3.5f, 0);
        LeftBorder left = Make.Add<LeftBorder>(border);
        left.LeftBorderPos = -3.5f;
        left.LeftBox = Make.Go("LeftBox", border.transform);
        Make.Add<BoxCollider2D>(left.LeftBox).size = new Vector2(1, 20);

        GameObject spwan = Marker("SpwanSoil", "SpwanSoil", null, 5, 20);
        GameObject soil = Marker("SoilGround", "SoilGround", null, 13, 20);
        soil.GetComponent<BoxCollider2D>().size = new Vector2(16, 20);
        SoilLand land = Make.Add<SoilLand>(soil);
        land.LeftTriggerTs = Make.Go("LeftTrigger", soil.transform, -8, 0).transform;
        land.RightTriggerTs = Make.Go("RightTrigger", soil.transform, 8, 0).transform;
        land.AddScareScrowY = 1;
        land.SaveRandomIndex = new List<int>();
        land.ToolTs = new List<Transform>();
        for (int i = 0; i < 4; i++) {
            land.ToolTs.Add(Make.Go("ToolSlot" + (i + 1), soil.transform, i * 3 - 5, -0.5f).transform);
        }
        GameObject stop = Marker("StopSpwanSoil", "StopSpwanSoil", null, 22, 20);
        GameObject groundFill = Make.Sprite("GroundFill", null, 13, -0.5f);
        groundFill.SetActive(false);
        // The old plants the harvester drives over; shown only at harvest.
        GameObject oldSeeds = Make.Go("OldSeeds");
        for (int i = 0; i < 5; i++) {
            Marker("OldSeed" + (i + 1), "OldSeed", oldSeeds.transform, 7 + i * 3, 4);
        }
        oldSeeds.SetActive(false);

        GameObject finish = Marker("FinishLine", null, null, 40, 20);
        SoilParentPosRecord record = Make.Add<SoilParentPosRecord>(finish);
        record.SceneNumber = row.ToString();
        record.recoremodel = SoilParentPosRecord.RecoreMode.PlayerPrefabs;
        GameObject[] victories = Load(Prefabs.VictoryNames);
        record.LiDiVictory = victories[0];
        record.Cultivate = victories[1];
        record.GetVictory = victories[2];
        GameObject[] lands = Load(Prefabs.LandNames);
        record.RedLand = lands[0];
        record.PurpleSoilLand = lands[1];
        record.BlueLand = lands[2];
        record.GreenLand = lands[3];
        record.OrangeLand = lands[4];
        record.PasteicLand = Load(Prefabs.PesticideLandNames);
        record.HarvestLand = Load(Prefabs.HarvestLandNames);
        record.Starts = Load(Prefabs.StarsName);
        record.GroundFill = groundFill;
        record.harvestLand = new GameObject[] { oldSeeds };

        // Sowing: the seed parents of each soil run, the seed buttons and the sprouts that take the seed's colour.
        GameObject seedShow = Make.Go("LandSeedShow", Make.Go("ToolGm").transform);
        for (int i = 1; i <= 3; i++) {
            Make.Go("Land" + i + "SeedShow", seedShow.transform);
        }
        GameObject buttons = Make.Go("SeedButtons", null, 0, -4);
        Pop(buttons);
        for (int i = 0; i < Prefabs.SeedNames.Length; i++) {
            GameObject button = Make.Sprite(Prefabs.SeedNames[i], buttons.transform, i * 1.5f - 5, 0);
            Pop(button);
            SelectSeed select = Make.Add<SelectSeed>(button);
            select.SceneID = row.ToString();
            select.ts = buttons.GetComponent<TweenScale>();
            select.tp = buttons.GetComponent<TweenPosition>();
        }
        GameObject sprouts = Make.Go("SeedTextures");
        for (int i = 0; i < 3; i++) {
            GameObject sprout = Make.Sprite("SeedTexture" + (i + 1), sprouts.transform, 9 + i * 4, 0.6f);
            sprout.tag = "SeedTexture";
            Make.Add<ParticleSystem>(Make.Go("Sprout", sprout.transform)).playOnAwake = false;
        }

        // The way from the soil to the finish: water, the sky bridge, the lift bridge, the land translate.
        GameObject water = Make.Go("WaterSplash", null, 23.5f, -0.5f);
        Make.Trigger<BoxCollider2D>(water).size = new Vector2(1, 2);
        Make.Add<ParticleSystem>(Make.Go("Splash", water.transform)).playOnAwake = false;
        Make.Add<WaterSplash>(water).IsWaterFall = false;

        GameObject sky = Make.Go("SkyBridge", null, 26, 0);
        Make.Trigger<BoxCollider2D>(sky).size = new Vector2(0.5f, 20);
        SkyBridge skyBridge = Make.Add<SkyBridge>(sky);
        skyBridge.BridgeRender = Make.Sprite("Bridge", sky.transform, 1.5f, -1).GetComponent<SpriteRenderer>();
        skyBridge.Rgs = new Rigidbody2D[3];
        for (int i = 0; i < 3; i++) {
            GameObject plank = Make.Sprite("Plank" + (i + 1), sky.transform, i + 1, -1.2f);
            Make.Add<BoxCollider2D>(plank).size = new Vector2(1, 0.4f);
            skyBridge.Rgs[i] = Make.Add<Rigidbody2D>(plank);
            skyBridge.Rgs[i].isKinematic = true;
        }

        GameObject lift = Make.Go("UpBridge", null, 29, 0);
        UpBridge upBridge = Make.Add<UpBridge>(lift);
        GameObject rise = Make.Go("Lift", lift.transform);
        upBridge.VerTp = Make.Tween<TweenPosition>(rise, 0.5f);
        upBridge.VerTp.to = new Vector3(0, 1, 0);
        GameObject platform = Make.Sprite("Platform", rise.transform, 0, -0.8f);
        upBridge.PT = platform.transform;
        upBridge.HorTp = Make.Tween<TweenPosition>(platform, 1);
        upBridge.HorTp.from = platform.transform.localPosition;
        upBridge.HorTp.to = platform.transform.localPosition + new Vector3(4, 0, 0);
        // Driving right the tractor meets Right, which carries it over; Left, where it came on, then
        // carries it back if it returns.
        upBridge.Right = Marker("Right", null, lift.transform, 0.25f, 20);
        upBridge.Left = Marker("Left", null, lift.transform, 0.25f, 20);
        upBridge.Left.SetActive(false);

        GameObject translate = Marker("LandTranslate", null, null, 37, 20);
        LandTranslate landTranslate = Make.Add<LandTranslate>(translate);
        landTranslate.TransLateTs = Make.Sprite("NextLand", null, 45, -0.5f).transform;
        landTranslate.SoilTrigger = new GameObject[] { spwan, stop };

        Prefabs.Star(null, 18, 4);

        Farm();
    }

    /// <summary>
    /// The farm above the road: a cow, a deer and a sheep walking by their grass, the shed they go
    /// into when clicked, and the water hose.
    /// </summary>
    static void Farm() {
        GameObject farm = Make.Go("Farm", null, 13, 3.5f);
        Transform room = Make.Go("Shed", farm.transform, -5, 0).transform;
        SpriteRenderer[] grass = {
            Make.Sprite("Grass1", farm.transform, -1.5f, 0).GetComponent<SpriteRenderer>(),
            Make.Sprite("Grass2", farm.transform, 1.5f, 0).GetComponent<SpriteRenderer>()
        };
        Sprite half = Resources.Load<Sprite>("Field/HalfGrass");
        Sprite full = Resources.Load<Sprite>("Field/FullGrass");

        CowAnimation cow = Animal<CowAnimation>("Cow", farm, 0, 0);
        cow.Room = room;
        cow.RoomFinally = Make.Go("CowStall", room, -1.5f, 0).transform;
        cow.GlassRenders = grass;
        cow.HalfGalss = half;
        cow.FullGlass = full;

        DeerSmartAnimation deer = Animal<DeerSmartAnimation>("Deer", farm, 3, -0.5f);
        deer.MaxLeftBorder = -8;
        deer.MaxRightBorder = 8;
        deer.GlassRenders = grass;
        deer.HalfGalss = half;
        deer.FullGlass = full;

        SheepSmartAnimation sheep = Animal<SheepSmartAnimation>("Sheep", farm, -2, 0.3f);
        sheep.Room = room;
        sheep.RoomFinally = new Transform[] {
            Make.Go("SheepStall1", room, -1.5f, 0.5f).transform,
            Make.Go("SheepStall2", room, -1.5f, -0.5f).transform
        };
        sheep.GlassRenders = grass;
        sheep.HalfGalss = half;
        sheep.FullGlass = full;

        WhichCowShow show = Make.Add<WhichCowShow>(farm);
        show.Cow1Sp = new SpriteRenderer[] { cow.GetComponent<SpriteRenderer>(), deer.GetComponent<SpriteRenderer>(), sheep.GetComponent<SpriteRenderer>() };
        show.CowRenderNumber = new int[] { 10, 11, 12 };

        GameObject hose = Make.Go("Hose", farm.transform, 2, 1);
        Hose pipe = Make.Add<Hose>(hose);
        pipe.A = Make.Go("HoseA", hose.transform).transform;
        pipe.B = Make.Go("HoseB", hose.transform, 2, 0).transform;
        Make.Add<Rigidbody2D>(pipe.A.gameObject).isKinematic = true;
        Make.Add<Rigidbody2D>(pipe.B.gameObject).isKinematic = true;
        pipe.HPoint = Resources.Load("Field/HosePoint") as GameObject;
        if (pipe.HPoint == null) {
            pipe.HPoint = Host.Prefab("Field/HosePoint");
            Make.Add<SpriteRenderer>(pipe.HPoint);
            Make.Add<Rigidbody2D>(pipe.HPoint);
            Make.Add<HingeJoint2D>(pipe.HPoint);
        }
    }

    /// <summary>
    /// An animal walking 3 either side of its place, with the tap zoom and the Animator its script drives.
    /// </summary>
    static T Animal<T>(string name, GameObject farm, float x, float y) where T : AnimalAnimationParent {
        GameObject go = Make.Sprite(name, farm.transform, x, y);
        Make.Add<Animator>(go);
        Make.Tween<TweenScale>(go, 0.2f);
        T animal = Make.Add<T>(go);
        animal.LeftLimit = x - 3;
        animal.RightLimit = x + 3;
        return animal;
    }

    /// <summary>
    /// The drifting clouds of one weather, a prefab CamereaTest creates; made once per start.
    /// </summary>
    static GameObject Clouds(string name) {
        GameObject clouds = Resources.Load("Field/" + name) as GameObject;
        if (clouds != null) {
            return clouds;
        }
        clouds = Host.Prefab("Field/" + name);
        clouds.transform.position = new Vector3(15, 6, 0);
        Cloud drift = Make.Add<Cloud>(clouds);
        drift.LeftBorder = -25;
        drift.RightBorder = 25;
        drift.Clouds = new Transform[3];
        for (int i = 0; i < 3; i++) {
            drift.Clouds[i] = Make.Sprite("Cloud" + (i + 1), clouds.transform, i * 15 - 15, 0).transform;
        }
        return clouds;
    }

    /// <summary>
    /// A clear black cover over the view, with the tween that darkens it to alpha to.
    /// </summary>
    static TweenAlpha Cover(string name, GameObject cam, float to) {
        GameObject cover = Make.Sprite(name, cam.transform);
        cover.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
        TweenAlpha ta = Make.Tween<TweenAlpha>(cover, 0.5f);
        ta.from = 0;
        ta.to = to;
        return ta;
    }

    /// <summary>
    /// The tweens of a seed button or of their panel: grown from nothing where it stands.
    /// </summary>
    static void Pop(GameObject go) {
        TweenScale scale = Make.Tween<TweenScale>(go, 0.3f);
        scale.from = Vector3.zero;
        scale.to = Vector3.one;
        TweenPosition slide = Make.Tween<TweenPosition>(go, 0.3f);
        slide.from = slide.to = go.transform.localPosition;
    }

    /// <summary>
    /// A thin trigger at local x, tall enough that a vehicle at any height meets it.
    /// </summary>
    static GameObject Marker(string name, string tag, Transform parent, float x, float height) {
        GameObject marker = Make.Go(name, parent, x, 0);
        if (tag != null) {
            marker.tag = tag;
        }
        Make.Trigger<BoxCollider2D>(marker).size = new Vector2(0.5f, height);
        return marker;
    }

    static GameObject Load(string path) {
        return Resources.Load(path) as GameObject;
    }

    static GameObject[] Load(string[] paths) {
        GameObject[] prefabs = new GameObject[paths.Length];
        for (int i = 0; i < paths.Length; i++) {
            prefabs[i] = Load(paths[i]);
        }
        return prefabs;
    }
}
