using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class FieldStartTests {
    /// <summary>
    /// Stores Field1's stage as the game does when stage is given, then loads the field.
    /// </summary>
    static List<string> ToField(int row, string stage = null) {
        GameHost.Start();
        if (stage != null) {
            GameHost.Execute("load SelectScene");
            Camera.main.GetComponent<SceneData>().Scene1LandState = stage;
        }
        List<string> lines = new List<string>();
        Host.Print = lines.Add;
        GameHost.Execute("load Field" + row);
        return lines;
    }

    [Fact]
    public void WasteFieldBringsTheRedCarTheWeatherAndMusicAndTheCameraFollows() {
        GameHost.Start();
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
        Assert.DoesNotContain("[sound] rain_loop", lines);
        GameHost.Execute("press RedCar(Clone)");
        GameHost.Execute("wait 1");
        Assert.Contains("[sound] rain_loop", lines);
        Transform target = GameObject.Find("RedCar(Clone)/CameraTarget").transform;
        Assert.True(target.position.x > 3);
        Assert.Equal(target.position.x, Camera.main.transform.position.x, 3);
    }

    [Fact]
    public void StagePicksTheVehicle() {
        ToField(1, "Already");
        Assert.Equal(LandState.Already, App.MgrData.landState);
        Assert.NotNull(GameObject.Find("YellowCar(Clone)"));

        // The harvester starts 0.3 lower and the left border 1.5 further right.
        ToField(1, "harvest");
        Assert.Equal(-0.3f, GameObject.Find("BlueCar(Clone)").transform.position.y, 3);
        Assert.Equal(-2f, GameObject.Find("LeftBorder").transform.position.x, 3);

        ToField(1, "Pesticide");
        Assert.NotNull(GameObject.Find("ExPlane(Clone)"));
        Assert.Equal(TargertType.Plane, Camera.main.GetComponent<CamereaTest>().targettype);
        Assert.Null(GameObject.FindGameObjectWithTag("Car"));

        // Unknown text ploughs.
        ToField(1, "Flooded");
        Assert.Equal(LandState.Waste, App.MgrData.landState);
        Assert.NotNull(GameObject.Find("RedCar(Clone)"));
    }

    [Fact]
    public void LockedFieldStopsTheCarAfterThreeSecondsFreeAndPaidOnesDoNot() {
        List<string> lines = ToField(2);
        GameHost.Execute("press RedCar(Clone)");
        GameHost.Execute("wait 2.9");
        Assert.Equal(CarState.DrafCar, CarController._instance.carstate);
        Assert.Empty(lines.FindAll(l => l.StartsWith("[store]")));
        GameHost.Execute("wait 0.2");
        Assert.Contains("[store] FullGame: not paid", lines);
        Assert.Equal(CarState.Idel, CarController._instance.carstate);
        Assert.Equal(Vector2.zero, CarController._instance.CarBody.velocity);

        lines = ToField(1);
        GameHost.Execute("press RedCar(Clone)");
        GameHost.Execute("wait 4");
        Assert.Equal(CarState.DrafCar, CarController._instance.carstate);
        Assert.DoesNotContain(lines, l => l.StartsWith("[store]"));

        lines = ToField(3);
        Store.SetPaid("FullGame", true);
        GameHost.Execute("press RedCar(Clone)");
        GameHost.Execute("wait 4");
        Assert.Equal(CarState.DrafCar, CarController._instance.carstate);
        Assert.DoesNotContain(lines, l => l.StartsWith("[store]"));
    }
}
