/*
 * Splashes water when something enters, ignoring ToughCar-tagged colliders and objects whose name
 * contains Spwan. If the child particle system is stopped, an entry plays a random splash clip and
 * starts the particles, and a waterfall also scares the driver. Waterfalls loop their particles,
 * restart them while something stays, and stop them when something leaves. Non-waterfalls ignore
 * stay and exit events.
 */
using UnityEngine;

public class WaterSplash : MonoBehaviour {

    string[] _WaterMusic = { "water_splash_1", "water_splash_2", "water_splash_3", "water_splash_4", "water_splash_5" };
    ParticleSystem Ps;
    public bool IsWaterFall=true;
	// Use this for initialization
    void Start()
    {
        Ps = GetComponentInChildren<ParticleSystem>();

        if (IsWaterFall)
        {
            Ps.loop = true;
        }

        Ps.startLifetime = 2;
    }
    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.tag == "ToughCar" || other.gameObject.name.Contains("Spwan"))
        {

            return;
        }

        if (Ps.isStopped)
        {
            // The upper bound is exclusive, so any of the clips can be chosen.
            App.MgrAudio.Play(_WaterMusic[Random.Range(0, _WaterMusic.Length)], false, 1, 1);
            if (IsWaterFall)
            {
                DriverAnimation._instance.BeScare();
            }
            Ps.Play();
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {

        if (other.tag == "ToughCar" || IsWaterFall == false || other.gameObject.name.Contains("Spwan"))
        {
            return;
        }
        if (Ps.isStopped)
        {
            Ps.Play();
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        // Exit does not skip Spwan-named objects, so their leaving can stop a waterfall.
        if (other.tag == "ToughCar" || IsWaterFall == false)
        {
            return;
        }
        if (Ps.isPlaying)
        {
            Ps.Stop();
        }
    }
}
