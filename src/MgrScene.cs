using UnityEngine;

/// <summary>
/// Base of the scene managers.
/// </summary>
public class MgrScene : MonoBehaviour {
}
