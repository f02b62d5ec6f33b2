/*
 * Lays a trail of soil behind the title car. A SpwanSoil trigger turns on the effects, spawns a
 * piece, caps the car's MaxSpeed at 4 and starts a loop that drops a piece every SpwanDis of
 * rightward travel. A StopSpwanSoil trigger drops a final piece, turns the effects off, restores
 * MaxSpeed and stops the loop.
 */
using UnityEngine;
using System.Collections;

public class TitleSoilSpwan : MonoBehaviour
{

    public float MaxSpeed;
    public SpriteRenderer AnRender;
    public ParticleSystem LandPs;
    float SpwanDis = 1f;
    /// <summary>
    /// Latest piece spawned; SpwanSoil measures from it, so it has to be assigned before that
    /// coroutine starts.
    /// </summary>
    GameObject go;

    public GameObject Soil2;
    Transform SoilParent;


    void Start()
    {
        SoilParent = GameObject.Find("SoilParent").transform;
    }

    void OnTriggerEnter2D(Collider2D other)
    {


        if (other.tag == "SpwanSoil")
        {
            other.gameObject.SetActive(false);
            AnRender.enabled = true;            
            LandPs.Play();
            go = Instantiate(Soil2, transform.position, Quaternion.identity) as GameObject;
            go.name = Soil2.name;
            go.transform.parent = SoilParent;
            transform.root.GetComponent<TitleCar>().MaxSpeed = 4;         
            // Started by name so the string-based StopCoroutine below can stop it.
            StartCoroutine("SpwanSoil");
        }
        if (other.tag == "StopSpwanSoil")
        {
            
            // A new local, so the field go keeps referring to the last piece spawned before this
            // one.
            GameObject go = Instantiate(Soil2, transform.position, Quaternion.identity) as GameObject;
            go.name = Soil2.name;
            go.transform.parent = SoilParent; 
            if (LandPs.isPlaying)
            {
                LandPs.Stop();
            }
            AnRender.enabled = false;
            transform.root.GetComponent<TitleCar>().MaxSpeed = MaxSpeed;          
            StopCoroutine("SpwanSoil");
            other.gameObject.SetActive(false);

        }
    }

    IEnumerator SpwanSoil()
    {
        while (true)
        {
            // Only rightward x distance counts: with SpwanDis 1 and a piece at x 5, the next piece
            // drops once this object reaches x 6.
            if (transform.position.x - go.transform.position.x >= SpwanDis)
            {
                if (LandPs.isStopped)
                {
                    LandPs.Play();
                }
                go = Instantiate(Soil2, transform.position, Quaternion.identity) as GameObject;
                go.name = Soil2.name;
                go.transform.parent = SoilParent;
            }
            yield return new WaitForFixedUpdate();
        }
    }

}
