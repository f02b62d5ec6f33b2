/*
 * Activates Seeds while this object is visible to any camera and deactivates it otherwise.
 */
using UnityEngine;

public class SeedShow : MonoBehaviour {
    public GameObject Seeds;

    void OnBecameVisible()
    {
        Seeds.SetActive(true);
    }
    void OnBecameInvisible()
    {
        Seeds.SetActive(false);
    }
}
