using System.IO;
using UnityEngine;
using Xunit;

public class LandStateTests {
    /// <summary>
    /// Sows Field1 to its finish in Text record mode from LandState.txt holding before (null: no
    /// file); returns the file's lines after.
    /// </summary>
    static string[] SowInTextMode(string[] before) {
        FieldRun.Start("Already", "YellowGrowCar");
        string path = Application.dataPath + "/StreamingAssets/LandState.txt";
        if (before != null) {
            File.WriteAllLines(path, before);
        }
        Object.FindObjectOfType<SoilParentPosRecord>().recoremodel = SoilParentPosRecord.RecoreMode.Text;
        GameHost.Execute("press YellowCar(Clone)");
        GameHost.Execute("wait 3");
        GameHost.Execute("click Wheat");
        GameHost.Execute("wait 0.5");
        FieldRun.DriveTo(39);
        GameHost.Execute("wait 1");
        return File.ReadAllLines(path);
    }

    [Fact]
    public void TheFinishCreatesTheFileAdvancesItsRowAndTurnsUnknownTextToWaste() {
        Assert.Equal(new[] { "Already", "Waste", "Waste", "Waste" }, SowInTextMode(null));
        Assert.Equal(new[] { "Waste", "harvest", "Weeds", "Already" }, SowInTextMode(new[] { "Weeds", "harvest", "Weeds", "Already" }));
    }
}
