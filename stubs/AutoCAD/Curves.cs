// Plain stand-in for the AutoCAD host's curves and regions (Autodesk.AutoCAD.DatabaseServices), written for this
// project's code: only the members it calls (133's PolylineChecker). AutoCAD itself is not rebuilt. Curves are
// their straight segments (bulges are not kept); a region is the area inside closed outlines, and its boolean
// union is handed on to Clipper2.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Clipper2Lib;

namespace Autodesk.AutoCAD.Geometry
{
    public class Point3dCollection : List<Point3d>
    {
        public Point3dCollection() { }
        public Point3dCollection(IEnumerable<Point3d> points) : base(points) { }
    }
}

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum Intersect { OnBothOperands = 0, ExtendThis = 1, ExtendArgument = 2, ExtendBoth = 3 }

    public enum Poly2dType { SimplePoly = 0, FitCurvePoly = 1, QuadSplinePoly = 2, CubicSplinePoly = 3 }

    public enum BooleanOperationType { BoolUnite = 0, BoolIntersect = 1, BoolSubtract = 2 }

    public partial class Curve
    {
        /// <summary>The vertices of the curve's straight segments.</summary>
        internal virtual List<Point3d> Points => new List<Point3d>();
        internal virtual bool IsClosedCurve => false;

        private IEnumerable<(Point3d, Point3d)> Segments()
        {
            List<Point3d> pts = Points;
            for (int i = 0; i + 1 < pts.Count; i++)
                yield return (pts[i], pts[i + 1]);
            if (IsClosedCurve && pts.Count > 2)
                yield return (pts[pts.Count - 1], pts[0]);
        }

        /// <summary>The enclosed area of a closed curve (shoelace formula), 0 for an open one.</summary>
        public double Area => IsClosedCurve ? Math.Abs(Region.SignedArea(Points)) : 0;

        public override Extents3d GeometricExtents
        {
            get
            {
                if (Points.Count == 0)
                    throw new InvalidOperationException("eNullExtents");
                Extents3d e = new Extents3d();
                Points.ForEach(e.AddPoint);
                return e;
            }
        }

        public Point3d GetClosestPointTo(Point3d p, bool extend)
        {
            Point3d best = Points.FirstOrDefault();
            double dist = double.MaxValue;
            foreach (var (a, b) in Segments())
            {
                double dx = b.X - a.X, dy = b.Y - a.Y, len2 = dx * dx + dy * dy;
                double t = len2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len2));
                Point3d q = new Point3d(a.X + t * dx, a.Y + t * dy, a.Z + t * (b.Z - a.Z));
                if (q.DistanceTo(p) < dist)
                {
                    dist = q.DistanceTo(p);
                    best = q;
                }
            }
            return best;
        }

        /// <summary>Adds the points where the segments of both curves cross (in the XY plane, on both operands).</summary>
        public void IntersectWith(Entity entity, Intersect intersectType, Point3dCollection points, IntPtr thisGraphicSystemMarker, IntPtr otherGraphicSystemMarker)
        {
            if (!(entity is Curve other))
                return;
            foreach (var (a, b) in Segments())
                foreach (var (c, d) in other.Segments())
                {
                    double den = (b.X - a.X) * (d.Y - c.Y) - (b.Y - a.Y) * (d.X - c.X);
                    if (den == 0)
                        continue;
                    double t = ((c.X - a.X) * (d.Y - c.Y) - (c.Y - a.Y) * (d.X - c.X)) / den;
                    double u = ((c.X - a.X) * (b.Y - a.Y) - (c.Y - a.Y) * (b.X - a.X)) / den;
                    if (t < 0 || t > 1 || u < 0 || u > 1)
                        continue;
                    Point3d p = new Point3d(a.X + t * (b.X - a.X), a.Y + t * (b.Y - a.Y), a.Z);
                    if (!points.Any(q => q.DistanceTo(p) < 1e-10))
                        points.Add(p);
                }
        }
    }

    public partial class Line : Curve
    {
        public Line() { }
        public Line(Point3d start, Point3d end) { StartPoint = start; EndPoint = end; }
        public new Point3d StartPoint { get; set; }
        public new Point3d EndPoint { get; set; }
        internal override List<Point3d> Points => new List<Point3d> { StartPoint, EndPoint };
    }

    public partial class Circle : Curve
    {
        public Circle() { Normal = Vector3d.ZAxis; }
        public Circle(Point3d center, Vector3d normal, double radius) { Center = center; Normal = normal; Radius = radius; }
        public double Diameter { get { return 2 * Radius; } set { Radius = value / 2; } }
        public double Thickness { get; set; }
        public Point3d Center { get; set; }
        public Vector3d Normal { get; set; }
        public double Radius { get; set; }

        /// <summary>The box around the circle: on each axis the radius times the sine of the angle to the circle's normal.</summary>
        public override Extents3d? Bounds
        {
            get
            {
                Vector3d n = Normal.GetNormal();
                var r = new Vector3d(Radius * Math.Sqrt(1 - n.X * n.X), Radius * Math.Sqrt(1 - n.Y * n.Y), Radius * Math.Sqrt(1 - n.Z * n.Z));
                return new Extents3d(Center - r, Center + r);
            }
        }

        public override Extents3d GeometricExtents => Bounds.Value;
    }

    /// <summary>A vertex of a 2D polyline.</summary>
    public partial class Vertex2d : Entity
    {
        internal Vertex2d(Point3d position) { Position = position; }
        public Vertex2d(Point3d position, double bulge, double startWidth, double endWidth, double tangent) { Position = position; Bulge = bulge; }
        public double Bulge { get; set; }
        public Point3d Position { get; set; }
    }

    /// <summary>A 2D (heavy) polyline; enumerating it gives its vertices' ids in its drawing.</summary>
    public partial class Polyline2d : Curve, IEnumerable
    {
        private readonly List<Point3d> points;
        private List<ObjectId> vertexIds;

        internal Polyline2d(IEnumerable<Point3d> points, bool closed)
        {
            this.points = points.ToList();
            Closed = closed;
        }

        public Polyline2d() : this(new Point3d[0], false) { }

        /// <summary>Adds a vertex at the end; in a drawing it becomes one of its objects.</summary>
        public ObjectId AppendVertex(Vertex2d vertex)
        {
            points.Add(vertex.Position);
            if (Database == null)
                return ObjectId.Null;
            GetEnumerator();
            vertex.OwnerId = ObjectId;
            ObjectId id = Database.AddObject(vertex);
            vertexIds.Add(id);
            return id;
        }

        public Poly2dType PolyType { get; set; } = Poly2dType.SimplePoly;
        public bool Closed { get; set; }
        /// <summary>The height of the polyline's plane (its vertices carry none of their own).</summary>
        public double Elevation { get; set; }
        internal override string DxfName => "POLYLINE";
        internal override List<Point3d> Points => new List<Point3d>(points);
        internal override bool IsClosedCurve => Closed;

        public IEnumerator GetEnumerator()
        {
            if (vertexIds == null)
                vertexIds = Database == null ? new List<ObjectId>() : points.Select(p => Database.AddObject(new Vertex2d(p) { OwnerId = ObjectId })).ToList();
            return vertexIds.GetEnumerator();
        }
    }

    /// <summary>The area inside closed outlines.</summary>
    public partial class Region : Entity
    {
        private PathsD loops;

        private Region(PathsD loops) { this.loops = loops; }

        public double Area => Math.Abs(Clipper.Area(loops));

        internal static double SignedArea(List<Point3d> pts)
        {
            double a = 0;
            for (int i = 0; i < pts.Count; i++)
            {
                Point3d p = pts[i], q = pts[(i + 1) % pts.Count];
                a += p.X * q.Y - q.X * p.Y;
            }
            return a / 2;
        }

        /// <summary>One region for each closed curve; an outline that crosses itself or is not closed is
        /// refused, as the host refuses it.</summary>
        public static DBObjectCollection CreateFromCurves(DBObjectCollection curves)
        {
            DBObjectCollection regions = new DBObjectCollection();
            foreach (DBObject obj in curves)
            {
                Curve curve = obj as Curve;
                List<Point3d> pts = curve?.Points;
                if (curve == null || !curve.IsClosedCurve || pts.Count < 3 || CrossesItself(pts))
                    throw new ArgumentException("eInvalidInput");
                regions.Add(new Region(new PathsD { new PathD(pts.Select(p => new PointD(p.X, p.Y))) }));
            }
            return regions;
        }

        private static bool CrossesItself(List<Point3d> pts)
        {
            int n = pts.Count;
            for (int i = 0; i < n; i++)
                for (int j = i + 2; j < n; j++)
                {
                    if (i == 0 && j == n - 1)
                        continue;
                    Point3dCollection hits = new Point3dCollection();
                    new Line(pts[i], pts[(i + 1) % n]).IntersectWith(new Line(pts[j], pts[(j + 1) % n]), Intersect.OnBothOperands, hits, IntPtr.Zero, IntPtr.Zero);
                    if (hits.Count > 0)
                        return true;
                }
            return false;
        }

        /// <summary>Changes this region in place; the other one is used up (left empty).</summary>
        public void BooleanOperation(BooleanOperationType operation, Region other)
        {
            ClipType type = operation == BooleanOperationType.BoolUnite ? ClipType.Union
                : operation == BooleanOperationType.BoolIntersect ? ClipType.Intersection : ClipType.Difference;
            loops = Clipper.BooleanOp(type, loops, other.loops, FillRule.NonZero, 8);
            other.loops = new PathsD();
        }
    }
}
