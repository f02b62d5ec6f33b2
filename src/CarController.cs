using UnityEngine;

/// <summary>
/// The tractor. Each fixed step its state decides the drive on CarBody; the player sets the
/// state by pressing and dragging the car. A car stopped by CarStop takes no press or drag until a
/// game script hands it back by setting another state.
/// </summary>
public class CarController : MonoBehaviour {
    public static CarController _instance;

    public CarState carstate = CarState.Idel;

    /// <summary>
    /// The chassis; the car's own body when not set.
    /// </summary>
    public Rigidbody2D CarBody;

    /// <summary>
    /// Tool scripts lower these while working and put back what they read at their start.
    /// </summary>
    public float MaxSpeed = 6f;
    public float MaxForce = 30f;

    /// <summary>
    /// Cleared while the car touches the left border box.
    /// </summary>
    public bool CanLeftMove = true;

    /// <summary>
    /// Set while the camera stands at its left limit.
    /// </summary>
    public bool IsBeLeft;

    /// <summary>
    /// Set by CarStop: the idle car then stays out of the player's hand.
    /// </summary>
    bool IsStop;

    void Awake() {
        _instance = this;
        if (CarBody == null) {
            CarBody = GetComponent<Rigidbody2D>();
        }
    }

    void Start() {
        // The tool attached in CarAssembly is the one shown and working; the assembly (Transfer)
        // itself starts bare.
        ToolsShow ts = GetComponentInChildren<ToolsShow>();
        if (ts != null && FindObjectOfType<Transfer>() == null) {
            ts.ToolShow(App.MgrData.ToolName);
        }
    }

    void FixedUpdate() {
        switch (carstate) {
            case CarState.AutoMove:
            case CarState.RightMove:
            case CarState.Accelerate:
            case CarState.DrafCar:
                if (CarBody.velocity.x < MaxSpeed) {
                    CarBody.AddForce(Vector2.right * MaxForce);
                }
                break;
            case CarState.LeftMove:
                if (CanLeftMove && !IsBeLeft && CarBody.velocity.x > -MaxSpeed) {
                    CarBody.AddForce(-Vector2.right * MaxForce);
                }
                break;
        }
    }

    /// <summary>
    /// Stops the body and leaves the car idle, out of the player's hand.
    /// </summary>
    public void CarStop() {
        CarBody.velocity = Vector2.zero;
        carstate = CarState.Idel;
        IsStop = true;
    }

    /// <summary>
    /// True while a bridge carries the car: the body then only follows its parent.
    /// </summary>
    public void DragCar(bool drag) {
        CarBody.isKinematic = drag;
    }

    bool InPlayerHand() {
        return !(IsStop && carstate == CarState.Idel) && carstate != CarState.AutoMove && carstate != CarState.LoseControl && carstate != CarState.GrowSeed;
    }

    void OnPress(bool isPress) {
        if (InPlayerHand()) {
            carstate = isPress ? CarState.DrafCar : CarState.NoDrafCar;
        }
    }

    /// <summary>
    /// Dragging left backs the car up; dragging right again drives it on.
    /// </summary>
    void OnDrag(Vector2 delta) {
        if (InPlayerHand() && delta.x != 0) {
            carstate = delta.x < 0 ? CarState.LeftMove : CarState.DrafCar;
        }
    }
}
