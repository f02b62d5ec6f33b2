/*
 * When a collider tagged Car enters, activates every SoilTrigger object and moves TransLateTs 100
 * units along x. Further entries are then ignored for two seconds.
 */
using UnityEngine;
using System.Collections;

public class LandTranslate : MonoBehaviour
{
    public Transform TransLateTs;
    public GameObject[] SoilTrigger;
    bool IsCanTranslate = true;
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Car" && IsCanTranslate)
        {
            StartCoroutine(Translate());
        }

    }

    IEnumerator Translate()
    {
        // Cleared before the wait, so a car entering again during those two seconds starts no
        // second coroutine.
        IsCanTranslate = false;

        for (int i = 0; i < SoilTrigger.Length; i++)
        {
            SoilTrigger[i].SetActive(true);
        }
        TransLateTs.position += new Vector3(100f, 0, 0);

        yield return new WaitForSeconds(2f);

        IsCanTranslate = true;

    }
}
