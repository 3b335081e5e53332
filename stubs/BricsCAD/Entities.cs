// Plain stand-in for more of the BricsCAD host's drawing objects (Teigha.DatabaseServices), written for this project's
// code in the form of the AutoCAD stand-in: hatch pattern kinds (118's MusterToPattern), solids, filled
// quadrilaterals (118's MapArrow), and single-line texts, measured with GDI+ (118's longitudinal-section wave); only
// the members it calls. The values are kept; nothing is drawn.
using System;
using System.Drawing;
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

    /// <summary>A single-line text.</summary>
    public class DBText : Entity
    {
        public string TextString { get; set; } = "";
        public Point3d Position { get; set; }
        public double Height { get; set; }
        public double WidthFactor { get; set; } = 1.0;
        public double Rotation { get; set; }

        /// <summary>The box of the text: its width measured with GDI+ in Arial (height = cap height, stretched by the
        /// width factor), turned by the rotation about the position.</summary>
        public Extents3d GeometricExtents
        {
            get
            {
                double width = 0;
                if (!string.IsNullOrEmpty(TextString))
                {
                    const float emSize = 100f;
                    using (Bitmap bmp = new Bitmap(1, 1))
                    using (Graphics g = Graphics.FromImage(bmp))
                    using (Font font = new Font("Arial", emSize, FontStyle.Regular, GraphicsUnit.Pixel))
                    {
                        SizeF size = g.MeasureString(TextString, font, PointF.Empty, StringFormat.GenericTypographic);
                        // The cap height of a common font is about 0.7 of its em size.
                        width = size.Width * Height / (emSize * 0.7) * WidthFactor;
                    }
                }
                double cos = Math.Cos(Rotation), sin = Math.Sin(Rotation);
                Extents3d e = new Extents3d();
                foreach (var (x, y) in new[] { (0.0, 0.0), (width, 0.0), (0.0, Height), (width, Height) })
                    e.AddPoint(new Point3d(Position.X + x * cos - y * sin, Position.Y + x * sin + y * cos, Position.Z));
                return e;
            }
        }

        public override Extents3d? Bounds => GeometricExtents;
    }
}
