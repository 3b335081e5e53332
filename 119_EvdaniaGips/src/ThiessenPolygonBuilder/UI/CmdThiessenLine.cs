/*
 * Holds a line's start and end points as mutable Point3d values, set together by the constructor
 * and changeable afterwards.
 */
using Autodesk.AutoCAD.Geometry;

namespace Evdania.Gips.ThiessenPolygonBuilder.UI
{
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
