/*
 * Public types of a polygon tessellation library: the callback that merges vertex data where new
 * vertices are created, input contour vertices, and the orientation, output element and winding
 * rule options.
 */
namespace LibTessDotNet
{
    public delegate object CombineCallback(Vec3 position, object[] data, float[] weights);

    public enum ContourOrientation
    {
        Original = 0,
        Clockwise = 1,
        CounterClockwise = 2,
    }

    public struct ContourVertex
    {
        public Vec3 Position;
        public object Data;
    }

    public enum ElementType
    {
        Polygons = 0,
        ConnectedPolygons = 1,
        BoundaryContours = 2,
    }

    public enum WindingRule
    {
        EvenOdd = 0,
        NonZero = 1,
        Positive = 2,
        Negative = 3,
        AbsGeqTwo = 4,
    }
}
