/*
 * Holds the start and end point of a line as two 3D points, both set by the constructor.
 */
namespace Evdania.Gips.ThiessenPolygonBuilder.UI
{
    using Teigha.Geometry;

    public class CmdThiessenLine
    {
        public CmdThiessenLine(Point3d start, Point3d end)
        {
            StartPoint = start;
            EndPoint = end;
        }

        public Point3d StartPoint { get; set; }

        public Point3d EndPoint { get; set; }
    }
}
