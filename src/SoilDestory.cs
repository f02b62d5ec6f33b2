/*
 * Destroys the GameObject it is attached to when DestoryGm is called.
 */
using UnityEngine;

public class SoilDestory : MonoBehaviour {
    public void DestoryGm()
    {
        Destroy(gameObject);
    }
}
