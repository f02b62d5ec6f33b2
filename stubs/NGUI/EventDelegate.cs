// NGUI stand-in: EventDelegate, a method of a script named as the inspector names it, called by name.
using System;
using System.Reflection;
using UnityEngine;

[Serializable]
public class EventDelegate {
    [SerializeField] MonoBehaviour mTarget;
    [SerializeField] string mMethodName;

    public EventDelegate(MonoBehaviour target, string methodName) {
        mTarget = target;
        mMethodName = methodName;
    }

    public void Execute() {
        if (mTarget != null) {
            mTarget.GetType().GetMethod(mMethodName, BindingFlags.Instance | BindingFlags.Public).Invoke(mTarget, null);
        }
    }
}
