/*
 * Holds a point with three coordinates and gives bounding-box users a box built from X and Y only.
 */
namespace Evdania.Gips
{
    class DGMPoint : IHasBoundingBox
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }


        public DGMPoint(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public GipsAaBb GetAaBb()
        {
            // X and Y are each passed twice, so the box has no extent, and Z is ignored.
            return new GipsAaBb(X, Y, X, Y);
        }
    }
}
