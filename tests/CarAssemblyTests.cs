/*
 * Checks the car assembly screen reached from the field selection: dragging a tray tool onto the
 * tractor's link, the store check on a locked tool, and the GO button that drives into Field1.
 * ToCarAssembly loads SelectScene, stores a harvester as the tool, clicks Field1 and waits, then
 * empties the captured lines so only what happens on the assembly screen is asserted. Attach
 * presses, drags, waits and releases in that order; Shown lists the ToolsShow tools that are
 * active, which the tests read as the tool fitted on the tractor.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class CarAssemblyTests {
    /// <summary>
    /// From the field selection into the car assembly for Field1, tools placed and pressable; the
    /// last round's harvester is still the stored tool.
    /// </summary>
    static List<string> ToCarAssembly() {
        List<string> lines = FieldRun.Load("SelectScene");
        // Set before the click, so the screen opens with a harvester stored; the tests then expect
        // Shown to be empty, so the stored name alone does not count as fitted.
        App.MgrData.ToolName = "YellowGetSeedCar";
        GameHost.Execute("click Field1");
        GameHost.Execute("wait 2.5");
        // Clear keeps the same list object that Host.Print adds to, so the caller still sees every
        // later line.
        lines.Clear();
        return lines;
    }

    /// <summary>
    /// Holds the tray tool, drags it by dx onto the link at (-2.5, 0) and lets go once it has settled.
    /// </summary>
    static void Attach(string tool, float dx) {
        GameHost.Execute("press " + tool);
        // For 犁工具2 resting at (-3, -4), dx 0.5 and dy 4 bring it to (-2.5, 0), the link; 犁工具1 at
        // (-6, -4) needs dx 3.5 for the same spot.
        GameHost.Execute("drag " + tool + " " + dx + " 4");
        GameHost.Execute("wait 1");
        GameHost.Execute("release " + tool);
        GameHost.Execute("wait 0.5");
    }

    static List<string> Shown() {
        List<string> names = new List<string>();
        foreach (GameObject tool in Object.FindObjectOfType<ToolsShow>().Tools) {
            if (tool.activeSelf) {
                names.Add(tool.name);
            }
        }
        return names;
    }

    [Fact]
    public void FreeToolAttachesLockedToolGoesBackAndGoDrivesIntoTheField() {
        List<string> lines = ToCarAssembly();
        Assert.Empty(Shown());
        Attach("犁工具2", 0.5f);
        // The locked tool asks the store, gets no weld sound, shows nothing, leaves GO hidden and
        // goes back to (-3, -4).
        Assert.Contains("[store] FullGame: not paid", lines);
        Assert.DoesNotContain("[sound] welding_short", lines);
        Assert.Empty(Shown());
        Assert.Null(GameObject.Find("GO"));
        Assert.Equal(new Vector3(-3, -4, 0), GameObject.Find("Tools/犁工具2").transform.position);

        Attach("犁工具1", 3.5f);
        Assert.Equal("犁工具1", App.MgrData.ToolName);
        Assert.Equal(new[] { "犁工具1" }, Shown());
        Assert.Null(GameObject.Find("Tools/犁工具1"));
        GameHost.Execute("click GO");
        GameHost.Execute("click GO");
        // Two clicks on GO leave the tractor Idel, and later only one select-button sound is
        // allowed, so the second click must do nothing.
        Assert.Equal(CarState.Idel, CarController._instance.carstate);
        GameHost.Execute("wait 1");
        GameHost.Execute("press Tractor");
        // Only the press after the 1 s wait starts AutoMove; 8 s later Field1 must be loaded with
        // the tool under the RedCar clone.
        Assert.Equal(CarState.AutoMove, CarController._instance.carstate);
        GameHost.Execute("wait 8");
        Assert.Equal("Field1", Application.loadedLevelName);
        Assert.Single(lines.FindAll(l => l == "[sound] select-button"));
        Assert.Single(lines.FindAll(l => l == "[scene] Field1"));
        Assert.NotNull(GameObject.Find("RedCar(Clone)/犁工具1"));
    }

    [Fact]
    public void RefusedToolSendsTheAttachedOneBackAndBothCanBeDraggedAgain() {
        ToCarAssembly();
        Attach("犁工具1", 3.5f);
        Attach("犁工具2", 0.5f);
        Assert.Empty(Shown());
        Assert.Null(GameObject.Find("GO"));
        // Refusing the second tool also sends the fitted 犁工具1 back to its tray spot, and the next
        // Attach shows that it can be fitted again.
        Assert.Equal(new Vector3(-6, -4, 0), GameObject.Find("Tools/犁工具1").transform.position);
        Attach("犁工具1", 3.5f);
        Assert.Equal(new[] { "犁工具1" }, Shown());
        Assert.NotNull(GameObject.Find("GO"));
    }

    [Fact]
    public void PaidToolReplacesTheAttachedOneWithoutAskingTheStore() {
        List<string> lines = ToCarAssembly();
        // Paid is set before any attach, so no [store] line may appear at all.
        Store.SetPaid("FullGame", true);
        Attach("犁工具1", 3.5f);
        Attach("犁工具2", 0.5f);
        Assert.DoesNotContain(lines, l => l.StartsWith("[store]"));
        Assert.Equal("犁工具2", App.MgrData.ToolName);
        Assert.Equal(new[] { "犁工具2" }, Shown());
        Assert.Null(GameObject.Find("Tools/犁工具2"));
        // The paid tool becomes the stored name and the one it replaced goes back to (-6, -4).
        Assert.Equal(new Vector3(-6, -4, 0), GameObject.Find("Tools/犁工具1").transform.position);
        Assert.NotNull(GameObject.Find("GO"));
    }
}
