/*
 * Hides this sprite, plays the corn particles if stopped, then after 0.7 seconds rewinds the
 * position tween and returns the object to the pool.
 */
using UnityEngine;

public class GetCorn : MonoBehaviour {


    public ParticleSystem CornPs;

    public void CornDrop()
    {
        GetComponent<SpriteRenderer>().enabled = false;
        if (CornPs.isStopped) CornPs.Play();
        Invoke("BeCanSee", 0.7f);
    }

    void BeCanSee()
    {
        GetComponent<TweenPosition>().ResetToBeginning();
        FindObjectOfType<YellowGetSeed>().ReturnTopool(gameObject);
    }


}
