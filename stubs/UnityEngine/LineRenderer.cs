// Engine stand-in: UnityEngine.LineRenderer, a renderer that draws nothing.
namespace UnityEngine {
    /// <summary>Draws a line (nothing here).</summary>
    public class LineRenderer : Renderer { }
}
