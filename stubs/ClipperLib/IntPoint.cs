// Stand-in for the classic Clipper v6 library (ClipperLib), which no registry serves (Clipper2,
// which is served, has another API). It holds only what 089/113 ClipperHelper calls: the integer
// point its polygons are made of. Callers that clip (Clipper.Execute, Area) are not in the build
// yet; their polygon work would be handed on to Clipper2 here.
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
