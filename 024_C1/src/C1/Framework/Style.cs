// Component internals that no part of the tree holds (C1.Framework): the style record the
// tooltip, label and theme helper read and write. Only the members 024 calls.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace C1.Framework
{
    internal enum GradientMode : byte { None, Horizontal, Vertical, ForwardDiagonal, BackwardDiagonal, Path }

    internal enum Alignment { Default, Near, Center, Far }

    internal enum ImageAlignment { Default, LeftTop, LeftCenter, LeftBottom, CenterTop, CenterCenter, CenterBottom, RightTop, RightCenter, RightBottom }

    internal enum ImageScaling { Default, NearestNeighbor, Stretch, Tile }

    internal struct Thickness
    {
        public static readonly Thickness Empty = new Thickness();
        public int Left, Top, Right, Bottom;
        public Thickness(int left, int top, int right, int bottom)
        {
            Left = left; Top = top; Right = right; Bottom = bottom;
        }
    }

    internal struct Corners
    {
        public static readonly Corners Empty = new Corners();
        public int LeftTop, RightTop, LeftBottom, RightBottom;
        public Corners(int leftTop, int rightTop, int leftBottom, int rightBottom)
        {
            LeftTop = leftTop; RightTop = rightTop; LeftBottom = leftBottom; RightBottom = rightBottom;
        }
    }

    internal class BorderEdges
    {
        public Color Left, Top, Right, Bottom;
    }

    internal class Style
    {
        public Font Font { get; set; }
        public bool WordWrap { get; set; } = true;
        public StringTrimming Trimming { get; set; }
        public Color ForeColor { get; set; } = Color.Transparent;
        public Color BackColor { get; set; } = Color.Transparent;
        public Color BackColor2 { get; set; } = Color.Transparent;
        public GradientMode GradientMode { get; set; }
        public ColorBlend GradientInterpolationColors { get; set; }
        public Blend GradientBlend { get; set; }
        public Point GradientCenter { get; set; } = new Point(50, 50);
        public bool GammaCorrection { get; set; } = true;
        public Image BackImage { get; set; }
        public ImageAlignment BackImageAlignment { get; set; }
        public ImageScaling BackImageScaling { get; set; }
        public Thickness Padding { get; set; }
        public Thickness Margins { get; set; }
        public Corners Corners { get; set; }
        public Thickness Border { get; set; }
        public Color BorderColor { get; set; } = Color.Black;
        public BorderEdges BorderEdges { get; private set; } = new BorderEdges();
        public Alignment HorizontalAlignment { get; set; }
        public Alignment VerticalAlignment { get; set; }
        public ImageAlignment ImageAlignment { get; set; }
        public ImageScaling ImageScaling { get; set; }
        public bool Shadow { get; set; }
        public string Format { get; set; }
        public Style Hot { get; set; }

        public Style Clone()
        {
            Style s = (Style)MemberwiseClone();
            s.BorderEdges = new BorderEdges { Left = BorderEdges.Left, Top = BorderEdges.Top, Right = BorderEdges.Right, Bottom = BorderEdges.Bottom };
            s.Hot = Hot?.Clone();
            return s;
        }
    }
}
