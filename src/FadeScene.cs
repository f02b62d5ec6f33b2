using UnityEngine;

/// <summary>
/// Fades a scene in: a black cover in front of the main camera turns clear, then goes away.
/// </summary>
public static class FadeScene {
    const float FadeTime = 0.5f;

    public static void FadeIn() {
        GameObject cover = new GameObject("FadeScene");
        cover.transform.parent = Camera.main.transform;
        cover.transform.localPosition = new Vector3(0, 0, 1);
        SpriteRenderer render = cover.AddComponent<SpriteRenderer>();
        render.color = Color.black;
        render.sortingOrder = 1000;
        TweenAlpha ta = cover.AddComponent<TweenAlpha>();
        ta.from = 1f;
        ta.to = 0f;
        ta.duration = FadeTime;
        ta.PlayForward();
        Object.Destroy(cover, FadeTime);
    }
}
