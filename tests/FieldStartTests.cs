/*
 * Loads fields and checks what a field sets up at load: the vehicle chosen from the stored stage,
 * the weather objects and music, the camera following the tractor, and the stop on a locked field
 * after three seconds. Weather is put into App.MgrData before the load and prints are captured
 * through Host.Print, so the assertions read the sound lines that the load and later frames
 * produce. FieldRun.Start writes a stage into SelectScene's data and then loads Field1, going
 * through GameHost.Start on each call, which is how StagePicksTheVehicle runs four loads in one
 * test.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class FieldStartTests {
    [Fact]
    public void WasteFieldBringsTheRedCarTheWeatherAndMusicAndTheCameraFollows() {
        GameHost.Start();
        // Set before loading, since the rain objects must already be active right after the load.
        App.MgrData.wheater = WheaterType.Rain;
        List<string> lines = new List<string>();
        Host.Print = lines.Add;
        GameHost.Execute("load Field1");
        CamereaTest camera = Camera.main.GetComponent<CamereaTest>();
        Assert.NotNull(GameObject.Find("RedCar(Clone)"));
        Assert.True(camera.RainGm.activeSelf && camera.Rian.activeSelf);
        Assert.False(camera.SunGm.activeSelf || camera.WindGm.activeSelf);
        Assert.NotNull(GameObject.Find("RainCloud(Clone)"));
        Assert.Contains(lines, l => l == "[sound] loop11_8bit-dino" || l == "[sound] loop12_8bit-dino");
        // The rain loop must not play at load; it is expected only once the tractor has been
        // driven for a second.
        Assert.DoesNotContain("[sound] rain_loop", lines);
        GameHost.Execute("press RedCar(Clone)");
        GameHost.Execute("wait 1");
        Assert.Contains("[sound] rain_loop", lines);
        Transform target = GameObject.Find("RedCar(Clone)/CameraTarget").transform;
        // After 1 s pressed, the tractor must have carried CameraTarget past x = 3, and the
        // camera's x must match it to 3 decimals.
        Assert.True(target.position.x > 3);
        Assert.Equal(target.position.x, Camera.main.transform.position.x, 3);
    }

    [Fact]
    public void StagePicksTheVehicle() {
        FieldRun.Start("Already", null);
        // The text "Already" must become the enum value and bring the yellow vehicle.
        Assert.Equal(LandState.Already, App.MgrData.landState);
        Assert.NotNull(GameObject.Find("YellowCar(Clone)"));

        // The harvester starts 0.3 lower and the left border 1.5 further right.
        FieldRun.Start("harvest", null);
        Assert.Equal(-0.3f, GameObject.Find("BlueCar(Clone)").transform.position.y, 3);
        Assert.Equal(-2f, GameObject.Find("LeftBorder").transform.position.x, 3);

        FieldRun.Start("Pesticide", null);
        Assert.NotNull(GameObject.Find("ExPlane(Clone)"));
        Assert.Equal(TargertType.Plane, Camera.main.GetComponent<CamereaTest>().targettype);
        // The pesticide stage brings a plane for the camera to follow, and no object carries the
        // Car tag.
        Assert.Null(GameObject.FindGameObjectWithTag("Car"));

        // Unknown text ploughs.
        FieldRun.Start("Flooded", null);
        Assert.Equal(LandState.Waste, App.MgrData.landState);
        Assert.NotNull(GameObject.Find("RedCar(Clone)"));
    }

    [Fact]
    public void LockedFieldStopsTheCarAfterThreeSecondsFreeAndPaidOnesDoNot() {
        List<string> lines = FieldRun.Load("Field2");
        GameHost.Execute("press RedCar(Clone)");
        GameHost.Execute("wait 2.9");
        // Field2 is locked: at 2.9 s the car is still DrafCar and no store line has appeared.
        Assert.Equal(CarState.DrafCar, CarController._instance.carstate);
        Assert.Empty(lines.FindAll(l => l.StartsWith("[store]")));
        GameHost.Execute("wait 0.2");
        // By 3.1 s the store refusal is printed and the car is Idel.
        Assert.Contains("[store] FullGame: not paid", lines);
        Assert.Equal(CarState.Idel, CarController._instance.carstate);
        // The refusal holds: a press or a drag leaves the tractor where it stopped.
        Vector3 stop = CarController._instance.transform.position;
        GameHost.Execute("press RedCar(Clone)");
        GameHost.Execute("drag RedCar(Clone) 1 0");
        GameHost.Execute("wait 1");
        Assert.Equal(stop, CarController._instance.transform.position);

        // Field1 is free: 4 s of driving print no store line and leave the car DrafCar.
        lines = FieldRun.Load("Field1");
        GameHost.Execute("press RedCar(Clone)");
        GameHost.Execute("wait 4");
        Assert.Equal(CarState.DrafCar, CarController._instance.carstate);
        Assert.DoesNotContain(lines, l => l.StartsWith("[store]"));

        lines = FieldRun.Load("Field3");
        // Paid is set after Field3 loads but before the first press, and the test expects that to
        // be enough to avoid the stop.
        Store.SetPaid("FullGame", true);
        GameHost.Execute("press RedCar(Clone)");
        GameHost.Execute("wait 4");
        Assert.Equal(CarState.DrafCar, CarController._instance.carstate);
        Assert.DoesNotContain(lines, l => l.StartsWith("[store]"));
    }
}
