// LibTessDotNet stand-in: declaration only. src/LibTessDotNet/LibTessTypes.cs names it; nothing calls it.
namespace LibTessDotNet {
    public struct Vec3 { }
}
