/*
 * Runs the harvest stage with the yellow harvester tool and checks the pickups it sends and what
 * the field records when it ends. Harvest stores the seed for row 1 and returns the YellowGetSeed
 * found after the load; its Ts transform is where pickups are parented, so Ts's child count and
 * names measure what was sent. DriveTo and Until move time on in frames, and the tests read
 * positions, speeds and SceneData between those steps.
 */
using UnityEngine;
using Xunit;

public class HarvestTests {
    static YellowGetSeed Harvest(string seed) {
        FieldRun.Start("harvest", "YellowGetSeedCar", seed);
        return Object.FindObjectOfType<YellowGetSeed>();
    }

    [Fact]
    public void HarvesterPicksCropsAndTheFinishRecordsWaste() {
        YellowGetSeed harvester = Harvest("Corn");
        FieldRun.DriveTo(12);
        Assert.True(harvester.Ts.childCount > 0);
        Assert.Equal("GetCorn(Clone)", harvester.Ts.GetChild(0).name);
        FieldRun.DriveTo(34);
        CarController car = CarController._instance;
        // Driven past 34, the tractor must turn Idel within 1 s and stand between x 33 and 35.
        Assert.True(FieldRun.Until(() => car.carstate == CarState.Idel, 1));
        Assert.InRange(car.transform.position.x, 33f, 35f);
        GameHost.Execute("wait 6");
        Assert.Equal("SelectScene", Application.loadedLevelName);
        // Six seconds later the game is back in SelectScene and row 1's stage reads Waste, so a
        // harvested field starts over.
        Assert.Equal("Waste", FieldRun.Get("LandState"));
    }

    [Fact]
    public void PickupHidesAtTheEndOfItsFlightGoesBackToThePoolAndIsHandedOutAgain() {
        YellowGetSeed harvester = Harvest("Corn");
        GameHost.Execute("press BlueCar(Clone)");
        Assert.True(FieldRun.Until(() => harvester.Ts.childCount > 0, 3));
        GameObject pickup = harvester.Ts.GetChild(0).gameObject;
        // A pickup first stops drawing while still active, then deactivates; each step gets 0.8 s.
        Assert.True(FieldRun.Until(() => !pickup.GetComponent<SpriteRenderer>().enabled, 0.8f));
        Assert.True(pickup.activeSelf);
        Assert.True(FieldRun.Until(() => !pickup.activeSelf, 0.8f));
        int made = harvester.Ts.childCount;

        Assert.True(FieldRun.Until(() => pickup.activeSelf, 2));
        Assert.True(pickup.GetComponent<SpriteRenderer>().enabled);
        Assert.Equal(harvester.Ts, pickup.transform.parent);
        // The child count taken when the pickup hid must not grow by the time it shows again, so
        // the hidden object is reused, not a new one made.
        Assert.Equal(made, harvester.Ts.childCount);
    }

    [Fact]
    public void EveryCropSendsItsOwnPickupsAndNormalSpeedComesBackAfterTheField() {
        foreach (string seed in Prefabs.SeedNames) {
            YellowGetSeed harvester = Harvest(seed);
            CarController car = CarController._instance;
            FieldRun.DriveTo(12);
            // While in the field the limits are 5 and 20; after passing 28 and waiting 4 s they
            // are back to 6 and 30.
            Assert.Equal(5f, car.MaxSpeed);
            Assert.Equal(20f, car.MaxForce);
            FieldRun.DriveTo(28);
            GameHost.Execute("wait 4");
            Assert.Equal(6f, car.MaxSpeed);
            Assert.Equal(30f, car.MaxForce);
            Assert.True(harvester.Ts.childCount > 2, seed);
            for (int i = 0; i < harvester.Ts.childCount; i++) {
                Assert.Equal("Get" + seed + "(Clone)", harvester.Ts.GetChild(i).name);
                // By then every pickup of that seed is named Get plus the seed and is inactive.
                Assert.False(harvester.Ts.GetChild(i).gameObject.activeSelf);
            }
        }
    }
}
