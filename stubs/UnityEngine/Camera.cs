// Engine stand-in: UnityEngine.Camera, an orthographic 2D view over the 1280x720 screen.
namespace UnityEngine {
    /// <summary>An orthographic camera looking down -z at its x, y position.</summary>
    public class Camera : Behaviour {
        public float orthographicSize = 5f;

        /// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
        public static Camera main {
            get {
                foreach (GameObject go in Host.objects) {
                    if (go.tag != "MainCamera" || !go.IsLive) continue;
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        float HalfWidth { get { return orthographicSize * Screen.width / Screen.height; } }

        /// <summary>Screen pixels from the bottom left; z is the distance in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position) {
            Vector3 d = position - transform.position;
            return new Vector3((d.x / HalfWidth + 1f) * Screen.width / 2f, (d.y / orthographicSize + 1f) * Screen.height / 2f, d.z);
        }

        internal bool Sees(Vector3 position) {
            Vector3 d = position - transform.position;
            return Mathf.Abs(d.x) <= HalfWidth && Mathf.Abs(d.y) <= orthographicSize;
        }
    }
}
