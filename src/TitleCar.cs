/*
 * Drives the title car by applying wheel torque every physics step. Full MaxForce is applied up to
 * an x speed of 5, a third of it above that, and none once the body's x velocity exceeds MaxSpeed.
 */
using UnityEngine;

public class TitleCar : MonoBehaviour {
    public float MaxSpeed;
    public Rigidbody2D[] Wheels;
    [Range(-1f, 1f)]
    public float speed;
    public float velocity;
    public Rigidbody2D CarBody;
    public float MaxForce = 50;
    float WheelForce = 10;
    private float[] WheelsRadius = new float[2];

    void Start()
    {
        for (int i = 0; i < WheelsRadius.Length; i++)
        {
            WheelsRadius[i] = Wheels[i].GetComponent<CircleCollider2D>().radius;
        }
    }

    void FixedUpdate()
    {
        AutoMove();
    }

    void AutoMove()
    {
        WheelForce = MaxForce;
        if (CarBody.velocity.x > MaxSpeed)
            return;
        if (CarBody.velocity.x > 5)
            WheelForce = MaxForce / 3;
        for (int i = 0; i < Wheels.Length; i++)
        {
            Wheels[i].fixedAngle = false;
            Wheels[i].angularDrag = 20f;

            // Torque grows as the wheel radius shrinks: with force 50 and radius 0.5, the torque
            // is -50 / 0.5 * 10 = -1000. The negative sign spins the wheel clockwise, rolling the
            // car toward +x.
            Wheels[i].AddTorque(-WheelForce / WheelsRadius[i] * 10f);
        }
    }
}
