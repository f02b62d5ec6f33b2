/*
 * Every 0.05 seconds moves the particle system toward its moving look. The emission rate rises by
 * 30 × fixedDeltaTime up to RateMove, the start lifetime falls by 0.5 × fixedDeltaTime down to
 * MoveLife, and the gravity modifier is set to Grivatyscal.
 */
using UnityEngine;
using System.Collections;

public class TitleSmoke : MonoBehaviour
{
    ParticleSystem RedSmokePs;
    public float Grivatyscal = -0.2f;
    public float SatrtGrivatyScal = -0.2f;
    public float RateMove = 50f;
    public float RateNormal = 20f;
    public float NOrmalLife = .5f;
    public float MoveLife = .4f;

    // Use this for initialization
    void Start()
    {
        RedSmokePs = GetComponent<ParticleSystem>();
        StartCoroutine(PsControl());
    }

    IEnumerator PsControl()
    {
        while (true)
        {
            //forward
            RedSmokePs.emissionRate += 30 * Time.fixedDeltaTime;
            if (RedSmokePs.emissionRate > RateMove)
            {
                RedSmokePs.emissionRate = RateMove;
            }
            RedSmokePs.startLifetime -= .5f * Time.fixedDeltaTime;
            if (RedSmokePs.startLifetime <= MoveLife)
            {
                RedSmokePs.startLifetime = MoveLife;
            }

            RedSmokePs.gravityModifier = Grivatyscal;


            yield return new WaitForSeconds(0.05f);
        }
    }
}
