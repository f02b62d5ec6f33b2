/*
 * Each physics step copies AnotherWhell's local rotation onto this wheel, so both turn together.
 */
using UnityEngine;

public class CloserLidiWheel : MonoBehaviour {
    
    public Transform AnotherWhell;

    private  void FixedUpdate()
    {
        this.transform.localEulerAngles = this.AnotherWhell.localEulerAngles;
    }
}
