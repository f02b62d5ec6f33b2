// Engine stand-in: UnityEngine.SpriteRenderer, a renderer with a sprite and a colour.
namespace UnityEngine {
    /// <summary>Draws a sprite (nothing here) tinted by color.</summary>
    public class SpriteRenderer : Renderer {
        public Sprite sprite;
        public Color color = Color.white;
    }
}
