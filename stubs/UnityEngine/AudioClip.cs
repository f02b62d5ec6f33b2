// Engine stand-in: UnityEngine.AudioClip, a blank sound known by its name.
namespace UnityEngine {
    /// <summary>A blank sound of one second.</summary>
    public class AudioClip : Object {
        internal AudioClip(string name) { this.name = name; }

        public float length { get { return 1f; } }
    }
}
