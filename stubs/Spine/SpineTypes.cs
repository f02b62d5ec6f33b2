// Spine runtime stand-in: declarations only. src/Spine and src/SkeletonAnimationInterfaces.cs name these
// types in their interfaces; no code calls a member of them.
namespace Spine {
    public class Skin { }
    public class RegionAttachment { }
    public class MeshAttachment { }
    public class WeightedMeshAttachment { }
    public class BoundingBoxAttachment { }
    public class AtlasPage { }
    public class Skeleton { }
    public class ExposedList<T> { }
    public class Event { }
    public class Slot { }
}

namespace Spine.Unity.MeshGeneration {
    public struct SubmeshInstruction { }
    public struct MeshAndMaterials { }
    public class SubmeshedMeshInstruction { }
}
