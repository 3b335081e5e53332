// Plain stand-in for more of the BricsCAD host's drawing objects (Teigha.DatabaseServices), written for this project's
// code in the form of the AutoCAD stand-in: hatch pattern kinds (118's MusterToPattern) and solids, filled
// quadrilaterals (118's MapArrow); only the members it calls. The values are kept; nothing is drawn.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
    public enum HatchPatternType { UserDefined = 0, PreDefined = 1, CustomDefined = 2 }

    /// <summary>A filled quadrilateral (or triangle, when the last two corners are one).</summary>
    public class Solid : Entity
    {
        private Point3d[] corners = new Point3d[4];
        public Solid() { }
        public Solid(Point3d p0, Point3d p1, Point3d p2) : this(p0, p1, p2, p2) { }
        public Solid(Point3d p0, Point3d p1, Point3d p2, Point3d p3)
        {
            corners[0] = p0;
            corners[1] = p1;
            corners[2] = p2;
            corners[3] = p3;
        }
        public Point3d GetPointAt(short index) => corners[index];
        public void SetPointAt(short index, Point3d point) { corners[index] = point; }
        public override Extents3d? Bounds
        {
            get
            {
                Extents3d e = new Extents3d();
                foreach (Point3d p in corners)
                    e.AddPoint(p);
                return e;
            }
        }
        public override object Clone()
        {
            Solid copy = (Solid)base.Clone();
            copy.corners = (Point3d[])corners.Clone();
            return copy;
        }
    }
}
