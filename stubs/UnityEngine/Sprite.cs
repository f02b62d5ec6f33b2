// Engine stand-in: UnityEngine.Sprite, blank art known by its name.
namespace UnityEngine {
    /// <summary>A blank sprite.</summary>
    public class Sprite : Object {
        internal Sprite(string name) { this.name = name; }
    }
}
