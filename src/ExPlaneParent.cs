using UnityEngine;

/// <summary>
/// The crop-spraying plane, as the camera sees it: its flight state and the camera mode it asks
/// for. The flight itself is not in this code.
/// </summary>
public class ExPlaneParent : MonoBehaviour {
    public enum ControlPlaneCameraState {
        Normal,
        Uping,
        addSpeed,
        Loading,
        Stop,
    }

    public static ExPlaneParent _instance;

    /// <summary>
    /// Stop until the camera's intro ends and sets PlaneIdel, so the camera holds the intro view.
    /// </summary>
    public ExPlaneState planeState = ExPlaneState.Stop;

    public ControlPlaneCameraState planeCamrea = ControlPlaneCameraState.Stop;

    /// <summary>
    /// True while the plane slows down: the camera then plays the low engine sound.
    /// </summary>
    public bool IsReduce;

    /// <summary>
    /// Screen x of the camera when the intro ended.
    /// </summary>
    public float CenterPosx;

    void Awake() {
        _instance = this;
    }
}
