using UnityEngine;

/// <summary>
/// On each tool of the car assembly.
/// </summary>
public class MgrCarTools : MonoBehaviour {
    /// <summary>
    /// A free tool attaches without the unlock check.
    /// </summary>
    public bool IsFree;
}
