// Stand-in for the classic Clipper v6 library (ClipperLib), which no registry serves (Clipper2,
// which is served, has another API). It holds only what 089/113 ClipperHelper calls: the integer
// point its polygons are made of. The clipping 133 calls is in Clipper.cs, handed on to Clipper2.
namespace ClipperLib
{
    /// <summary>A polygon vertex in scaled integer coordinates.</summary>
    public struct IntPoint
    {
        public long X;
        public long Y;

        public IntPoint(long x, long y)
        {
            X = x;
            Y = y;
        }
    }
}
