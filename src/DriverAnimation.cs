using UnityEngine;

/// <summary>
/// The driver on the tractor, reacting to what happens.
/// </summary>
public class DriverAnimation : MonoBehaviour {
    public static DriverAnimation _instance;

    Animator _am;

    void Awake() {
        _instance = this;
        _am = GetComponent<Animator>();
    }

    public void BeHappy() {
        _am.Play("Happy");
    }

    public void BeScare() {
        _am.Play("Scare");
    }
}
