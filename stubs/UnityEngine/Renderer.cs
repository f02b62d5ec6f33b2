// Engine stand-in: UnityEngine.Renderer, draws nothing; tracks whether the main camera sees its object.
using System;

namespace UnityEngine {
    /// <summary>
    /// Draws nothing. Once per frame it checks whether its object's position is in the main camera's
    /// view and sends OnBecameVisible / OnBecameInvisible to the object's scripts when that changes.
    /// </summary>
    public class Renderer : Component {
        public bool enabled = true;
        public int sortingOrder;
        [NonSerialized] bool visible;

        internal static void CheckVisibility() {
            Camera cam = Camera.main;
            foreach (GameObject go in Host.objects.ToArray()) {
                if (go.destroyed || go.IsAsset) continue;
                bool live = go.activeInHierarchy;
                foreach (Renderer r in go.GetComponents<Renderer>()) {
                    bool now = live && r.enabled && cam != null && cam.Sees(go.transform.position);
                    if (now == r.visible) continue;
                    r.visible = now;
                    if (live && !r.destroyed) Host.Send(go, now ? "OnBecameVisible" : "OnBecameInvisible", null, false);
                }
            }
        }
    }
}
