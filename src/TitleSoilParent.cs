using UnityEngine;

/// <summary>
/// When a collider tagged Car enters, destroys every child object of this transform.
/// </summary>
public class TitleSoilParent : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Car")
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                Destroy(transform.GetChild(i).gameObject);
            }
        }
    }
}
