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
    /// <summary>Length of the tools' and the GO button's tweens.</summary>
    const float Tweens = 0.25f;

    public static void Build() {
        Make.MainCamera(0, 0);
        Transfer transfer = Make.Add<Transfer>(Make.Go("Transfer"));

        GameObject car = Make.Go("Tractor");
        CarController controller = Make.Add<CarController>(car);
        controller.CarBody = Make.Add<Rigidbody2D>(car);
        GameObject front = Make.Go("WheelFront", car.transform, 1, -0.6f);
        GameObject back = Make.Go("WheelBack", car.transform, -1, -0.6f);
        Make.Add<CloserLidiWheel>(back).AnotherWhell = front.transform;
        ToolsShow show = Make.Add<ToolsShow>(car);
        string[] all = Plough.Concat(Sowing).Concat(Harvest).ToArray();
        show.Tools = new GameObject[all.Length];
        for (int i = 0; i < all.Length; i++) {
            show.Tools[i] = Make.Sprite(all[i], car.transform, -2.5f, 0);
            show.Tools[i].SetActive(false);
        }
        show.FireShows = Make.Fires(car.transform);

        GameObject link = Make.Sprite("LinkSign", null, -2.5f, 0);
        link.tag = "LinkSign";
        Make.Trigger<BoxCollider2D>(link);

        string[] tools = Plough;
        if (App.MgrData.landState == LandState.Already) {
            tools = Sowing;
        } else if (App.MgrData.landState == LandState.harvest) {
            tools = Harvest;
        }
        GameObject tray = Make.Go("Tools", null, 0, -4);
        for (int i = 0; i < tools.Length; i++) {
            GameObject tool = Make.Sprite(tools[i], tray.transform, i * 3 - 6, 0);
            tool.transform.localScale = new Vector3(0.5f, 0.5f, 1);
            Make.Trigger<BoxCollider2D>(tool);
            Make.Add<DragObject>(tool);
            // The first tool of each stage is free, the others need the full game.
            Make.Add<MgrCarTools>(tool).IsFree = i == 0;
            Make.Tween<TweenScale>(tool, Tweens);
            Make.Tween<TweenPosition>(tool, Tweens);
            // LinkPos is local to the tray: the link marker's place.
            Make.Add<ToolsDragAndPress>(tool).LinkPos = link.transform.position - tray.transform.position;
        }

        GameObject go = Make.Sprite("GO", null, 6, 3);
        TweenScale scale = Make.Tween<TweenScale>(go, Tweens);
        scale.from = Vector3.one;
        scale.to = new Vector3(1.2f, 1.2f, 1);
        TweenPosition slide = Make.Tween<TweenPosition>(go, Tweens);
        slide.from = new Vector3(10, 3, 0);
        slide.to = new Vector3(6, 3, 0);
        Make.Add<GOClick>(go);
        // Shown once a tool is attached.
        go.SetActive(false);
        transfer.GoButton = go;
    }
}
