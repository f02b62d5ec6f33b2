/*
 * Interfaces and enums of the Spine runtime. They cover attachment and texture loaders that create
 * attachments and load atlas page textures, plus attachment kinds, blend modes, texture formats,
 * filters and wrap modes. The timeline contract poses a skeleton over a span of time.
 */
namespace Spine
{
    public interface AttachmentLoader
    {
        RegionAttachment NewRegionAttachment(Skin skin, string name, string path);
        MeshAttachment NewMeshAttachment(Skin skin, string name, string path);
        WeightedMeshAttachment NewWeightedMeshAttachment(Skin skin, string name, string path);
        /// <summary>
        /// Bounding boxes take no path, unlike the other three, since they need no texture region.
        /// </summary>
        BoundingBoxAttachment NewBoundingBoxAttachment(Skin skin, string name);
    }

    public enum AttachmentType
    {
        region = 0,
        boundingbox = 1,
        mesh = 2,
        weightedmesh = 3,
    }

    public enum BlendMode
    {
        normal = 0,
        additive = 1,
        multiply = 2,
        screen = 3,
    }

    public enum Format
    {
        Alpha = 0,
        Intensity = 1,
        LuminanceAlpha = 2,
        RGB565 = 3,
        RGBA4444 = 4,
        RGB888 = 5,
        RGBA8888 = 6,
    }

    public interface IUpdatable
    {
        void Update();
    }

    public enum TextureFilter
    {
        Nearest = 0,
        Linear = 1,
        MipMap = 2,
        MipMapNearestNearest = 3,
        MipMapLinearNearest = 4,
        MipMapNearestLinear = 5,
        MipMapLinearLinear = 6,
    }

    public interface TextureLoader
    {
        void Load(AtlasPage page, string path);
        void Unload(object texture);
    }

    public enum TextureWrap
    {
        MirroredRepeat = 0,
        ClampToEdge = 1,
        Repeat = 2,
    }

    public interface Timeline
    {
        /// <summary>
        /// Applies this timeline's keys from lastTime to time and adds any events fired in that
        /// span to events. Alpha is the mix weight of the result against the current pose.
        /// </summary>
        void Apply(Skeleton skeleton, float lastTime, float time, ExposedList<Event> events, float alpha);
    }
}
