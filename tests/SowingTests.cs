/*
 * Tests sowing on Already land. Pressing the tractor drives it to the first soil, where it waits
 * in GrowSeed until a seed button is clicked. After that it drops seeds of that name under
 * Land1SeedShow, and the finish records Pesticide with the seed for the row. The seed button
 * stores its seed for the run's row and in App.MgrData, and ignores clicks while it fades.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SowingTests {
    [Fact]
    public void TractorWaitsAtTheFirstSoilForASeedThenSowsItAndTheFinishRecordsPesticide() {
        List<string> lines = FieldRun.Start("Already", "YellowGrowCar");
        CarController car = CarController._instance;
        GameHost.Execute("press YellowCar(Clone)");
        // It waits within 3 seconds at the slowed MaxSpeed 2.
        Assert.True(FieldRun.Until(() => car.carstate == CarState.GrowSeed, 3));
        Assert.Equal(2f, car.MaxSpeed);
        // Pressing again does not leave GrowSeed and drops nothing.
        GameHost.Execute("press YellowCar(Clone)");
        GameHost.Execute("wait 1");
        Assert.Equal(CarState.GrowSeed, car.carstate);
        Transform seeds = GameObject.Find("ToolGm/LandSeedShow/Land1SeedShow").transform;
        Assert.Equal(0, seeds.childCount);

        GameHost.Execute("click Wheat");
        // The click stores SeedName at once; after 0.5 seconds the car is Normal again and drives
        // on.
        Assert.Equal("Wheat", FieldRun.Get("SeedName"));
        GameHost.Execute("wait 0.5");
        Assert.Equal(CarState.Normal, car.carstate);
        FieldRun.DriveTo(21);
        // By x 21 at least 6 seeds have dropped, each named after the chosen seed.
        Assert.InRange(seeds.childCount, 6, 100);
        for (int i = 0; i < seeds.childCount; i++) {
            Assert.Equal("Wheat", seeds.GetChild(i).name);
        }

        FieldRun.DriveTo(39);
        GameHost.Execute("wait 6");
        Assert.Equal("SelectScene", Application.loadedLevelName);
        Assert.Equal("Pesticide", FieldRun.Get("LandState"));
        Assert.Equal("Wheat", FieldRun.Get("SeedName"));
        Assert.DoesNotContain(lines, l => l.StartsWith("[error]"));
    }

    [Fact]
    public void EverySowingToolIsStartedByItsNameAndDropsTheSeed() {
        // Each sowing tool is driven by pressing the same YellowCar(Clone) object.
        foreach (string tool in new[] { "BlueGrowCar", "GreenGrowCar", "LightBlueGrowCar", "PurpleGrowCar" }) {
            List<string> lines = FieldRun.Start("Already", tool);
            CarController car = CarController._instance;
            GameHost.Execute("press YellowCar(Clone)");
            Assert.True(FieldRun.Until(() => car.carstate == CarState.GrowSeed, 3));
            GameHost.Execute("click Carrot");
            GameHost.Execute("wait 0.5");
            FieldRun.DriveTo(21);
            Transform seeds = GameObject.Find("ToolGm/LandSeedShow/Land1SeedShow").transform;
            // The tool name is the failure message, so a failing tool is named.
            Assert.True(seeds.childCount > 0, tool);
            Assert.Equal("Carrot", seeds.GetChild(0).name);
            Assert.DoesNotContain(lines, l => l.StartsWith("[error]"));
        }
    }

    [Fact]
    public void SeedButtonStoresTheSeedForItsFieldAndIgnoresClicksDuringTheFade() {
        List<string> lines = FieldRun.Start("Already", "YellowGrowCar", row: 3);
        // Both clicks fall in the fade: only Carrot is stored, in row 3 alone, with one sound.
        // After 0.5 seconds Corn is accepted.
        GameHost.Execute("click Carrot");
        GameHost.Execute("click Corn");
        Assert.Equal("Carrot", FieldRun.Get("SeedName", 3));
        Assert.Equal("", FieldRun.Get("SeedName", 1));
        Assert.Equal("Carrot", App.MgrData.SeedName);
        Assert.Single(lines.FindAll(l => l == "[sound] select-button"));
        GameHost.Execute("wait 0.5");
        GameHost.Execute("click Corn");
        Assert.Equal("Corn", FieldRun.Get("SeedName", 3));
        Assert.Equal("Corn", App.MgrData.SeedName);
    }
}
