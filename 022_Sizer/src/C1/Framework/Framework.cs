// Component internals that no part of the tree holds (C1.Framework): corner radii, the gradient,
// image alignment and scaling enums, the background brush of a style and the Blend converter.
// Only the members 022 calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace C1.Framework
{
    public enum GradientMode { None, Horizontal, Vertical, ForwardDiagonal, BackwardDiagonal, Radial }

    public enum ImageAlignment { LeftTop, CenterTop, RightTop, LeftCenter, CenterCenter, RightCenter, LeftBottom, CenterBottom, RightBottom }

    public enum ImageScaling { Clip, Stretch, Scale, Tile, TileStretch, TileStretchHorizontal, TileStretchVertical, Hide }

    /// <summary>Radii of the four corners of an element.</summary>
    public struct Corners
    {
        public static readonly Corners Empty = new Corners();

        public Corners(int leftTop, int rightTop, int leftBottom, int rightBottom)
        {
            LeftTop = leftTop; RightTop = rightTop; LeftBottom = leftBottom; RightBottom = rightBottom;
        }

        public int LeftTop { get; set; }
        public int RightTop { get; set; }
        public int LeftBottom { get; set; }
        public int RightBottom { get; set; }

        [Browsable(false)]
        public bool IsEmpty { get { return LeftTop == 0 && RightTop == 0 && LeftBottom == 0 && RightBottom == 0; } }
    }

    /// <summary>Builds the background brush of a style: a solid colour, or a gradient from
    /// BackColor to GradientColor across the painted rectangle.</summary>
    internal class BackgroundBrushProvider
    {
        private Brush _brush;

        public Color BackColor { get; set; } = Color.Transparent;
        public Color GradientColor { get; set; } = Color.Transparent;
        public GradientMode GradientMode { get; set; }
        public Blend Blend { get; set; }
        public Point Center { get; set; } = new Point(50, 50);
        public bool GammaCorrection { get; set; } = true;

        /// <summary>A brush set directly wins over the colours.</summary>
        public Brush Brush
        {
            get { return _brush ?? (BackColor.A > 0 ? new SolidBrush(BackColor) : null); }
            set { _brush = value; }
        }

        public BackgroundBrushProvider Clone() { return (BackgroundBrushProvider)MemberwiseClone(); }

        public Brush GetBrush(Rectangle r)
        {
            if (_brush != null)
                return _brush;
            if (GradientMode == GradientMode.None || GradientColor.A == 0 || r.Width <= 0 || r.Height <= 0)
                return BackColor.A > 0 ? new SolidBrush(BackColor) : null;
            if (GradientMode == GradientMode.Radial)
            {
                var path = new GraphicsPath();
                path.AddEllipse(r);
                var pgb = new PathGradientBrush(path)
                {
                    CenterColor = BackColor,
                    SurroundColors = new[] { GradientColor },
                    CenterPoint = new PointF(r.X + r.Width * Center.X / 100f, r.Y + r.Height * Center.Y / 100f),
                };
                if (Blend != null)
                    pgb.Blend = Blend;
                return pgb;
            }
            LinearGradientMode mode = GradientMode == GradientMode.Horizontal ? LinearGradientMode.Horizontal
                : GradientMode == GradientMode.Vertical ? LinearGradientMode.Vertical
                : GradientMode == GradientMode.ForwardDiagonal ? LinearGradientMode.ForwardDiagonal
                : LinearGradientMode.BackwardDiagonal;
            var lgb = new LinearGradientBrush(r, BackColor, GradientColor, mode) { GammaCorrection = GammaCorrection };
            if (Blend != null)
                lgb.Blend = Blend;
            return lgb;
        }
    }

    /// <summary>Shows a Blend as "factor@position; …" and reads it back.</summary>
    internal class BlendConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (!(value is string s))
                return base.ConvertFrom(context, culture, value);
            if (s.Trim().Length == 0)
                return null;
            string[] parts = s.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            var blend = new Blend(parts.Length);
            for (int i = 0; i < parts.Length; i++)
            {
                string[] fp = parts[i].Split('@');
                blend.Factors[i] = float.Parse(fp[0], CultureInfo.InvariantCulture);
                blend.Positions[i] = float.Parse(fp[1], CultureInfo.InvariantCulture);
            }
            return blend;
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                if (!(value is Blend b))
                    return string.Empty;
                var parts = new string[b.Factors.Length];
                for (int i = 0; i < parts.Length; i++)
                    parts[i] = b.Factors[i].ToString(CultureInfo.InvariantCulture) + "@" + b.Positions[i].ToString(CultureInfo.InvariantCulture);
                return string.Join("; ", parts);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
