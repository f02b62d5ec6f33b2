/*
 * Drifts each cloud right at a speed re-rolled every physics step between SpeedLeftlim and
 * SpeedRightLim. Past RightBorder the cloud fades out; once nearly transparent it jumps back to
 * LeftBorder and fades in again.
 */
using UnityEngine;

public class SelectCloud : MonoBehaviour
{
    public Transform[] Clouds;
    public float LeftBorder, RightBorder;
    public float SpeedLeftlim = .3f;
    public float SpeedRightLim = .9f;

    void FixedUpdate()
    {
        foreach (Transform ts in Clouds)
        {
            if (ts.localPosition.x > RightBorder)
            {
                ts.GetComponent<TweenAlpha>().PlayForward();
                // Waits until the SpriteRenderer alpha is 0.05 or less before wrapping, so the
                // cloud keeps moving right while it fades.
                if (ts.GetComponent<SpriteRenderer>().color.a <= .05F)
                {
                    ts.localPosition = new Vector3(LeftBorder, ts.localPosition.y, ts.localPosition.z);
                    ts.GetComponent<TweenAlpha>().PlayReverse();

                }
            }
            ts.Translate(Vector3.right * Random.Range(SpeedLeftlim, SpeedRightLim) * Time.deltaTime);
        }
    }
}
