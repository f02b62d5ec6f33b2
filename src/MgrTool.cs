using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Small helpers that need a coroutine host.
/// </summary>
public class MgrTool : MonoBehaviour {
    const float ShakeTime = 0.3f;

    /// <summary>
    /// Shakes the object sideways for 0.3 s after delay. The shake is added to the position step
    /// by step, so it does not fight a move that runs at the same time.
    /// </summary>
    public void TweenShake(GameObject go, float delay = 0f) {
        StartCoroutine(Shake(go.transform, delay));
    }

    public void YieldMethod(float delay, Action action) {
        StartCoroutine(Yield(delay, action));
    }

    IEnumerator Shake(Transform t, float delay) {
        yield return new WaitForSeconds(delay);
        float x = 0;
        for (float time = 0; time < ShakeTime; time += Time.deltaTime) {
            if (t == null) {
                yield break;
            }
            float next = 0.1f * (float)Math.Sin(time * 60f) * (1 - time / ShakeTime);
            t.localPosition += new Vector3(next - x, 0, 0);
            x = next;
            yield return null;
        }
        if (t != null) {
            t.localPosition -= new Vector3(x, 0, 0);
        }
    }

    IEnumerator Yield(float delay, Action action) {
        yield return new WaitForSeconds(delay);
        action();
    }
}
