using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using Xunit;

public class TitleTests {
    [Fact]
    public void TitlePlaysMusicFollowsTheCarAndStartLoadsSelectSceneOnce() {
        List<string> lines = new List<string>();
        Host.Print = lines.Add;
        GameHost.Start();
        Assert.Contains("[sound] loop_1_2_8bitdino", lines);
        GameHost.Execute("wait 1");
        Transform car = GameObject.Find("TitleCar").transform;
        // The wheels' torque rolls the car right at about its MaxSpeed 8, under the camera.
        Assert.InRange(car.GetComponent<Rigidbody2D>().velocity.x, 7.5f, 8.5f);
        Assert.Equal(car.position.x + 2.8f, Camera.main.transform.position.x, 3);

        // Between the markers (x 6 to 24) the plough caps the car at 4 and lays a soil piece a unit.
        GameHost.Execute("wait 1");
        float x = car.position.x;
        Transform soil = GameObject.Find("SoilParent").transform;
        int laid = soil.childCount;
        GameHost.Execute("wait 1");
        Assert.InRange(car.position.x - x, 3.5f, 5f);
        Assert.InRange(soil.childCount - laid, 3, 5);
        // Reaching SoilParent at x 30 clears the soil.
        GameHost.Execute("wait 3");
        Assert.True(car.position.x > 30);
        Assert.Equal(0, soil.childCount);

        // Each click asks MgrLevel for the load; the second, while the first is pending, is ignored.
        GameHost.Execute("click StartButton");
        GameHost.Execute("click StartButton");
        Assert.Contains("[sound] button_press", lines);
        GameHost.Execute("wait 0.9");
        Assert.Equal("Title", Application.loadedLevelName);
        GameHost.Execute("wait 2");
        Assert.Equal("SelectScene", Application.loadedLevelName);
        Assert.Single(lines.FindAll(l => l == "[scene] SelectScene"));
    }

    [Fact]
    public void TitleLanguageFollowsTheSystemLanguage() {
        CultureInfo before = CultureInfo.CurrentUICulture;
        try {
            foreach (string culture in new[] { "zh-CN", "fr-FR" }) {
                CultureInfo.CurrentUICulture = new CultureInfo(culture);
                GameHost.Start();
                TitleCamera title = Camera.main.GetComponent<TitleCamera>();
                Assert.Equal(culture == "zh-CN", title.Chinese.activeSelf);
                Assert.Equal(culture != "zh-CN", title.English.activeSelf);
            }
        } finally {
            CultureInfo.CurrentUICulture = before;
        }
    }
}
