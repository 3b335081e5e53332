// Written for the build from its callers (IHasBoundingBox, DGMPoint, Hoehenmodell; the class was in no part): an
// axis-aligned bounding box in the drawing plane. 119 compiles this file with the AutoCAD namespaces (its csproj).
namespace Evdania.Gips
{
    internal class GipsAaBb
    {
        public GipsAaBb(double minX, double minY, double maxX, double maxY)
        {
            MinX = minX;
            MinY = minY;
            MaxX = maxX;
            MaxY = maxY;
        }

        public GipsAaBb(Teigha.Geometry.Point2d lowerLeft, Teigha.Geometry.Point2d upperRight)
            : this(lowerLeft.X, lowerLeft.Y, upperRight.X, upperRight.Y)
        {
        }

        public double MinX { get; }
        public double MinY { get; }
        public double MaxX { get; }
        public double MaxY { get; }

        /// <summary>True when the boxes share at least one point (touching edges count).</summary>
        public bool Intersects(GipsAaBb other)
        {
            return other.MinX <= MaxX && other.MaxX >= MinX && other.MinY <= MaxY && other.MaxY >= MinY;
        }
    }
}
