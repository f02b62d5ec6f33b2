/*
 * Tests the Pesticide field. The intro holds the camera at (14, 5, -10) while the Fade sprite
 * fades out, then snaps it to (2, 2, -10). The plane then goes from Stop to PlaneIdel, and from
 * then on the camera follows it. A second test checks which land objects each stage rebuilds.
 */
using UnityEngine;
using Xunit;

public class SprayingTests {
    [Fact]
    public void PlaneIsCreatedAndTheCameraIntroEndsAtPlaneIdel() {
        // No tool is given; Corn is the seed.
        FieldRun.Start("Pesticide", null, "Corn");
        Transform target = GameObject.Find("ExPlane(Clone)/CameraTarget").transform;
        Transform camera = Camera.main.transform;
        Assert.Equal(new Vector3(14, 5, -10), camera.position);
        SpriteRenderer fade = GameObject.Find("Fade").GetComponent<SpriteRenderer>();
        GameHost.Execute("wait 2.3");
        // Faded out over the intro's start, still waiting.
        Assert.InRange(fade.color.a, 0.4f, 0.8f);
        Assert.Equal(new Vector3(14, 5, -10), camera.position);
        Assert.Equal(ExPlaneState.Stop, ExPlaneParent._instance.planeState);

        // At 2.6 seconds the camera has snapped, the plane is still Stop, and within another 0.5
        // seconds it reaches PlaneIdel with the fade fully clear.
        GameHost.Execute("wait 0.3");
        Assert.Equal(new Vector3(2, 2, -10), camera.position);
        Assert.Equal(ExPlaneState.Stop, ExPlaneParent._instance.planeState);
        Assert.True(FieldRun.Until(() => ExPlaneParent._instance.planeState == ExPlaneState.PlaneIdel, 0.5f));
        Assert.Equal(0f, fade.color.a, 3);
        // From PlaneIdel on the camera keeps its place beside the plane.
        target.root.position += new Vector3(3, 0, 0);
        GameHost.Execute("wait 0.1");
        Assert.Equal(new Vector3(5, 2, -10), camera.position);
    }

    [Fact]
    public void EachStageRebuildsTheLandTheStageBeforeLeft() {
        // For each stage, the test checks which of the BlueSoilLand clone, GroundFill, Chili and
        // Stars clones, OldChili clone and harvestLand[0] must exist or be active. It also
        // requires the record's x to be 35 on harvest and 40 otherwise.
        foreach (string stage in new[] { "Waste", "Already", "Pesticide", "harvest" }) {
            FieldRun.Start(stage, null, "Chili", land: "BlueSoilLand");
            SoilParentPosRecord record = Object.FindObjectOfType<SoilParentPosRecord>();
            Assert.Equal(stage != "Waste", GameObject.Find("BlueSoilLand(Clone)") != null);
            Assert.Equal(stage == "Already" || stage == "harvest", record.GroundFill.activeSelf);
            Assert.Equal(stage == "Pesticide", GameObject.Find("Chili(Clone)") != null);
            Assert.Equal(stage == "Pesticide", GameObject.Find("Stars(Clone)") != null);
            Assert.Equal(stage == "harvest", GameObject.Find("OldChili(Clone)") != null);
            Assert.Equal(stage == "harvest", record.harvestLand[0].activeSelf);
            Assert.Equal(stage == "harvest" ? 35 : 40, record.transform.position.x, 3);
        }
    }
}
