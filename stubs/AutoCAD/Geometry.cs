// Plain stand-in for the AutoCAD host's geometry types (Autodesk.AutoCAD.Geometry), written for
// this project's code: only the members it calls. AutoCAD itself is not rebuilt.
using System;

namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Point2d
    {
        public Point2d(double x, double y) { X = x; Y = y; }
        public Point2d(double[] xy) : this(xy[0], xy[1]) { }
        public double X { get; }
        public double Y { get; }
        public double GetDistanceTo(Point2d p) => Math.Sqrt((X - p.X) * (X - p.X) + (Y - p.Y) * (Y - p.Y));
        public static Vector2d operator -(Point2d a, Point2d b) => new Vector2d(a.X - b.X, a.Y - b.Y);
        public static Point2d operator +(Point2d p, Vector2d v) => new Point2d(p.X + v.X, p.Y + v.Y);
        public static Point2d operator -(Point2d p, Vector2d v) => new Point2d(p.X - v.X, p.Y - v.Y);
        public static Point2d Origin => new Point2d(0, 0);
        public Vector2d GetAsVector() => new Vector2d(X, Y);
        public Point2d TransformBy(Matrix2d m) => m.Apply(this);
        public bool IsEqualTo(Point2d p) => GetDistanceTo(p) <= Tolerance.Global.EqualPoint;
        public double[] ToArray() => new[] { X, Y };
        public override string ToString() => "(" + X + "," + Y + ")";
    }

    public partial struct Vector2d
    {
        public Vector2d(double x, double y) { X = x; Y = y; }
        public Vector2d(double[] xy) : this(xy[0], xy[1]) { }
        public double X { get; }
        public double Y { get; }
        public double Length => Math.Sqrt(X * X + Y * Y);
        public Vector2d DivideBy(double f) => new Vector2d(X / f, Y / f);
        public Vector2d MultiplyBy(double f) => new Vector2d(X * f, Y * f);
        public static Vector2d XAxis => new Vector2d(1, 0);
        public static Vector2d YAxis => new Vector2d(0, 1);
        /// <summary>The angle to the X axis, 0 to 2π.</summary>
        public double Angle { get { double a = Math.Atan2(Y, X); return a < 0 ? a + 2 * Math.PI : a; } }
        public Vector2d GetNormal() { double l = Length; return l == 0 ? this : new Vector2d(X / l, Y / l); }
        public Vector2d GetPerpendicularVector() => new Vector2d(-Y, X);
        public Vector2d RotateBy(double angle) =>
            new Vector2d(X * Math.Cos(angle) - Y * Math.Sin(angle), X * Math.Sin(angle) + Y * Math.Cos(angle));
        /// <summary>The angle between the two vectors, 0 to π.</summary>
        public double GetAngleTo(Vector2d v)
        {
            double l = Length * v.Length;
            return l == 0 ? 0 : Math.Acos(Math.Max(-1, Math.Min(1, DotProduct(v) / l)));
        }
        public double DotProduct(Vector2d v) => X * v.X + Y * v.Y;
        public Vector2d Negate() => new Vector2d(-X, -Y);
        public bool IsZeroLength() => Length <= Tolerance.Global.EqualVector;
        public static Vector2d operator *(Vector2d v, double f) => new Vector2d(v.X * f, v.Y * f);
        public static Vector2d operator *(double f, Vector2d v) => new Vector2d(v.X * f, v.Y * f);
        public static Vector2d operator /(Vector2d v, double f) => new Vector2d(v.X / f, v.Y / f);
        public static Vector2d operator +(Vector2d a, Vector2d b) => new Vector2d(a.X + b.X, a.Y + b.Y);
        public static Vector2d operator -(Vector2d a, Vector2d b) => new Vector2d(a.X - b.X, a.Y - b.Y);
        public static Vector2d operator -(Vector2d v) => new Vector2d(-v.X, -v.Y);
    }

    public partial struct Vector3d
    {
        public Vector3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public static Vector3d ZAxis => new Vector3d(0, 0, 1);
        public static Vector3d operator -(Vector3d a, Vector3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Vector3d operator *(Vector3d a, double f) => new Vector3d(a.X * f, a.Y * f, a.Z * f);
        public static Vector3d operator *(double f, Vector3d a) => new Vector3d(a.X * f, a.Y * f, a.Z * f);
        public static Vector3d operator /(Vector3d a, double f) => new Vector3d(a.X / f, a.Y / f, a.Z / f);
        public static Vector3d operator +(Vector3d a, Vector3d b) => new Vector3d(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3d operator -(Vector3d a) => new Vector3d(-a.X, -a.Y, -a.Z);
        public static Vector3d XAxis => new Vector3d(1, 0, 0);
        public static Vector3d YAxis => new Vector3d(0, 1, 0);
        public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);
        public Vector3d GetNormal() { double l = Length; return l == 0 ? this : this / l; }
        public double DotProduct(Vector3d v) => X * v.X + Y * v.Y + Z * v.Z;
        public Vector3d CrossProduct(Vector3d v) => new Vector3d(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);
        public Vector3d Negate() => -this;
        /// <summary>The angle between the two vectors, 0 to π.</summary>
        public double GetAngleTo(Vector3d v)
        {
            double l = Length * v.Length;
            return l == 0 ? 0 : Math.Acos(Math.Max(-1, Math.Min(1, DotProduct(v) / l)));
        }
        public Vector2d Convert2d(Plane plane) => new Vector2d(X, Y);
        public Vector3d TransformBy(Matrix3d m) => m.ApplyToVector(this);
    }

    public partial struct Point3d
    {
        public Point3d(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public double DistanceTo(Point3d p) => Math.Sqrt((X - p.X) * (X - p.X) + (Y - p.Y) * (Y - p.Y) + (Z - p.Z) * (Z - p.Z));
        public Vector3d GetAsVector() => new Vector3d(X, Y, Z);
        public static Point3d operator +(Point3d p, Vector3d v) => new Point3d(p.X + v.X, p.Y + v.Y, p.Z + v.Z);
        public static Point3d operator -(Point3d p, Vector3d v) => new Point3d(p.X - v.X, p.Y - v.Y, p.Z - v.Z);
        public static Vector3d operator -(Point3d a, Point3d b) => new Vector3d(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Point3d Origin => new Point3d(0, 0, 0);
        public Point3d(double[] xyz) : this(xyz[0], xyz[1], xyz.Length > 2 ? xyz[2] : 0) { }
        /// <summary>The point in the plane's X/Y (the stand-in's planes are parallel to the XY plane).</summary>
        public Point2d Convert2d(Plane plane) => new Point2d(X, Y);
        public Point3d TransformBy(Matrix3d m) => m.Apply(this);
        public bool IsEqualTo(Point3d p) => DistanceTo(p) <= Tolerance.Global.EqualPoint;
        public Vector3d GetVectorTo(Point3d p) => p - this;
        public double[] ToArray() => new[] { X, Y, Z };
        public override string ToString() => "(" + X + "," + Y + "," + Z + ")";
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
}
