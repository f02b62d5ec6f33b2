/*
 * Every 0.1 seconds, sorts Cow1Sp by world y with a bubble sort and hands out CowRenderNumber in
 * that order.
 */
using System.Collections;
using UnityEngine;

public class WhichCowShow : MonoBehaviour {

    ///动物层级跟随距离摄像机的台球改变而改变
    public SpriteRenderer[] Cow1Sp;
    public int[] CowRenderNumber;

    private void Start() {


        StartCoroutine(CowShowRender());
    }

    IEnumerator CowShowRender() {
        while (true) {
            for (int i = 0; i < Cow1Sp.Length - 1; i++) {
                for (int j = 0; j < Cow1Sp.Length - i - 1; j++) {
                    if (Cow1Sp[j].transform.position.y > Cow1Sp[j + 1].transform.position.y) {
                        var temp = Cow1Sp[j + 1];
                        Cow1Sp[j + 1] = Cow1Sp[j];
                        Cow1Sp[j] = temp;
                    }
                }
            }
            ChangeOrder();
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// The lowest cow gets CowRenderNumber[0]. For example, cows at y 2, 0 and 1 get entries 2, 0
    /// and 1.
    /// </summary>
    void ChangeOrder() {
        for (int i = 0; i < Cow1Sp.Length; i++) {
            Cow1Sp[i].sortingOrder = CowRenderNumber[i];
        }
    }

}
