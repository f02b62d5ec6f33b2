using UnityEngine;

/// <summary>
/// On the plane's root.
/// </summary>
public class ExPlane : MonoBehaviour {
    /// <summary>
    /// Above 0 while the plane still speeds up; the camera then moves on to the climb view.
    /// </summary>
    public float AddSpeedForce;
}
