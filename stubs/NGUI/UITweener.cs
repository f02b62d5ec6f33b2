// NGUI stand-in (outside code, not on NuGet): a small working tween base. While enabled it moves its factor
// from 0 to 1 (or back) over `duration` seconds each frame and samples the subclass's value at it.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour {
    public enum Style {
        Once,
        PingPong,
    }

    public Style style = Style.Once;

    public float duration = 1f;

    /// <summary>
    /// Called when a Once tween reaches its end.
    /// </summary>
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    float mFactor;
    float mDirection = 1f;

    public void PlayForward() {
        mDirection = 1f;
        enabled = true;
    }

    public void PlayReverse() {
        mDirection = -1f;
        enabled = true;
    }

    /// <summary>
    /// Back to the start of the current direction, sampled at once.
    /// </summary>
    public void ResetToBeginning() {
        mFactor = mDirection < 0 ? 1f : 0f;
        Sample(mFactor);
    }

    void Update() {
        mFactor += duration > 0f ? mDirection * Time.deltaTime / duration : mDirection;
        if (style == Style.PingPong) {
            if (mFactor > 1f) {
                mFactor = 2f - mFactor;
                mDirection = -1f;
            } else if (mFactor < 0f) {
                mFactor = -mFactor;
                mDirection = 1f;
            }
        } else if (mFactor >= 1f || mFactor <= 0f) {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor);
            enabled = false;
            foreach (EventDelegate d in onFinished) {
                d.Execute();
            }
            return;
        }
        Sample(mFactor);
    }

    protected abstract void Sample(float factor);
}
