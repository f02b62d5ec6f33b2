// NGUI stand-in: tweens the local Euler angles from `from` to `to`.
using UnityEngine;

public class TweenRotation : UITweener {
    public Vector3 from;
    public Vector3 to;

    protected override void Sample(float factor) {
        transform.localEulerAngles = Vector3.Lerp(from, to, factor);
    }
}
