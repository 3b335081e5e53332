// Plain stand-in for the BricsCAD host's geometry types (Teigha.Geometry), written for
// this project's code: only the members it calls. BricsCAD itself is not rebuilt.
using System;
using System.Collections.Generic;

namespace Teigha.Geometry
{
    public struct Point2d
    {
        public Point2d(double x, double y) { X = x; Y = y; }
        public Point2d(double[] xy) : this(xy[0], xy[1]) { }
        public double X { get; }
        public double Y { get; }
        public double GetDistanceTo(Point2d p) => Math.Sqrt((X - p.X) * (X - p.X) + (Y - p.Y) * (Y - p.Y));
        public static Vector2d operator -(Point2d a, Point2d b) => new Vector2d(a.X - b.X, a.Y - b.Y);
        public static Point2d operator +(Point2d p, Vector2d v) => new Point2d(p.X + v.X, p.Y + v.Y);
    }

    public struct Vector2d
    {
        public Vector2d(double x, double y) { X = x; Y = y; }
        public Vector2d(double[] xy) : this(xy[0], xy[1]) { }
        public double X { get; }
        public double Y { get; }
        public double Length => Math.Sqrt(X * X + Y * Y);
        public Vector2d DivideBy(double f) => new Vector2d(X / f, Y / f);
        public Vector2d MultiplyBy(double f) => new Vector2d(X * f, Y * f);
    }

    public struct Vector3d
    {
        public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public static Vector3d operator -(Vector3d a, Vector3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Vector3d operator *(Vector3d a, double f) => new Vector3d(a.X * f, a.Y * f, a.Z * f);
        public static Vector3d operator *(double f, Vector3d a) => a * f;
        public static Vector3d XAxis => new Vector3d(1, 0, 0);
        public static Vector3d ZAxis => new Vector3d(0, 0, 1);
        public static Vector3d operator +(Vector3d a, Vector3d b) => new Vector3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);
        /// <summary>The unit vector of the same direction; the zero vector stays zero.</summary>
        public Vector3d GetNormal() => Length == 0 ? this : new Vector3d(X / Length, Y / Length, Z / Length);
    }

    public struct Point3d
    {
        public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public Vector3d GetAsVector() => new Vector3d(X, Y, Z);
        public static Point3d operator +(Point3d p, Vector3d v) => new Point3d(p.X + v.X, p.Y + v.Y, p.Z + v.Z);
        public static Point3d operator -(Point3d p, Vector3d v) => new Point3d(p.X - v.X, p.Y - v.Y, p.Z - v.Z);
    }

    /// <summary>Box around points; a new one is empty until the first point is added.</summary>
    public struct Extents3d
    {
        private bool set;
        public Extents3d(Point3d min, Point3d max) { MinPoint = min; MaxPoint = max; set = true; }
        public Point3d MinPoint { get; private set; }
        public Point3d MaxPoint { get; private set; }

        public void AddPoint(Point3d p)
        {
            if (!set) { MinPoint = p; MaxPoint = p; set = true; return; }
            MinPoint = new Point3d(Math.Min(MinPoint.X, p.X), Math.Min(MinPoint.Y, p.Y), Math.Min(MinPoint.Z, p.Z));
            MaxPoint = new Point3d(Math.Max(MaxPoint.X, p.X), Math.Max(MaxPoint.Y, p.Y), Math.Max(MaxPoint.Z, p.Z));
        }

        public void AddExtents(Extents3d e) { AddPoint(e.MinPoint); AddPoint(e.MaxPoint); }
    }

    public class Point3dCollection : List<Point3d>
    {
        public Point3dCollection() { }
        public Point3dCollection(IEnumerable<Point3d> points) : base(points) { }
    }

    /// <summary>A bounded line between two points.</summary>
    public class LineSegment3d : IDisposable
    {
        public LineSegment3d(Point3d start, Point3d end) { StartPoint = start; EndPoint = end; }
        public Point3d StartPoint { get; }
        public Point3d EndPoint { get; }

        /// <summary>Where the two segments meet (taken in the XY plane, the Z of this segment at that point), or null when
        /// they do not touch or are parallel.</summary>
        public Point3d[] IntersectWith(LineSegment3d other)
        {
            double dx = EndPoint.X - StartPoint.X, dy = EndPoint.Y - StartPoint.Y;
            double ex = other.EndPoint.X - other.StartPoint.X, ey = other.EndPoint.Y - other.StartPoint.Y;
            double den = dx * ey - dy * ex;
            if (Math.Abs(den) < 1e-12)
                return null;
            double fx = other.StartPoint.X - StartPoint.X, fy = other.StartPoint.Y - StartPoint.Y;
            double t = (fx * ey - fy * ex) / den;
            double u = (fx * dy - fy * dx) / den;
            const double tol = 1e-10;
            if (t < -tol || t > 1 + tol || u < -tol || u > 1 + tol)
                return null;
            return new[] { new Point3d(StartPoint.X + t * dx, StartPoint.Y + t * dy, StartPoint.Z + t * (EndPoint.Z - StartPoint.Z)) };
        }

        public void Dispose() { }
    }
}
