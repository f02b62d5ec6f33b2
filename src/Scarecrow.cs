/*
 * Throws the scarecrow along an arc to TargetTs the first time it becomes visible, then destroys
 * it. Each physics step adds a constant Speed plus a Gravity term that grows with elapsed time.
 */
using System.Collections;
using UnityEngine;

public class Scarecrow : MonoBehaviour {

    public Transform TargetTs;
    public float timer = 1f;
    public int GrivatyScal = 50;
    Vector2 Speed;
    Vector2 Gravity;
    bool drop;
    bool fly;
    private void Start() {



        // Picks a start velocity that lands near TargetTs after timer seconds. Gravity grows as
        // GrivatyScal times t, so y moves Speed.y times t plus half of GrivatyScal times t
        // squared. With timer 1, GrivatyScal 50 and equal heights, Speed.y is -25, so the path
        // dips and then comes back up.
        Speed = new Vector2((TargetTs.position.x - transform.position.x) / timer,
           (TargetTs.position.y - transform.position.y) / timer - 0.5f * GrivatyScal * timer);

    }

    IEnumerator ScareCrowMove() {

        yield return new WaitForSeconds(1);
        App.MgrAudio.Play("blink-appear-ding");
        Gravity = Vector2.zero;
        float FlyTime = 0;
        while (true) {
            FlyTime += Time.fixedDeltaTime;
            Gravity.y = GrivatyScal * FlyTime;
            transform.Translate(Speed * Time.fixedDeltaTime);

            // The second sound plays once, halfway through the flight.
            if (FlyTime >= 0.5f * timer && !drop) {
                drop = true;
                App.MgrAudio.Play("whoosh_fly_away");
            }
            transform.Translate(Gravity * Time.fixedDeltaTime);

            if (FlyTime >= timer) {
                break;
            }
            yield return new WaitForFixedUpdate();
        }
        Destroy(gameObject);
        yield break;

    }

    /// <summary>
    /// The first time the renderer comes into view the flight coroutine starts and the driver plays
    /// the scared reaction.
    /// </summary>
    private void OnBecameVisible() {
        if (fly) {
            return;
        }
        fly = true;
        StartCoroutine(ScareCrowMove());
        DriverAnimation._instance.BeScare();
    }




}
