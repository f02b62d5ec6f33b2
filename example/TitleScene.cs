// Console host: builds the scene "Title" out of plain GameObjects with the game's components.
using UnityEngine;
using Make = Build;

/// <summary>
/// The title: a tractor ploughing under the camera, the titles and the start button.
/// </summary>
public static class TitleScene {
    public static void Build() {
        GameObject car = Make.Go("TitleCar", null, 0, 1);
        car.tag = "Car";
        Make.Add<BoxCollider2D>(car);
        TitleCar titleCar = Make.Add<TitleCar>(car);
        titleCar.MaxSpeed = 8;
        titleCar.CarBody = Make.Add<Rigidbody2D>(car);
        // The wheels' torque pushes the car by 2000 each (a third above speed 5); the mass keeps a step's gain
        // small and the drag, the ground's friction, slows the car to the plough's cap.
        titleCar.CarBody.mass = 100;
        titleCar.CarBody.drag = 1;
        titleCar.Wheels = new Rigidbody2D[2];
        for (int i = 0; i < 2; i++) {
            GameObject wheel = Make.Go("Wheel" + (i + 1), car.transform, i == 0 ? -1 : 1, -0.6f);
            Make.Add<CircleCollider2D>(wheel).radius = 0.5f;
            titleCar.Wheels[i] = Make.Add<Rigidbody2D>(wheel);
        }

        GameObject soil = Host.Prefab("Title/Soil2");
        Make.Add<SpriteRenderer>(soil);
        Make.Add<SoilDestory>(soil);

        GameObject plough = Make.Go("Plough", car.transform, -2, -0.8f);
        Make.Trigger<BoxCollider2D>(plough);
        Make.Add<ParticleSystem>(plough);
        TitleSmoke smoke = Make.Add<TitleSmoke>(plough);
        TitleSoilSpwan spwan = Make.Add<TitleSoilSpwan>(plough);
        spwan.MaxSpeed = titleCar.MaxSpeed;
        spwan.Soil2 = soil;
        GameObject render = Make.Go("PloughSoil", plough.transform);
        spwan.AnRender = Make.Add<SpriteRenderer>(render);
        spwan.AnRender.enabled = false;
        spwan.LandPs = Make.Add<ParticleSystem>(Make.Go("LandPs", plough.transform));

        Marker("SpwanSoil", 6);
        Marker("StopSpwanSoil", 24);
        GameObject soilParent = Make.Go("SoilParent", null, 30, 1);
        Make.Trigger<BoxCollider2D>(soilParent);
        Make.Add<TitleSoilParent>(soilParent);

        GameObject cam = Make.MainCamera(0, 5);
        TitleCamera titleCamera = Make.Add<TitleCamera>(cam);
        titleCamera.Targets = car.transform;
        titleCamera.Chinese = Make.Go("Chinese", cam.transform, 0, 2);
        titleCamera.Chinese.SetActive(false);
        titleCamera.English = Make.Go("English", cam.transform, 0, 2);
        titleCamera.English.SetActive(false);

        Make.Add<TitleButtonClick>(Make.Sprite("StartButton", cam.transform, 0, -2));
    }

    /// <summary>
    /// A ground trigger tagged and named tag that the plough meets.
    /// </summary>
    static void Marker(string tag, float x) {
        GameObject marker = Make.Go(tag, null, x, 0);
        marker.tag = tag;
        Make.Trigger<BoxCollider2D>(marker);
    }
}
