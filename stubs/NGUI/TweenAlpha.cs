// NGUI stand-in: tweens the alpha of the object's sprite colour from `from` to `to`.
using UnityEngine;

public class TweenAlpha : UITweener {
    public float from = 1f;
    public float to = 1f;

    protected override void Sample(float factor) {
        SpriteRenderer sprite = GetComponent<SpriteRenderer>();
        if (sprite == null) {
            return;
        }
        Color c = sprite.color;
        c.a = Mathf.Lerp(from, to, factor);
        sprite.color = c;
    }
}
