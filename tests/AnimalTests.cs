/*
 * Runs the Waste field with no tool and checks the cow, deer and sheep through the animator bools
 * they set, their positions and the lines the game prints. Each test starts a fresh run with
 * FieldRun.Start, then moves time on with GameHost wait commands or FieldRun.Until, which steps
 * one frame at a time until its condition holds or the seconds run out. Shown joins an animal's
 * set bools into one string, so a set of those strings counts the distinct states seen; DriveTo
 * moves the tractor, which is what the deer test uses to make the deer react.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AnimalTests {
    /// <summary>
    /// The order here fixes the order of names in Shown's string, so the same combination of bools
    /// gives the same text and a HashSet counts it once.
    /// </summary>
    static readonly string[] Bools = { "Walk", "Eat", "Sleep", "Down", "Up", "Jump", "Call", "GotoRoom", "BackRoom" };

    /// <summary>
    /// The animator bools that are set, the state the animal shows.
    /// </summary>
    static string Shown(GameObject animal) {
        Animator am = animal.GetComponent<Animator>();
        // FindAll keeps Bools' order and tests each name with GetBool; with Walk and Eat set the
        // result is "Walk Eat", and with none set it is empty, which still counts as one state.
        return string.Join(" ", System.Array.FindAll(Bools, am.GetBool));
    }

    static bool Near(Transform t, Vector3 place) {
        // Distance is measured in 3D, so a difference in z also counts against the 0.06 margin.
        return Vector3.Distance(t.position, place) < 0.06f;
    }

    /// <summary>
    /// In either sheep stall: which one is free is kept across visits.
    /// </summary>
    static bool InStall(Transform sheep) {
        // Accepting either stall keeps the test independent of which stall the sheep was given on
        // this visit.
        return Near(sheep, GameObject.Find("SheepStall1").transform.position) || Near(sheep, GameObject.Find("SheepStall2").transform.position);
    }

    [Fact]
    public void CowDeerAndSheepChangeStateOverTimeAndAnswerAClick() {
        // No tool is fitted; lines collects every print from the field load on and is read by the
        // click sound checks below.
        List<string> lines = FieldRun.Start("Waste", null);
        GameObject[] animals = { GameObject.Find("Cow"), GameObject.Find("Deer"), GameObject.Find("Sheep") };
        HashSet<string>[] shown = new HashSet<string>[3];
        float[] start = new float[3];
        for (int a = 0; a < 3; a++) {
            shown[a] = new HashSet<string>();
            // Only x is kept: each animal must end the 12 s at a different x than it started.
            start[a] = animals[a].transform.position.x;
        }
        // 24 waits of 0.5 s give 12 s of game time, sampled after each wait, so a state held only
        // between two samples is not seen.
        for (int i = 0; i < 24; i++) {
            GameHost.Execute("wait 0.5");
            for (int a = 0; a < 3; a++) {
                shown[a].Add(Shown(animals[a]));
            }
        }
        for (int a = 0; a < 3; a++) {
            // Each animal must show at least two distinct bool combinations; its name is the
            // failure message.
            Assert.True(shown[a].Count >= 2, animals[a].name);
            Assert.NotEqual(start[a], animals[a].transform.position.x);
        }

        GameHost.Execute("click Cow");
        GameHost.Execute("click Sheep");
        GameHost.Execute("click Deer");
        // Sounds are matched by prefix only, so any cow_moo_ or sheep_ line passes.
        Assert.Contains(lines, l => l.StartsWith("[sound] cow_moo_"));
        Assert.Contains(lines, l => l.StartsWith("[sound] sheep_"));
        GameHost.Execute("wait 0.3");
        // animals[1] is the deer; Abs lets the check pass whichever sign its x scale has, and 1.3
        // must hold to 3 decimals 0.3 s after the click.
        Assert.Equal(1.3f, Mathf.Abs(animals[1].transform.localScale.x), 3);
    }

    [Fact]
    public void CowAndSheepComeBackFromTheShedByThemselves() {
        FieldRun.Start("Waste", null);
        Transform cow = GameObject.Find("Cow").transform;
        Transform sheep = GameObject.Find("Sheep").transform;
        // Home is the cow's parent's world position, taken before any click; the sheep's home is
        // fixed at (-2, 0.3, 0) from it.
        Vector3 cowHome = cow.parent.position;
        Vector3 sheepHome = cowHome + new Vector3(-2, 0.3f, 0);
        GameHost.Execute("click Cow");
        GameHost.Execute("click Sheep");
        Vector3 stall = GameObject.Find("CowStall").transform.position;
        Assert.True(FieldRun.Until(() => Near(cow, stall), 15));
        // The cow leaves its stall 6 to 8 s later, the sheep sleeps 5 to 8 s in its stall first.
        Assert.False(FieldRun.Until(() => !Near(cow, stall), 5.9f));
        // With the line before, the cow must leave between 5.9 and 8.1 s after arriving, which
        // brackets the 6 to 8 s above.
        Assert.True(FieldRun.Until(() => !Near(cow, stall), 2.2f));
        // At the moment the cow leaves, the sheep must already be in a stall.
        Assert.True(InStall(sheep));
        Assert.True(FieldRun.Until(() => Near(cow, cowHome), 15));
        // The sheep's 15 s only start once the cow has reached home.
        Assert.True(FieldRun.Until(() => Near(sheep, sheepHome), 15));
    }

    [Fact]
    public void DeerFleesWhenSeenWalksAgainOffScreenAndThenJumpsWhenClicked() {
        FieldRun.Start("Waste", null);
        Animator deer = GameObject.Find("Deer").GetComponent<Animator>();
        // Before it has fled a click only zooms.
        GameHost.Execute("click Deer");
        GameHost.Execute("wait 0.1");
        Assert.False(deer.GetBool("Jump"));
        // Driving the tractor past x = 9 is what the test expects to set Jump within 1.5 s.
        FieldRun.DriveTo(9);
        Assert.True(FieldRun.Until(() => deer.GetBool("Jump"), 1.5f));
        // Past x = 28 the deer must be walking again within 2 s.
        FieldRun.DriveTo(28);
        Assert.True(FieldRun.Until(() => deer.GetBool("Walk"), 2));

        GameHost.Execute("click Deer");
        // After the flight a click sets Jump at once; it still holds 0.7 s later and must give way
        // to Walk before 1.0 s.
        Assert.True(deer.GetBool("Jump"));
        GameHost.Execute("wait 0.7");
        Assert.True(deer.GetBool("Jump"));
        Assert.True(FieldRun.Until(() => deer.GetBool("Walk"), 0.3f));
    }
}
