/*
 * When a collider tagged Star enters, cheers the driver, plays a coin sound, starts the Dispeer
 * animation and destroys this object 0.62 seconds later.
 */
using UnityEngine;

public class Star : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag =="Star")
        {
            DriverAnimation._instance.BeHappy();
            App.MgrAudio.MultPlay("coin_magic", 1, 1);
            GetComponent<Animator>().SetBool("Dispeer", true);
            Destroy(gameObject, 0.62f);
        }
    }
}
