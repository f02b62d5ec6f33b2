/*
 * Forwards a click on its GameObject to every handler subscribed to OnClickEnent, passing that
 * GameObject along.
 */
using UnityEngine;
public class AssemblyControl : MonoBehaviour {
    public delegate void OnClickDelegate(GameObject go);

    public OnClickDelegate OnClickEnent;

    Transform ToolsParent;

    public static AssemblyControl Get(GameObject go) {
        AssemblyControl listener = go.GetComponent<AssemblyControl>();
        // Adds the component only when it is missing, so repeated calls share one listener.
        if (listener == null) listener = go.AddComponent<AssemblyControl>();
        return listener;
    }
    void OnClick() {
        if (OnClickEnent != null)
            OnClickEnent(gameObject);
    }



}
