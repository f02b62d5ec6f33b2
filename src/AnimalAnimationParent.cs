using UnityEngine;

/// <summary>
/// Base of the animals' state machines: AnimalActive runs the method of the current state each
/// fixed step.
/// </summary>
public class AnimalAnimationParent : MonoBehaviour {
    protected Animator _am;
    protected AnimalState AmState;

    /// <summary>
    /// Time spent in the current state, and how long the state lasts.
    /// </summary>
    protected float timer;
    protected float StateDuration;

    /// <summary>
    /// Local x limits of the walk, and the walk speed.
    /// </summary>
    public float LeftLimit;
    public float RightLimit;
    public float Smooth = 1f;

    /// <summary>
    /// The animals call it from their own Start.
    /// </summary>
    protected void Start() {
        _am = GetComponent<Animator>();
    }

    protected void AnimalActive() {
        switch (AmState) {
            case AnimalState.Eat: Eat(); break;
            case AnimalState.DownFoot: DownFoot(); break;
            case AnimalState.Walk: Walk(); break;
            case AnimalState.UpFoot: UpFoot(); break;
            case AnimalState.GotoRoom: GotoRoom(); break;
            case AnimalState.Sleep: Sleep(); break;
            case AnimalState.BackToPos: BackToPos(); break;
            case AnimalState.Jump: Jump(); break;
        }
    }

    protected virtual void DownFoot() { }
    protected virtual void Sleep() { }
    protected virtual void Walk() { }
    protected virtual void Eat() { }
    protected virtual void UpFoot() { }
    protected virtual void GotoRoom() { }
    protected virtual void BackToPos() { }
    protected virtual void Jump() { }
}
