/*
 * Tests the plough on Waste land in Field1. Each test starts a run with FieldRun.Start, which
 * returns the run's printed lines, and steers it with FieldRun.DriveTo and GameHost.Execute
 * commands. It then reads scene objects and those lines to check the soil laid between the
 * markers, the speed cap, the buried tools and the finish.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PloughTests {
    [Fact]
    public void PloughLaysSoilBetweenTheMarkersDigsUpAToolAndTheFinishRecordsAlready() {
        List<string> lines = FieldRun.Start("Waste", "犁工具1");
        FieldRun.DriveTo(25);
        Transform soil = GameObject.Find("SoilParent").transform;
        // A pass to x 25 gives a bounded count rather than an exact one, and every piece must be a
        // RedSoil piece lying between x 4 and 22.
        Assert.InRange(soil.childCount, 15, 25);
        for (int i = 0; i < soil.childCount; i++) {
            Assert.StartsWith("RedSoil", soil.GetChild(i).name);
            Assert.InRange(soil.GetChild(i).position.x, 4f, 22f);
        }
        Assert.Contains("[sound] item_jump", lines);
        // Clicking the first dug-up tool moves it under ToolsBag. A second later it has been
        // destroyed, and Unity's overloaded == makes a destroyed object equal null, hence
        // Assert.True(tool == null) rather than Assert.Null.
        GameObject tool = GameObject.Find("TooParent").transform.GetChild(0).gameObject;
        GameHost.Execute("click " + tool.name);
        Assert.Equal("ToolsBag", tool.transform.parent.name);
        GameHost.Execute("wait 1");
        Assert.True(tool == null);
        Assert.Contains("[sound] item_collect_1", lines);

        // Past the finish, the 7 second wait covers the return to SelectScene, where row 1 must
        // now hold Already and RedSoilLand.
        FieldRun.DriveTo(39);
        GameHost.Execute("wait 7");
        Assert.Equal("SelectScene", Application.loadedLevelName);
        Assert.Equal("Already", FieldRun.Get("LandState"));
        Assert.Equal("RedSoilLand", FieldRun.Get("LandName"));
    }

    [Fact]
    public void PloughingCapsTheSpeedUntilTheStopMarkerOrTheWayBackAndBackingUpLaysOnePiece() {
        List<string> lines = FieldRun.Start("Waste", "犁工具1");
        CarController car = CarController._instance;
        Transform soil = GameObject.Find("SoilParent").transform;
        // At x 10 the plough is between the markers, so the car runs at the capped 4 and 25
        // instead of the normal 6 and 30.
        FieldRun.DriveTo(10);
        Assert.Equal(4f, car.MaxSpeed);
        Assert.Equal(25f, car.MaxForce);

        // The leftward drag backs the car up. The lines are cleared only once it moves left, so
        // the speed-up sound below is counted from the reversal on.
        GameHost.Execute("drag RedCar(Clone) -1 0");
        Assert.True(FieldRun.Until(() => car.CarBody.velocity.x < 0, 1));
        int laid = soil.childCount;
        lines.Clear();
        // The plough hangs 2 behind the car: left of the SpwanSoil marker at 5 the normal speed is back.
        Assert.True(FieldRun.Until(() => car.transform.position.x < 6.5f, 3));
        // Backing out of the band lays exactly one more piece, restores 6 and 30, and plays the
        // speed-up sound once.
        Assert.Equal(laid + 1, soil.childCount);
        Assert.Equal(6f, car.MaxSpeed);
        Assert.Equal(30f, car.MaxForce);
        Assert.Single(lines.FindAll(l => l == "[sound] tractor_speed_up"));

        // Driving forward to 12 re-enters the band and caps the speed again; at 25 the stop marker
        // is passed and the normal values return.
        FieldRun.DriveTo(12);
        Assert.Equal(4f, car.MaxSpeed);
        FieldRun.DriveTo(25);
        Assert.Equal(6f, car.MaxSpeed);
        Assert.Equal(30f, car.MaxForce);
    }

    [Fact]
    public void EachPloughLaysItsSoilAndTheFinishRecordsItsColourInItsRow() {
        // The red plough is the first test's.
        string[] tools = { "犁工具2", "犁工具3", "犁工具4", "犁工具5", "犁工具9" };
        // The last tool has no soil, so it must lay nothing, keep the uncapped 6 and record an
        // empty land name. Its StartsWith loop never runs because the count is 0.
        string[] soils = { "PurpleSoil", "BlueSoil", "GreenSoil", "OrangeSoil", null };
        string[] lands = { "PurpleSoilLand", "BlueSoilLand", "GreenSoilLand", "OrangeSoilLand", "" };
        for (int i = 0; i < tools.Length; i++) {
            // Rows cycle 1 to 4 and wrap: i = 4 gives 4 % 4 + 1 = 1.
            int row = i % 4 + 1;
            List<string> lines = FieldRun.Start("Waste", tools[i], row: row);
            // The other rows are locked: unlocked here so the tractor reaches the finish.
            Store.SetPaid("FullGame", true);
            FieldRun.DriveTo(15);
            Transform soil = GameObject.Find("SoilParent").transform;
            Assert.True(soils[i] == null ? soil.childCount == 0 : soil.childCount >= 5);
            for (int j = 0; j < soil.childCount; j++) {
                Assert.StartsWith(soils[i], soil.GetChild(j).name);
            }
            Assert.Equal(soils[i] == null ? 6f : 4f, CarController._instance.MaxSpeed);
            FieldRun.DriveTo(39);
            GameHost.Execute("wait 7");
            Assert.Equal("SelectScene", Application.loadedLevelName);
            // Only the played row may change: it gets Already and its land name, while every other
            // row must still read Waste and "".
            for (int r = 1; r <= 4; r++) {
                Assert.Equal(r == row ? "Already" : "Waste", FieldRun.Get("LandState", r));
                Assert.Equal(r == row ? lands[i] : "", FieldRun.Get("LandName", r));
            }
            Assert.DoesNotContain(lines, l => l.StartsWith("[error]"));
        }
    }

    [Fact]
    public void WasteLandHidesOneOrTwoToolsInDistinctSlotsThatThePloughDigsUp() {
        FieldRun.Start("Waste", "犁工具1");
        HashSet<int> counts = new HashSet<int>();
        Transform tools = null;
        Vector3[] buried = null;
        // Each visit draws anew.
        for (int k = 0; k < 10; k++) {
            // The first pass waits in the field already started; later passes reload Field1 to
            // draw again.
            GameHost.Execute(k == 0 ? "wait 0.5" : "load Field1");
            GameHost.Execute("wait 0.5");
            tools = GameObject.Find("TooParent").transform;
            // Over ten visits the drawn counts must include both 1 and 2 and nothing else.
            counts.Add(tools.childCount);
            List<Vector3> slots = new List<Vector3>();
            for (int i = 1; i <= 4; i++) {
                slots.Add(GameObject.Find("ToolSlot" + i).transform.position);
            }
            buried = new Vector3[tools.childCount];
            for (int i = 0; i < buried.Length; i++) {
                buried[i] = tools.GetChild(i).position;
                // Each tool sits exactly on one of the four ToolSlot positions with its renderer
                // off. The HashSet check below shows that no two tools share a slot.
                Assert.Contains(buried[i], slots);
                Assert.False(tools.GetChild(i).GetComponent<SpriteRenderer>().enabled);
            }
            Assert.Equal(buried.Length, new HashSet<Vector3>(buried).Count);
        }
        Assert.Equal(new HashSet<int> { 1, 2 }, counts);

        // Dug up, each lands 1 left and 0.3 below its slot.
        FieldRun.DriveTo(21);
        GameHost.Execute("wait 1");
        // buried holds the last visit's positions. A tool buried at (10, -1), for example, must
        // end at (9, -1.3), visible.
        for (int i = 0; i < buried.Length; i++) {
            Transform tool = tools.GetChild(i);
            Assert.True(tool.GetComponent<SpriteRenderer>().enabled);
            Assert.Equal(buried[i].x - 1, tool.position.x, 3);
            Assert.Equal(buried[i].y - 0.3f, tool.position.y, 3);
        }

        // On Already land there is no TooParent at all.
        FieldRun.Start("Already", "YellowGrowCar");
        GameHost.Execute("wait 1");
        Assert.Null(GameObject.Find("TooParent"));
    }

    [Fact]
    public void TheFinishStopsTheTractorForGoodAndPlaysOneVictory() {
        List<string> lines = FieldRun.Start("Waste", "犁工具1");
        CarController car = CarController._instance;
        FieldRun.DriveTo(39);
        // Once the car is Idel, pressing and dragging must leave its position exactly unchanged.
        Assert.True(FieldRun.Until(() => car.carstate == CarState.Idel, 1));
        Vector3 stop = car.transform.position;
        GameHost.Execute("press RedCar(Clone)");
        GameHost.Execute("wait 0.5");
        GameHost.Execute("drag RedCar(Clone) -1 0");
        GameHost.Execute("wait 1");
        Assert.Equal(stop, car.transform.position);
        Assert.Single(lines.FindAll(l => l == "[sound] end_cheers"));
        int victories = 0;
        // Exactly one LidiVictory clone may hang under the camera, alongside exactly one cheer
        // sound and one SelectScene load.
        for (int i = 0; i < Camera.main.transform.childCount; i++) {
            victories += Camera.main.transform.GetChild(i).name == "LidiVictory(Clone)" ? 1 : 0;
        }
        Assert.Equal(1, victories);
        GameHost.Execute("wait 6");
        Assert.Single(lines.FindAll(l => l == "[scene] SelectScene"));
    }
}
