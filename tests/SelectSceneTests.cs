/*
 * Tests SelectScene, where each Field row object reads its stored stage and seed from the
 * SceneData on the main camera. It shows the matching stage and plant objects and one weather
 * object. A click on a field copies its scene name, weather and stage into App.MgrData and loads
 * the next scene for that stage. Field(row) fetches the SeleceLandState of "Field" + row.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SelectSceneTests {
    static SeleceLandState Field(int row) {
        return GameObject.Find("Field" + row).GetComponent<SeleceLandState>();
    }

    [Fact]
    public void FieldClickStoresWeatherStageAndNameThenLoadsCarAssemblyOnce() {
        List<string> lines = FieldRun.Load("SelectScene");
        // SceneData is set before reloading so the fields read it; Field1, left unset, shows
        // Waste.
        Camera.main.GetComponent<SceneData>().Scene3LandState = "Already";
        GameHost.Execute("load SelectScene");
        Assert.True(Field(1).Waste.activeSelf);
        // Each field shows exactly its own weather.
        for (int row = 1; row <= 4; row++) {
            RandomWheater w = GameObject.Find("Field" + row).GetComponent<RandomWheater>();
            // Comparing the bool arrays requires exactly the object for the field's own wheater to
            // be active.
            Assert.Equal(new[] { w.wheater == WheaterType.Sun, w.wheater == WheaterType.Wind, w.wheater == WheaterType.Rain },
                new[] { w.SunGm.activeSelf, w.WindGm.activeSelf, w.RainGm.activeSelf });
        }
        WheaterType weather = GameObject.Find("Field3").GetComponent<RandomWheater>().wheater;
        // MgrData.wheater is preset to a value different from Field3's, so the later check proves
        // the click copied it.
        App.MgrData.wheater = weather == WheaterType.Rain ? WheaterType.Sun : WheaterType.Rain;

        GameHost.Execute("click Field3");
        // The second click is ignored: SceneName stays Field3 and the click sound plays once.
        GameHost.Execute("click Field1");
        Assert.Equal("Field3", App.MgrData.SceneName);
        Assert.Equal(weather, App.MgrData.wheater);
        Assert.Equal(LandState.Already, App.MgrData.landState);
        Assert.Single(lines.FindAll(l => l == "[sound] click_touch_cartoon"));
        GameHost.Execute("wait 2");
        // An Already field leads to CarAssembly, loaded once; a Pesticide field leads to
        // PlaneSelect instead.
        Assert.Equal("CarAssembly", Application.loadedLevelName);
        Assert.Single(lines.FindAll(l => l == "[scene] CarAssembly"));
    }

    [Fact]
    public void StoredStagesSurviveASceneLoadAndEachFieldShowsItsOwn() {
        FieldRun.Load("SelectScene");
        SceneData data = Camera.main.GetComponent<SceneData>();
        data.Scene1LandState = "Already";
        data.Scene2LandState = "Pesticide";
        data.Scene2SeedName = "Wheat";
        data.Scene3LandState = "harvest";
        data.Scene3SeedName = "Corn";
        // "Flooded" matches no stage name.
        data.Scene4LandState = "Flooded";
        GameHost.Execute("load SelectScene");

        Assert.Equal(LandState.Already, Field(1).landstate);
        Assert.True(Field(1).Already.activeSelf);
        Assert.False(Field(1).Waste.activeSelf);
        Assert.True(Field(2).Pesticide.activeSelf);
        // Only the field's own seed grows on it.
        Assert.Equal(new[] { "Wheat" }, Shown(Field(2).PesticidePlant));
        Assert.Equal(LandState.harvest, Field(3).landstate);
        Assert.True(Field(3).harvest.activeSelf);
        Assert.Equal(new[] { "Corn" }, Shown(Field(3).harvestPlant));
        // Unknown text shows no stage and keeps Waste.
        SeleceLandState odd = Field(4);
        Assert.Equal(LandState.Waste, odd.landstate);
        Assert.False(odd.Waste.activeSelf || odd.Already.activeSelf || odd.Pesticide.activeSelf || odd.harvest.activeSelf);
    }

    /// <summary>
    /// Returns the names of the active plants in array order.
    /// </summary>
    static List<string> Shown(GameObject[] plants) {
        List<string> names = new List<string>();
        foreach (GameObject plant in plants) {
            if (plant.activeSelf) {
                names.Add(plant.name);
            }
        }
        return names;
    }

    [Fact]
    public void PesticideFieldLoadsPlaneSelect() {
        FieldRun.Load("SelectScene");
        Camera.main.GetComponent<SceneData>().Scene4LandState = "Pesticide";
        GameHost.Execute("load SelectScene");
        GameHost.Execute("click Field4");
        GameHost.Execute("wait 2");
        Assert.Equal(LandState.Pesticide, App.MgrData.landState);
        Assert.Equal("PlaneSelect", Application.loadedLevelName);
    }
}
