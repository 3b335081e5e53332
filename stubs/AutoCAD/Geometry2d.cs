// Plain stand-in for more of the AutoCAD host's geometry library (Autodesk.AutoCAD.Geometry), written for this
// project's code (119's drawing core and commands): collections, 2D extents, displacement and scaling matrices, the
// tolerance, and the 2D curves lines, line segments and circular arcs with their closest points; only the members it
// calls. Planes are taken parallel to the XY plane.
using System;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.Geometry
{
    public class Point2dCollection : List<Point2d>
    {
        public Point2dCollection() { }
        public Point2dCollection(int capacity) : base(capacity) { }
        public Point2dCollection(Point2d[] points) : base(points) { }
    }

    public class DoubleCollection : List<double>
    {
        public DoubleCollection() { }
        public DoubleCollection(double[] values) : base(values) { }
    }

    public class IntegerCollection : List<int>
    {
        public IntegerCollection() { }
        public IntegerCollection(int[] values) : base(values) { }
    }

    public struct Tolerance
    {
        public Tolerance(double equalVector, double equalPoint) { EqualVector = equalVector; EqualPoint = equalPoint; }
        public double EqualVector { get; }
        public double EqualPoint { get; }
        public static Tolerance Global { get; set; } = new Tolerance(1e-12, 1e-10);
    }

    /// <summary>Box around 2D points.</summary>
    public struct Extents2d
    {
        public Extents2d(Point2d min, Point2d max) { MinPoint = min; MaxPoint = max; }
        public Extents2d(double minX, double minY, double maxX, double maxY) : this(new Point2d(minX, minY), new Point2d(maxX, maxY)) { }
        public Point2d MinPoint { get; private set; }
        public Point2d MaxPoint { get; private set; }
        public void AddPoint(Point2d p)
        {
            MinPoint = new Point2d(Math.Min(MinPoint.X, p.X), Math.Min(MinPoint.Y, p.Y));
            MaxPoint = new Point2d(Math.Max(MaxPoint.X, p.X), Math.Max(MaxPoint.Y, p.Y));
        }
    }

    /// <summary>A 2D affine transformation (rows a b c / d e f / 0 0 1).</summary>
    public struct Matrix2d
    {
        private readonly double a, b, c, d, e, f;
        private Matrix2d(double a, double b, double c, double d, double e, double f) { this.a = a; this.b = b; this.c = c; this.d = d; this.e = e; this.f = f; }
        public static Matrix2d Identity => new Matrix2d(1, 0, 0, 0, 1, 0);
        public static Matrix2d Displacement(Vector2d v) => new Matrix2d(1, 0, v.X, 0, 1, v.Y);
        public static Matrix2d Rotation(double angle, Point2d center)
        {
            double cos = Math.Cos(angle), sin = Math.Sin(angle);
            return new Matrix2d(cos, -sin, center.X - cos * center.X + sin * center.Y, sin, cos, center.Y - sin * center.X - cos * center.Y);
        }
        public static Matrix2d Scaling(double factor, Point2d center) =>
            new Matrix2d(factor, 0, center.X * (1 - factor), 0, factor, center.Y * (1 - factor));
        internal Point2d Apply(Point2d p) => new Point2d(a * p.X + b * p.Y + c, d * p.X + e * p.Y + f);
    }

    /// <summary>A 3D affine transformation: a linear part (row-major 3×3) and a translation.</summary>
    public partial struct Matrix3d
    {
        private readonly double[] m;
        private readonly Vector3d t;
        private Matrix3d(double[] m, Vector3d t) { this.m = m; this.t = t; }
        private double[] M => m ?? new double[] { 1, 0, 0, 0, 1, 0, 0, 0, 1 };
        public static Matrix3d Identity => new Matrix3d(new double[] { 1, 0, 0, 0, 1, 0, 0, 0, 1 }, new Vector3d(0, 0, 0));
        public static Matrix3d Displacement(Vector3d v) => new Matrix3d(new double[] { 1, 0, 0, 0, 1, 0, 0, 0, 1 }, v);
        public static Matrix3d Scaling(double factor, Point3d center) =>
            new Matrix3d(new double[] { factor, 0, 0, 0, factor, 0, 0, 0, factor },
                new Vector3d(center.X * (1 - factor), center.Y * (1 - factor), center.Z * (1 - factor)));
        /// <summary>Rotation about an axis through center (Rodrigues' formula).</summary>
        public static Matrix3d Rotation(double angle, Vector3d axis, Point3d center)
        {
            Vector3d k = axis.GetNormal();
            double cos = Math.Cos(angle), sin = Math.Sin(angle), v = 1 - cos;
            double[] r =
            {
                cos + k.X * k.X * v, k.X * k.Y * v - k.Z * sin, k.X * k.Z * v + k.Y * sin,
                k.Y * k.X * v + k.Z * sin, cos + k.Y * k.Y * v, k.Y * k.Z * v - k.X * sin,
                k.Z * k.X * v - k.Y * sin, k.Z * k.Y * v + k.X * sin, cos + k.Z * k.Z * v
            };
            Matrix3d rot = new Matrix3d(r, new Vector3d(0, 0, 0));
            Vector3d c = center.GetAsVector();
            return new Matrix3d(r, c - rot.ApplyToVector(c));
        }
        internal Vector3d ApplyToVector(Vector3d p)
        {
            double[] r = M;
            return new Vector3d(r[0] * p.X + r[1] * p.Y + r[2] * p.Z, r[3] * p.X + r[4] * p.Y + r[5] * p.Z, r[6] * p.X + r[7] * p.Y + r[8] * p.Z);
        }
        internal Point3d Apply(Point3d p) => Point3d.Origin + ApplyToVector(p.GetAsVector()) + t;
    }

    /// <summary>A plane; the stand-in's planes are parallel to the XY plane through their origin.</summary>
    public partial class Plane
    {
        public Plane() : this(Point3d.Origin, Vector3d.ZAxis) { }
        public Plane(Point3d origin, Vector3d normal) { PointOnPlane = origin; Normal = normal; }
        public Point3d PointOnPlane { get; }
        public Vector3d Normal { get; }
    }

    public abstract class Entity2d : IDisposable
    {
        public virtual void Dispose() { }
    }

    /// <summary>A point found on a curve, with its parameter.</summary>
    public class PointOnCurve2d
    {
        internal PointOnCurve2d(Point2d point, double parameter) { Point = point; Parameter = parameter; }
        public Point2d Point { get; }
        public double Parameter { get; }
    }

    public abstract class Curve2d : Entity2d
    {
        public abstract Point2d StartPoint { get; }
        public abstract Point2d EndPoint { get; }
        public abstract Point2d EvaluatePoint(double parameter);
        public abstract double GetParameterOf(Point2d point);
        public abstract PointOnCurve2d GetClosestPointTo(Point2d point);
        public double GetDistanceTo(Point2d point) => GetClosestPointTo(point).Point.GetDistanceTo(point);
    }

    /// <summary>A line through a point in a direction; the parameter counts direction vectors from the point.</summary>
    public class Line2d : Curve2d
    {
        protected readonly Point2d origin;
        protected readonly Vector2d direction;
        public Line2d(Point2d point, Vector2d direction) { origin = point; this.direction = direction; }
        public Line2d(Point2d point1, Point2d point2) : this(point1, point2 - point1) { }
        public Vector2d Direction => direction.GetNormal();
        public override Point2d StartPoint => origin;
        public override Point2d EndPoint => origin + direction;
        public override Point2d EvaluatePoint(double parameter) => origin + direction * parameter;
        public override double GetParameterOf(Point2d point)
        {
            double l2 = direction.DotProduct(direction);
            return l2 == 0 ? 0 : (point - origin).DotProduct(direction) / l2;
        }
        protected virtual double Clamp(double parameter) => parameter;
        public override PointOnCurve2d GetClosestPointTo(Point2d point)
        {
            double t = Clamp(GetParameterOf(point));
            return new PointOnCurve2d(EvaluatePoint(t), t);
        }

        /// <summary>The crossing of two lines (segments: within both), or none.</summary>
        public Point2d[] IntersectWith(Line2d other)
        {
            double den = direction.X * other.direction.Y - direction.Y * other.direction.X;
            if (Math.Abs(den) <= Tolerance.Global.EqualVector)
                return null;
            Vector2d w = other.origin - origin;
            double t = (w.X * other.direction.Y - w.Y * other.direction.X) / den;
            double u = (w.X * direction.Y - w.Y * direction.X) / den;
            if (Clamp(t) != t || other.Clamp(u) != u)
                return null;
            return new[] { EvaluatePoint(t) };
        }
    }

    /// <summary>The part of a line between two points (parameter 0 to 1).</summary>
    public class LineSegment2d : Line2d
    {
        public LineSegment2d(Point2d start, Point2d end) : base(start, end) { }
        public double Length => direction.Length;
        public Point2d MidPoint => EvaluatePoint(0.5);
        protected override double Clamp(double parameter) => Math.Max(0, Math.Min(1, parameter));
    }

    /// <summary>A circle or an arc, counter-clockwise from the start angle to the end angle; the parameter is the angle.</summary>
    public class CircularArc2d : Curve2d
    {
        public CircularArc2d(Point2d center, double radius) : this(center, radius, 0, 2 * Math.PI) { }
        public CircularArc2d(Point2d center, double radius, double startAngle, double endAngle)
        {
            Center = center;
            Radius = radius;
            StartAngle = startAngle;
            EndAngle = endAngle;
        }
        public Point2d Center { get; }
        public double Radius { get; }
        public double StartAngle { get; }
        public double EndAngle { get; }
        public bool IsClosed() => EndAngle - StartAngle >= 2 * Math.PI - Tolerance.Global.EqualVector;
        public override Point2d StartPoint => EvaluatePoint(StartAngle);
        public override Point2d EndPoint => EvaluatePoint(EndAngle);
        public override Point2d EvaluatePoint(double parameter) =>
            new Point2d(Center.X + Radius * Math.Cos(parameter), Center.Y + Radius * Math.Sin(parameter));
        public override double GetParameterOf(Point2d point)
        {
            double a = Math.Atan2(point.Y - Center.Y, point.X - Center.X);
            while (a < StartAngle) a += 2 * Math.PI;
            while (a > StartAngle + 2 * Math.PI) a -= 2 * Math.PI;
            return a;
        }
        public override PointOnCurve2d GetClosestPointTo(Point2d point)
        {
            double a = GetParameterOf(point);
            if (a > EndAngle)
                a = StartPoint.GetDistanceTo(point) <= EndPoint.GetDistanceTo(point) ? StartAngle : EndAngle;
            return new PointOnCurve2d(EvaluatePoint(a), a);
        }
        /// <summary>Whether the point lies inside the full circle.</summary>
        public bool IsInside(Point2d point) => point.GetDistanceTo(Center) < Radius;
    }

    /// <summary>A 3D line segment.</summary>
    public partial class LineSegment3d : IDisposable
    {
        public LineSegment3d(Point3d start, Point3d end) { StartPoint = start; EndPoint = end; }
        public Point3d StartPoint { get; }
        public Point3d EndPoint { get; }
        public double Length => StartPoint.DistanceTo(EndPoint);
        public Point3d MidPoint => StartPoint + (EndPoint - StartPoint) * 0.5;
        public Vector3d Direction => (EndPoint - StartPoint).GetNormal();
        public void Dispose() { }
    }
}

namespace Autodesk.AutoCAD.Geometry
{
    public partial struct Point2d
    {
        public Vector2d GetVectorTo(Point2d p) => p - this;
        /// <summary>Equal within the global tolerance, as the host compares points.</summary>
        public static bool operator ==(Point2d a, Point2d b) => a.IsEqualTo(b);
        public static bool operator !=(Point2d a, Point2d b) => !a.IsEqualTo(b);
        public override bool Equals(object obj) => obj is Point2d p && p.X == X && p.Y == Y;
        public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 397);
    }

    public partial struct Point3d
    {
        public static bool operator ==(Point3d a, Point3d b) => a.IsEqualTo(b);
        public static bool operator !=(Point3d a, Point3d b) => !a.IsEqualTo(b);
        public override bool Equals(object obj) => obj is Point3d p && p.X == X && p.Y == Y && p.Z == Z;
        public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919);
        public Point3d MultiplyBy(double f) => new Point3d(X * f, Y * f, Z * f);
        public Point3d Add(Vector3d v) => this + v;
        /// <summary>The coordinate of the index: 0 X, 1 Y, 2 Z.</summary>
        public double this[int index] => index == 0 ? X : index == 1 ? Y : index == 2 ? Z : throw new System.ArgumentOutOfRangeException(nameof(index));
    }

    public partial struct Vector2d
    {
        public double LengthSqrd => X * X + Y * Y;
        public double[] ToArray() => new[] { X, Y };
    }

    public partial struct Vector3d
    {
        /// <summary>Equal within the global tolerance, as the host compares vectors.</summary>
        public static bool operator ==(Vector3d a, Vector3d b) => (a - b).Length <= Tolerance.Global.EqualVector;
        public static bool operator !=(Vector3d a, Vector3d b) => !(a == b);
        public override bool Equals(object obj) => obj is Vector3d v && v.X == X && v.Y == Y && v.Z == Z;
        public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() * 397) ^ (Z.GetHashCode() * 7919);
        public Vector3d MultiplyBy(double f) => this * f;
        public Vector3d DivideBy(double f) => this / f;
        public double LengthSqrd => X * X + Y * Y + Z * Z;
        public double[] ToArray() => new[] { X, Y, Z };
        public Vector3d GetPerpendicularVector() => Math.Abs(X) < 0.015625 && Math.Abs(Y) < 0.015625 ? YAxis.CrossProduct(this) : ZAxis.CrossProduct(this);
    }

    public partial struct Matrix3d
    {
        /// <summary>The transformation b then a.</summary>
        public static Matrix3d operator *(Matrix3d a, Matrix3d b)
        {
            double[] x = a.M, y = b.M, r = new double[9];
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                    r[i * 3 + j] = x[i * 3] * y[j] + x[i * 3 + 1] * y[3 + j] + x[i * 3 + 2] * y[6 + j];
            return new Matrix3d(r, a.ApplyToVector(b.t) + a.t);
        }
        public Matrix3d PreMultiplyBy(Matrix3d left) => left * this;
        public Matrix3d PostMultiplyBy(Matrix3d right) => this * right;
    }

    public partial class Plane
    {
        /// <summary>The plane through origin spanned by two axes.</summary>
        public Plane(Point3d origin, Vector3d uAxis, Vector3d vAxis) : this(origin, uAxis.CrossProduct(vAxis).GetNormal()) { }
    }

    public partial class LineSegment3d
    {
        /// <summary>Where the two segments meet (taken in the XY plane, the Z of this segment at that point), or null.</summary>
        public Point3d[] IntersectWith(LineSegment3d other)
        {
            var a = new LineSegment2d(new Point2d(StartPoint.X, StartPoint.Y), new Point2d(EndPoint.X, EndPoint.Y));
            var b = new LineSegment2d(new Point2d(other.StartPoint.X, other.StartPoint.Y), new Point2d(other.EndPoint.X, other.EndPoint.Y));
            Point2d[] hit = a.IntersectWith(b);
            if (hit == null)
                return null;
            double t = a.GetParameterOf(hit[0]);
            return new[] { new Point3d(hit[0].X, hit[0].Y, StartPoint.Z + (EndPoint.Z - StartPoint.Z) * t) };
        }
    }
}
