// Written from its callers: the chart core's geometry and style primitives, which no part holds.
using System;
using System.ComponentModel;

namespace C1.Chart
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public struct _Point
    {
        public double X;
        public double Y;

        public _Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public static bool operator ==(_Point a, _Point b)
        {
            return a.X == b.X && a.Y == b.Y;
        }

        public static bool operator !=(_Point a, _Point b)
        {
            return !(a == b);
        }

        public _Point Clone()
        {
            return this;
        }

        public override bool Equals(object obj)
        {
            return obj is _Point && (_Point)obj == this;
        }

        public override int GetHashCode()
        {
            return X.GetHashCode() ^ Y.GetHashCode();
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public struct _Size
    {
        public double Width;
        public double Height;

        public _Size(double width, double height)
        {
            Width = width;
            Height = height;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public struct _Rect
    {
        public double Left;
        public double Top;
        public double Width;
        public double Height;

        public _Rect(double left, double top, double width, double height)
        {
            Left = left;
            Top = top;
            Width = width;
            Height = height;
        }

        public static readonly _Rect Empty = new _Rect();

        public double Right { get { return Left + Width; } }
        public double Bottom { get { return Top + Height; } }

        public bool Contains(double x, double y)
        {
            return x >= Left && x <= Right && y >= Top && y <= Bottom;
        }

        public bool Contains(_Point pt)
        {
            return Contains(pt.X, pt.Y);
        }

        public static bool operator ==(_Rect a, _Rect b)
        {
            return a.Left == b.Left && a.Top == b.Top && a.Width == b.Width && a.Height == b.Height;
        }

        public static bool operator !=(_Rect a, _Rect b)
        {
            return !(a == b);
        }

        public override bool Equals(object obj)
        {
            return obj is _Rect && (_Rect)obj == this;
        }

        public override int GetHashCode()
        {
            return Left.GetHashCode() ^ Top.GetHashCode() ^ Width.GetHashCode() ^ Height.GetHashCode();
        }

        public static _Rect Intersect(_Rect a, _Rect b)
        {
            double l = Math.Max(a.Left, b.Left), t = Math.Max(a.Top, b.Top);
            double r = Math.Min(a.Right, b.Right), btm = Math.Min(a.Bottom, b.Bottom);
            if (r < l || btm < t)
                return Empty;
            return new _Rect(l, t, r - l, btm - t);
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public struct _Margin
    {
        public double Left;
        public double Top;
        public double Right;
        public double Bottom;
    }

    /// <summary>
    /// Style of a chart element as the renderers read it. Fill and Stroke hold ARGB ints or
    /// platform brushes, Font a platform font.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class _Style
    {
        public object Fill { get; set; }
        public object Stroke { get; set; }
        public double StrokeThickness { get; set; }
        public double[] StrokePattern { get; set; }
        public object Font { get; set; }
        public bool VerticalText { get; set; }
        public int HAlign { get; set; }

        /// <summary>
        /// A copy of this style whose unset values are taken from the other style.
        /// </summary>
        public _Style Combine(_Style other)
        {
            return Combine(other, true);
        }

        /// <summary>
        /// As Combine, but the fill is taken from the other style only when inheritFill is set
        /// (a label over a chart keeps no background of the chart's).
        /// </summary>
        public _Style Combine(_Style other, bool inheritFill)
        {
            var s = (_Style)MemberwiseClone();
            if (other != null)
            {
                if (inheritFill)
                    s.Fill = s.Fill ?? other.Fill;
                s.Stroke = s.Stroke ?? other.Stroke;
                s.Font = s.Font ?? other.Font;
                s.StrokePattern = s.StrokePattern ?? other.StrokePattern;
                if (s.StrokeThickness == 0)
                    s.StrokeThickness = other.StrokeThickness;
            }
            return s;
        }

        public void SetStroke(IRenderEngine engine)
        {
            engine.SetStroke(Stroke);
            engine.SetStrokeThickness(StrokeThickness);
            engine.SetStrokePattern(StrokePattern);
        }
    }

    /// <summary>
    /// A named range of values, one group item of a grouped axis.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class DoubleRange
    {
        public DoubleRange(string name, double min, double max)
        {
            Name = name;
            Min = min;
            Max = max;
        }

        public string Name { get; set; }
        public double Min { get; set; }
        public double Max { get; set; }
    }
}

namespace C1.Chart
{
    /// <summary>
    /// One pie slice as the pie renderer lays it out, handed to an animation to transform.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PieSlice
    {
        public int PointIndex { get; set; }
        public double Radius { get; set; }
        public double InnerRadius { get; set; }
        public double Angle { get; set; }
        public double Sweep { get; set; }
    }
}
