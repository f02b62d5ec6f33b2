using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Field1 with no tool on the tractor, so nothing but the player and the road moves it.
/// </summary>
public class DrivingTests {
    [Fact]
    public void PressDrivesToMaxSpeedReleaseSlowsAndTheRoadCarriesTheTractor() {
        List<string> lines = FieldRun.Load("Field1");
        CarController car = CarController._instance;
        GameHost.Execute("press RedCar(Clone)");
        GameHost.Execute("wait 0.1");
        GameHost.Execute("release RedCar(Clone)");
        float coast = car.CarBody.velocity.x;
        Assert.InRange(coast, 1f, 5f);
        GameHost.Execute("wait 0.5");
        Assert.InRange(car.CarBody.velocity.x, 0f, coast - 0.5f);
        GameHost.Execute("press RedCar(Clone)");
        GameHost.Execute("wait 1");
        Assert.InRange(car.CarBody.velocity.x, car.MaxSpeed, car.MaxSpeed + 0.7f);

        // Water at 23.5, the sky bridge at 26, the lift bridge at 29.
        GameHost.Execute("wait 3.6");
        Assert.Contains(lines, l => l.StartsWith("[sound] water_splash_"));
        SkyBridge sky = GameObject.Find("SkyBridge").GetComponent<SkyBridge>();
        Assert.All(sky.Rgs, r => Assert.False(r.isKinematic));
        GameHost.Execute("press RedCar(Clone)");
        GameHost.Execute("drag RedCar(Clone) -1 0");
        Assert.Equal(CarState.LoseControl, car.carstate);
        Assert.True(car.CarBody.isKinematic);
        Assert.Equal("Platform", car.transform.parent.name);
        // Stopped at the bridge's foot, the tractor is lifted 1 and carried 4 along.
        GameHost.Execute("wait 2.5");
        Assert.Equal(CarState.Normal, car.carstate);
        Assert.False(car.CarBody.isKinematic);
        Assert.Null(car.transform.parent);
        Assert.InRange(car.transform.position.x, 32.5f, 33.3f);
        Assert.Equal(1, car.transform.position.y, 2);
    }

    [Fact]
    public void LeftDragBacksUpUntilTheBorderOrTheCameraLimit() {
        FieldRun.Load("Field1");
        CarController car = CarController._instance;
        GameHost.Execute("drag RedCar(Clone) -1 0");
        Assert.Equal(CarState.LeftMove, car.carstate);
        GameHost.Execute("wait 0.1");
        GameHost.Execute("release RedCar(Clone)");
        Assert.True(car.CarBody.velocity.x < -1);
        for (int i = 0; i < 300 && car.CanLeftMove; i++) {
            Host.Frame();
        }
        // The border turns the car round; dragging left against it adds no force.
        Assert.Equal(CarState.DrafCar, car.carstate);
        Assert.InRange(car.transform.position.x, -3.6f, -2.5f);
        GameHost.Execute("drag RedCar(Clone) -1 0");
        float v = car.CarBody.velocity.x;
        Host.Frame();
        Assert.InRange(car.CarBody.velocity.x, v, 0f);

        // The camera at its left limit stops backing up too.
        FieldRun.Load("Field1");
        car = CarController._instance;
        CamereaTest._instance.leftPos = 5;
        Host.Frame();
        GameHost.Execute("drag RedCar(Clone) -1 0");
        GameHost.Execute("wait 0.5");
        Assert.True(car.IsBeLeft);
        GameHost.Execute("drag RedCar(Clone) 0 1");
        Assert.Equal(CarState.LeftMove, car.carstate);
        Assert.Equal(0, car.transform.position.x);
    }
}
