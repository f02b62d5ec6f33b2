/*
 * Sets up the left edge of the level. In the harvest land state the edge starts 1.5 units further
 * right. While a Car-layer collider touches LeftBox, the car cannot move left, its state becomes
 * DrafCar and the driver plays a scared reaction.
 */
using UnityEngine;

/// <summary>
/// 左边界控制和开头引导
/// </summary>
public class LeftBorder : MonoBehaviour {

    public float LeftBorderPos;//左边界横坐标

    public GameObject LeftBox;
	// Use this for initialization
	void Start () {

        if (App.MgrData.landState == LandState.harvest)
        {
            transform.position += new Vector3(1.5f, 0, 0);
        }
      

        Collider2DEvent.Get(LeftBox).Event_ColliderEnter2D += (go, other) =>
        {

            if (other.gameObject.layer == (int)LayerEnum.Car)
            {
				CarController._instance.CanLeftMove = false;
                CarController._instance.carstate = CarState.DrafCar;
                DriverAnimation._instance.BeScare();
            }
        };
        Collider2DEvent.Get(LeftBox).Event_ColliderExit2D += (go, other) =>
        {
            if (other.gameObject.layer == (int)LayerEnum.Car)
            {
                // Leaving only restores left movement; this handler does not reset carstate.
                CarController._instance.CanLeftMove = true;
            }
        };

       
	
	}
}
