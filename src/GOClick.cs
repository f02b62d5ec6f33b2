/*
 * Runs a one-time start sequence when its GameObject is clicked: a scale bounce, a reversed
 * position tween, then the car drives on its own and the next scene is loaded once the car reaches
 * x 26. The click also deactivates every active LinkSign object, so no more tools can be linked.
 */
using System.Collections;
using UnityEngine;

public class GOClick : MonoBehaviour {
    bool IsClick;

    TweenScale Ts;

    TweenPosition Tp;
    private void Start() {
        Ts = gameObject.GetComponent<TweenScale>();
        Tp = GetComponent<TweenPosition>();
        AssemblyControl.Get(gameObject).OnClickEnent+= delegate (GameObject go) {
            // Only the first click counts, because IsClick is never cleared.
            if (IsClick) {
                return;
            }

            StartCoroutine(Click());

            IsClick = true;
            CantPinjie();
        };
    }


    IEnumerator CarMove() {
        App.MgrAudio.Play("tractor_loop",true);
        CarController._instance.carstate = CarState.AutoMove;
        while (true) {
            // Polled every 0.1 seconds while the car drives itself.
            if (CarController._instance.transform.position.x >= 26) {
                App.MgrLevel.Load(App.MgrData.SceneName, 0.5f, LoadType.LoadingCacheStreamFadeInAsync);
            }
            yield return new WaitForSeconds(0.1f);
        }
    }


    IEnumerator Click() {
        App.MgrAudio.Play("select-button");
        Ts.ResetToBeginning();
        Ts.PlayForward();
        // Waits for the scale bounce to finish before the position tween starts, and waits for
        // that tween before the car moves.
        yield return new WaitForSeconds(Ts.duration);
        App.MgrAudio.Play("tractor_speed_up");
        Tp.PlayReverse();
        yield return new WaitForSeconds(Tp.duration);
        StartCoroutine(CarMove());
    }




    void CantPinjie() {
        GameObject[] LinkGms = GameObject.FindGameObjectsWithTag("LinkSign");
        for (int i = 0; i < LinkGms.Length; i++) {
            LinkGms[i].SetActive(false);
        }
    }
}
