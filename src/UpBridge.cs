/*
 * Moves a bridge between two positions while carrying the car. The car entering the Right trigger
 * runs Up, and entering Left runs Down. Each scares the driver, parents the car to PT, hides the
 * trigger just used, puts the car in LoseControl with zero velocity and calls DragCar(true). After
 * half a second it plays HorTp and then VerTp, forward for Up and in reverse for Down, waiting
 * each tween's duration. It then restores Normal control, unparents the car, calls DragCar(false)
 * and shows the opposite trigger.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 抬升桥面
/// </summary>
public class UpBridge : MonoBehaviour {

    public TweenPosition HorTp, VerTp;

    public GameObject Left, Right;

    public Transform PT;
	// Use this for initialization
	void Start () {
        Collider2DEvent.Get(Left).Event_TriggerEnter2D += (go, other) => 
        {
            if (other.gameObject.layer == (int)LayerEnum.Car)
            {
                DriverAnimation._instance.BeScare();

                StartCoroutine(Down());
            }
        };

        Collider2DEvent.Get(Right).Event_TriggerEnter2D += (go, other) => 
        {
            if (other.gameObject.layer == (int)LayerEnum.Car)
            {
                DriverAnimation._instance.BeScare();

                StartCoroutine(Up());
            }
        };

	
	}
	
	IEnumerator Up()
    {
        CarController._instance.transform.parent = PT;
        // Hiding Right stops the same crossing from starting Up again; only Down shows it again,
        // at its end.
        Right.SetActive(false);
        CarController._instance.carstate = CarState.LoseControl;
        CarController._instance.CarBody.velocity = Vector2.zero;

        CarController._instance.DragCar(true);
		yield return new WaitForSeconds(0.5f);
        App.MgrAudio.MultPlay("bridge_change", 1, 1);
        HorTp.PlayForward();
        yield return new WaitForSeconds(HorTp.duration);
        VerTp.PlayForward();
        yield return new WaitForSeconds(VerTp.duration);

        CarController._instance.carstate = CarState.Normal;
        Left.SetActive(true);
        CarController._instance.transform.parent = null;
        CarController._instance.DragCar(false);
    }

    IEnumerator Down()
    {
        CarController._instance.transform.parent = PT;
        Left.SetActive(false);
        CarController._instance.carstate = CarState.LoseControl;
        CarController._instance.CarBody.velocity = Vector2.zero;

        CarController._instance.DragCar(true);
		yield return new WaitForSeconds(0.5f);
        App.MgrAudio.MultPlay("bridge_change", 1, 1);
        HorTp.PlayReverse();
        yield return new WaitForSeconds(HorTp.duration);
        VerTp.PlayReverse();
        yield return new WaitForSeconds(VerTp.duration);

        CarController._instance.carstate = CarState.Normal;
        Right.SetActive(true);
        CarController._instance.transform.parent = null;
        CarController._instance.DragCar(false);
    }
}
