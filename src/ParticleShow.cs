/*
 * Applies Order as the sorting order of this object's particle renderer at start.
 */
using UnityEngine;

public class ParticleShow : MonoBehaviour {
    public int Order;

    ParticleSystem ps;
	// Use this for initialization
	void Start () {
        ps = GetComponent<ParticleSystem>();
        ps.renderer.sortingOrder = Order;
	}
	

}
