/*
 * Two seconds after start, sets the body's drag to 40 to damp its motion.
 */
using UnityEngine;

public class Seed : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Invoke("DontRotate", 2.0f);
	}

    void DontRotate()
    {
        GetComponent<Rigidbody2D>().drag = 40;
    }
}
