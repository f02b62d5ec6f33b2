// Engine stand-in: UnityEngine.Mesh, declaration only (src/Spine's mesh generator interfaces name it; nothing calls it).
namespace UnityEngine {
    public class Mesh : Object { }
}
