// Written for the build from its caller (Hoehenmodell.GetHoehe; the class was in no part): a point of the drawing
// plane as the query of GipsQuadtree.
namespace Evdania.Gips
{
    internal class GipsBoundedPoint2d : IHasBoundingBox
    {
        public GipsBoundedPoint2d(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }
        public double Y { get; }

        public GipsAaBb GetAaBb()
        {
            return new GipsAaBb(X, Y, X, Y);
        }
    }
}
