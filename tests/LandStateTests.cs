using System.IO;
using UnityEngine;
using Xunit;

public class LandStateTests {
    /// <summary>
    /// Loads the field of that row; its camera writes row's line of LandState.txt.
    /// </summary>
    static string ToField(int row) {
        FieldRun.Load("Field" + row);
        return Application.dataPath + "/StreamingAssets/LandState.txt";
    }

    [Fact]
    public void MissingFileIsCreatedAndTheRowGoesRoundTheStages() {
        string path = ToField(3);
        Assert.False(File.Exists(path));
        foreach (string stage in new[] { "Already", "Pesticide", "harvest", "Waste", "Already" }) {
            CamereaTest._instance.WriteLandState();
            Assert.Equal(new[] { "Waste", "Waste", stage, "Waste" }, File.ReadAllLines(path));
        }
    }

    [Fact]
    public void UnknownTextBecomesWasteAndOnlyTheRowIsRewritten() {
        string path = ToField(2);
        File.WriteAllLines(path, new[] { "harvest", "Weeds", "Already", "Pesticide" });
        CamereaTest._instance.WriteLandState();
        Assert.Equal(new[] { "harvest", "Waste", "Already", "Pesticide" }, File.ReadAllLines(path));
    }
}
