// Plain stand-in for the maker's chart framework (FogChart/DrawGp, not in the tree, served by no registry), compiled
// into 090 (Evdania.Gui.Controls) because it takes 090's internal drawing interfaces: the GDI+ primitives the
// cross-section chart draws with: a line in a line setting, the axis line and its marks, bitmap helpers.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using Evdania.Gui.Controls.CrossSectionChart;

namespace DrawGp
{
    /// <summary>A line between two device points, drawn with the pen of a line setting.</summary>
    internal sealed class DrawingLine
    {
        private readonly Point m_start;
        private readonly Point m_end;

        public DrawingLine(Point start, Point end)
        {
            m_start = start;
            m_end = end;
        }

        /// <summary>Draws the line unless it lies wholly outside the visible bounds; an arrow at the end where the setting asks.</summary>
        public void Draw(Graphics graphics, RectangleF visibleBounds, IFOGLineSetting setting)
        {
            RectangleF lineBounds = RectangleF.FromLTRB(
                Math.Min(m_start.X, m_end.X), Math.Min(m_start.Y, m_end.Y),
                Math.Max(m_start.X, m_end.X) + 1, Math.Max(m_start.Y, m_end.Y) + 1);
            if (!lineBounds.IntersectsWith(visibleBounds))
            {
                return;
            }

            using (var pen = new Pen(setting.Color, setting.Width))
            {
                pen.DashStyle = setting.DashStyle;
                if (setting.AddArrowToEnd)
                {
                    pen.CustomEndCap = new AdjustableArrowCap(4, 6);
                }

                graphics.DrawLine(pen, m_start, m_end);
            }
        }
    }

    /// <summary>Axis drawing: the axis line through the middle of its area and the marks across it.</summary>
    internal static class GraphicsObjects
    {
        public static void DrawAxisLine(ISimpleDrawer drawer, Rectangle area, TypeAxis type, TypeAxisDirectionArrow direction, IFOGLineSetting setting)
        {
            Point start;
            Point end;
            if (type == TypeAxis.Horizontal)
            {
                int y = (area.Top + area.Bottom) / 2;
                start = new Point(area.Left, y);
                end = new Point(area.Right, y);
            }
            else
            {
                // Left to right on a vertical axis is bottom to top, the way its values grow.
                int x = (area.Left + area.Right) / 2;
                start = new Point(x, area.Bottom);
                end = new Point(x, area.Top);
            }

            if (direction == TypeAxisDirectionArrow.RightToLeft)
            {
                drawer.DrawLine(end, start, setting);
            }
            else
            {
                drawer.DrawLine(start, end, setting);
            }
        }

        /// <summary>A mark at each position, across the axis from one coordinate to the other.</summary>
        public static void DrawSetLine(ISimpleDrawer drawer, Rectangle area, int from, int to, IAxisMarkArray marks, TypeAxis type, IFOGLineSetting setting)
        {
            for (int i = 0; i < marks.Count; i++)
            {
                DrawMark(drawer, marks[i], from, to, type, setting);
            }
        }

        public static void DrawSetLine(ISimpleDrawer drawer, Rectangle area, int from, int to, ISignedAxisMarkArray marks, TypeAxis type, IFOGLineSetting setting)
        {
            for (int i = 0; i < marks.Count; i++)
            {
                DrawMark(drawer, marks[i].Mark, from, to, type, setting);
            }
        }

        private static void DrawMark(ISimpleDrawer drawer, int mark, int from, int to, TypeAxis type, IFOGLineSetting setting)
        {
            if (type == TypeAxis.Horizontal)
            {
                drawer.DrawLine(new Point(mark, from), new Point(mark, to), setting);
            }
            else
            {
                drawer.DrawLine(new Point(from, mark), new Point(to, mark), setting);
            }
        }
    }

    /// <summary>Bitmap helpers of the drawers.</summary>
    internal static class Bitmaps
    {
        /// <summary>A transparent 1x1 bitmap, at the resolution of the given graphics where there is one.</summary>
        public static Bitmap GetTransparentBitmap(Graphics compatibleTo)
        {
            var bitmap = new Bitmap(1, 1, PixelFormat.Format32bppArgb);
            if (compatibleTo != null)
            {
                bitmap.SetResolution(compatibleTo.DpiX, compatibleTo.DpiY);
            }

            bitmap.MakeTransparent();
            return bitmap;
        }

        public static void DrawBitmap(Graphics graphics, Rectangle rectangle, Bitmap bitmap)
        {
            DrawBitmap(graphics, rectangle, bitmap, null);
        }

        /// <summary>Draws the whole bitmap stretched into the rectangle, through the image attributes where given.</summary>
        public static void DrawBitmap(Graphics graphics, Rectangle rectangle, Bitmap bitmap, ImageAttributes attributes)
        {
            if (bitmap == null)
            {
                return;
            }

            graphics.DrawImage(bitmap, rectangle, 0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel, attributes);
        }
    }
}
