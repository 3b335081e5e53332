// Component internals of C1.Framework that 010 calls (corner radii, border widths and the rounded
// path builder). 024 has an internal copy of Corners and Thickness; internals of another assembly
// can't be shared, so 010 compiles its own. Only the members 010 calls.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace C1.Framework
{
    /// <summary>Radii of the four corners of a box.</summary>
    internal struct Corners
    {
        public int LeftTop, RightTop, LeftBottom, RightBottom;

        public Corners(int all) : this(all, all, all, all) { }

        public Corners(int leftTop, int rightTop, int leftBottom, int rightBottom)
        {
            LeftTop = leftTop; RightTop = rightTop; LeftBottom = leftBottom; RightBottom = rightBottom;
        }

        public bool IsEmpty => LeftTop == 0 && RightTop == 0 && LeftBottom == 0 && RightBottom == 0;

        public static explicit operator Corners(int all) => new Corners(all);
    }

    /// <summary>Widths of the four sides of a border.</summary>
    internal struct Thickness
    {
        public int Left, Top, Right, Bottom;

        public Thickness(int all) : this(all, all, all, all) { }

        public Thickness(int left, int top, int right, int bottom)
        {
            Left = left; Top = top; Right = right; Bottom = bottom;
        }
    }

    internal static class DrawUtil
    {
        /// <summary>A rectangle with rounded corners (square where a radius is 0).</summary>
        public static GraphicsPath CreateRoundedRect(Rectangle r, Corners corners)
        {
            GraphicsPath path = new GraphicsPath();
            AddRoundedRect(path, r, corners);
            return path;
        }

        /// <summary>The outline of a box; inset by half a pixel when the path is to be stroked on the pixel grid.</summary>
        public static GraphicsPath CreatePath(Corners corners, bool halfPixelInset, Rectangle bounds)
        {
            if (halfPixelInset)
                bounds = new Rectangle(bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
            return CreateRoundedRect(bounds, corners);
        }

        /// <summary>The ring between the outline and the outline inset by the thickness (fill it to paint the border).</summary>
        public static GraphicsPath CreateBorderPath(Corners corners, bool halfPixelInset, Rectangle bounds, Thickness thickness)
        {
            GraphicsPath path = CreatePath(corners, halfPixelInset, bounds);
            Rectangle inner = Rectangle.FromLTRB(bounds.Left + thickness.Left, bounds.Top + thickness.Top,
                bounds.Right - thickness.Right, bounds.Bottom - thickness.Bottom);
            if (inner.Width > 0 && inner.Height > 0)
            {
                Corners innerCorners = new Corners(Math.Max(0, corners.LeftTop - thickness.Left), Math.Max(0, corners.RightTop - thickness.Right),
                    Math.Max(0, corners.LeftBottom - thickness.Left), Math.Max(0, corners.RightBottom - thickness.Right));
                AddRoundedRect(path, inner, innerCorners);
            }
            path.FillMode = FillMode.Alternate;
            return path;
        }

        private static void AddRoundedRect(GraphicsPath path, Rectangle r, Corners c)
        {
            path.StartFigure();
            AddCorner(path, r.Left, r.Top, c.LeftTop, 180);
            AddCorner(path, r.Right - 2 * c.RightTop, r.Top, c.RightTop, 270);
            AddCorner(path, r.Right - 2 * c.RightBottom, r.Bottom - 2 * c.RightBottom, c.RightBottom, 0);
            AddCorner(path, r.Left, r.Bottom - 2 * c.LeftBottom, c.LeftBottom, 90);
            path.CloseFigure();
        }

        private static void AddCorner(GraphicsPath path, int x, int y, int radius, float startAngle)
        {
            if (radius <= 0)
            {
                // A square corner: the corner point itself (the figure's lines join through it).
                path.AddLine(x, y, x, y);
                return;
            }
            path.AddArc(x, y, 2 * radius, 2 * radius, startAngle, 90);
        }
    }
}
