// Console host: builds the scene "CarAssembly" out of plain GameObjects with the game's components.
using System.Linq;
using UnityEngine;
using Make = Build;

/// <summary>
/// The car assembly: the tray of the current stage's tools, the link marker behind the tractor,
/// the tractor that shows the attached tool and the GO button.
/// </summary>
public static class CarAssemblyScene {
    static readonly string[] Plough = { "犁工具1", "犁工具2", "犁工具3", "犁工具4", "犁工具5" };
    static readonly string[] Sowing = { "YellowGrowCar", "BlueGrowCar", "GreenGrowCar", "LightBlueGrowCar", "PurpleGrowCar" };
    static readonly string[] Harvest = { "YellowGetSeedCar" };

    public static void Build() {
        GameObject cam = Make.Go("Main Camera");
        cam.transform.position = new Vector3(0, 0, -10);
        cam.tag = "MainCamera";
        Make.Add<Camera>(cam);
        Transfer transfer = Make.Add<Transfer>(Make.Go("Transfer"));

        GameObject car = Make.Go("Tractor", null, 0, 0);
        CarController controller = Make.Add<CarController>(car);
        controller.CarBody = Make.Add<Rigidbody2D>(car);
        GameObject front = Make.Go("WheelFront", car.transform, 1, -0.6f);
        GameObject back = Make.Go("WheelBack", car.transform, -1, -0.6f);
        Make.Add<CloserLidiWheel>(back).AnotherWhell = front.transform;
        ToolsShow show = Make.Add<ToolsShow>(car);
        string[] all = Plough.Concat(Sowing).Concat(Harvest).ToArray();
        show.Tools = new GameObject[all.Length];
        for (int i = 0; i < all.Length; i++) {
            show.Tools[i] = Make.Go(all[i], car.transform, -2.5f, 0);
            Make.Add<SpriteRenderer>(show.Tools[i]);
            show.Tools[i].SetActive(false);
        }
        show.FireShows = new GameObject[2];
        for (int i = 0; i < 2; i++) {
            show.FireShows[i] = Make.Go("Fire" + (i + 1), car.transform, -2, i * 0.5f - 0.5f);
            Make.Add<ParticleSystem>(show.FireShows[i]);
            Make.Add<FirePs>(show.FireShows[i]);
            show.FireShows[i].SetActive(false);
        }

        GameObject link = Make.Go("LinkSign", null, -2.5f, 0);
        link.tag = "LinkSign";
        Make.Add<SpriteRenderer>(link);
        Make.Add<BoxCollider2D>(link).isTrigger = true;

        string[] tools = Plough;
        if (App.MgrData.landState == LandState.Already) {
            tools = Sowing;
        } else if (App.MgrData.landState == LandState.harvest) {
            tools = Harvest;
        }
        GameObject tray = Make.Go("Tools", null, 0, -4);
        for (int i = 0; i < tools.Length; i++) {
            GameObject tool = Make.Go(tools[i], tray.transform, i * 3 - 6, 0);
            tool.transform.localScale = new Vector3(0.5f, 0.5f, 1);
            Make.Add<SpriteRenderer>(tool);
            Make.Add<BoxCollider2D>(tool).isTrigger = true;
            Make.Add<DragObject>(tool);
            // The first tool of each stage is free, the others need the full game.
            Make.Add<MgrCarTools>(tool).IsFree = i == 0;
            Tween(Make.Add<TweenScale>(tool));
            Tween(Make.Add<TweenPosition>(tool));
            // LinkPos is local to the tray: the link marker's place.
            Make.Add<ToolsDragAndPress>(tool).LinkPos = link.transform.position - tray.transform.position;
        }

        GameObject go = Make.Go("GO", null, 6, 3);
        Make.Add<SpriteRenderer>(go);
        TweenScale scale = Make.Add<TweenScale>(go);
        scale.from = Vector3.one;
        scale.to = new Vector3(1.2f, 1.2f, 1);
        scale.style = UITweener.Style.Once;
        Tween(scale);
        TweenPosition slide = Make.Add<TweenPosition>(go);
        slide.from = new Vector3(10, 3, 0);
        slide.to = new Vector3(6, 3, 0);
        Tween(slide);
        Make.Add<GOClick>(go);
        // Shown once a tool is attached.
        go.SetActive(false);
        transfer.GoButton = go;
    }

    /// <summary>
    /// A tween of 0.25 s that waits to be played.
    /// </summary>
    static void Tween(UITweener tween) {
        tween.duration = 0.25f;
        tween.enabled = false;
    }
}
