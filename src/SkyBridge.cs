/*
 * Collapses a hanging bridge under the car. When a Car-layer collider enters, the driver is scared
 * and every body in Rgs turns dynamic, with its box collider switched to a trigger, so the planks
 * fall away. YSpeedLimit then runs for about two seconds of fixed steps, pushing the car back
 * toward level, capping its downward speed and slowing it while it moves right fast. In the
 * Pesticide land state the bridge sprite draws at sorting order 5.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 悬空桥
/// </summary>
public class SkyBridge : MonoBehaviour {

    public Rigidbody2D[] Rgs;

    public SpriteRenderer BridgeRender;
	// Use this for initialization
	void Start () {

        if (App.MgrData.landState == LandState.Pesticide)
        {
            BridgeRender.sortingOrder = 5;
        }
	}
	
	void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.layer == (int)LayerEnum.Car)
        {
            DriverAnimation._instance.BeScare();

            for (int i = 0; i < Rgs.Length; i++)
            {
                Rgs[i].isKinematic = false;
                Rgs[i].GetComponent<BoxCollider2D>().isTrigger = true;
            }

            StartCoroutine(YSpeedLimit());
        }
    }


    float speedLimit = 8;

    /// <summary>
    /// 悬空桥速度限制协同
    /// </summary>
    IEnumerator YSpeedLimit()
    {
        // The downward cap is 7 when a BlueCarGrowSeed exists in the scene, else 8.
        if (GameObject.FindObjectOfType<BlueCarGrowSeed>() != null)
        {
            speedLimit = 7;
        }
        else
        {
            speedLimit = 8;
        }

        float timer = 0;
        while (true)
        {

            timer += Time.fixedDeltaTime;

            //将小车角度换算到-180到180
            float angle = CarController._instance.CarBody.transform.localEulerAngles.z;

            // Example: 350 becomes -10, which is inside ±12, so no torque is added; 20 gives a
            // torque of -160.
            if (angle > 180)
            {
                angle -= 360;
            }

            if (angle < -12 || angle > 12)
            {
                //根据角度给小车一定的力让小车回到水平方向
                CarController._instance.CarBody.AddTorque(-angle * 8);
            }

            //小车Y方向速度限制
            if (CarController._instance.CarBody.velocity.y < -speedLimit)
            {
                CarController._instance.CarBody.velocity = new Vector2(CarController._instance.CarBody.velocity.x, -speedLimit);
            }

           

            if(CarController._instance.CarBody.velocity.x >= 6)
            {
                CarController._instance.CarBody.velocity -= new Vector2(5 *Time.deltaTime, 0);
            }
            if (timer > 2)
            {
                break;
            }
            yield return new WaitForFixedUpdate();
        }
    }

}
