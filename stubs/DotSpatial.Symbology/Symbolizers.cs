// Part of the DotSpatial.Symbology stand-in: how points, lines and polygons are drawn (colours,
// sizes, shapes, strokes, images). The map control of the DotSpatial.Controls stand-in draws them
// with GDI+.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace DotSpatial.Symbology
{
    public enum PointShape
    {
        Undefined,
        Rectangle,
        Ellipse,
        Triangle,
        Diamond,
        Hexagon,
        Pentagon,
        Star,
        Vertical_Line
    }

    /// <summary>Whether symbol sizes follow the map scale (geographic) or stay fixed on screen.</summary>
    public enum ScaleMode
    {
        Simple,
        Symbolic,
        Geographic
    }

    /// <summary>An offset of a symbol from its point.</summary>
    public struct Position2D
    {
        public Position2D(double x, double y) { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
    }

    public struct Size2D
    {
        public Size2D(double width, double height) { Width = width; Height = height; }
        public double Width { get; set; }
        public double Height { get; set; }
    }

    public interface IFeatureSymbolizer : ICloneable
    {
        Color GetFillColor();
        void SetFillColor(Color color);
        /// <summary>Sets the outline colour and width (points: the symbols' outline; polygons: the border).</summary>
        void SetOutline(Color outlineColor, double width);
        ScaleMode ScaleMode { get; set; }
        GraphicsUnit Units { get; set; }
        bool Smoothing { get; set; }
    }

    public abstract class FeatureSymbolizer : IFeatureSymbolizer
    {
        public abstract Color GetFillColor();
        public abstract void SetFillColor(Color color);
        public virtual void SetOutline(Color outlineColor, double width) { }
        public ScaleMode ScaleMode { get; set; } = ScaleMode.Symbolic;
        public GraphicsUnit Units { get; set; } = GraphicsUnit.Pixel;
        public bool Smoothing { get; set; } = true;
        public virtual object Clone() => MemberwiseClone();
    }

    public interface ISymbol
    {
        double Angle { get; set; }
        Size2D Size { get; set; }
    }

    /// <summary>A plain shape of one colour with an optional outline.</summary>
    public class SimpleSymbol : ISymbol
    {
        public double Angle { get; set; }
        public Size2D Size { get; set; }
        public Color Color { get; set; }
        public PointShape PointShape { get; set; }
        public bool UseOutline { get; set; }
        public Color OutlineColor { get; set; }
        public double OutlineWidth { get; set; }
        public Position2D Offset { get; set; }
        /// <summary>Opacity of the fill (1 opaque); the colour's own alpha is kept when it is 1.</summary>
        public float Opacity { get; set; } = 1f;
        public float OutlineOpacity { get; set; } = 1f;
    }

    /// <summary>An image drawn at the point.</summary>
    public class PictureSymbol : ISymbol
    {
        public double Angle { get; set; }
        public Size2D Size { get; set; }
        public Image Image { get; set; }
    }

    public class PointSymbolizer : FeatureSymbolizer
    {
        public PointSymbolizer() : this(Color.Blue, PointShape.Ellipse, 4) { }

        public PointSymbolizer(Color color, PointShape shape, double size)
        {
            Symbols.Add(new SimpleSymbol { Color = color, PointShape = shape, Size = new Size2D(size, size) });
        }

        public PointSymbolizer(Image image, double size)
        {
            Symbols.Add(new PictureSymbol { Image = image, Size = new Size2D(size, size) });
        }

        public List<ISymbol> Symbols { get; private set; } = new List<ISymbol>();

        public void SetSize(Size2D size)
        {
            foreach (ISymbol symbol in Symbols) symbol.Size = size;
        }

        public Size2D GetSize() => Symbols.Count == 0 ? new Size2D() : new Size2D(Symbols.Max(s => s.Size.Width), Symbols.Max(s => s.Size.Height));

        public override void SetOutline(Color color, double width)
        {
            foreach (SimpleSymbol symbol in Symbols.OfType<SimpleSymbol>())
            {
                symbol.UseOutline = true;
                symbol.OutlineColor = color;
                symbol.OutlineWidth = width;
            }
        }

        public override Color GetFillColor() => Symbols.OfType<SimpleSymbol>().Select(s => s.Color).DefaultIfEmpty(Color.Empty).First();

        public override void SetFillColor(Color color)
        {
            foreach (SimpleSymbol symbol in Symbols.OfType<SimpleSymbol>()) symbol.Color = color;
        }

        public override object Clone()
        {
            var copy = (PointSymbolizer)base.Clone();
            copy.Symbols = Symbols.Select(s => s is SimpleSymbol ss
                ? (ISymbol)new SimpleSymbol { Angle = ss.Angle, Size = ss.Size, Color = ss.Color, PointShape = ss.PointShape, UseOutline = ss.UseOutline, OutlineColor = ss.OutlineColor, OutlineWidth = ss.OutlineWidth }
                : new PictureSymbol { Angle = s.Angle, Size = s.Size, Image = ((PictureSymbol)s).Image }).ToList();
            return copy;
        }
    }

    public interface IStroke
    {
        Color Color { get; set; }
        double Width { get; set; }
    }

    public interface ISimpleStroke : IStroke
    {
    }

    /// <summary>A plain solid stroke.</summary>
    public class SimpleStroke : ISimpleStroke
    {
        public SimpleStroke(double width, Color color)
        {
            Width = width;
            Color = color;
        }

        public Color Color { get; set; }
        public double Width { get; set; }
    }

    public interface ICartographicStroke : ISimpleStroke
    {
        DashStyle DashStyle { get; set; }
        LineCap StartCap { get; set; }
        LineCap EndCap { get; set; }
        List<LineDecoration> Decorations { get; }
    }

    /// <summary>A line stroke with dash pattern and decorations (symbols placed along the line).</summary>
    public class CartographicStroke : ICartographicStroke
    {
        public CartographicStroke() : this(Color.Black) { }

        public CartographicStroke(Color color)
        {
            Color = color;
            Width = 1;
        }

        public Color Color { get; set; }
        public double Width { get; set; }
        public DashStyle DashStyle { get; set; } = DashStyle.Solid;
        public float[] DashPattern { get; set; }
        public LineCap StartCap { get; set; } = LineCap.Round;
        public LineCap EndCap { get; set; } = LineCap.Round;
        public List<LineDecoration> Decorations { get; } = new List<LineDecoration>();

        /// <summary>A stroke of its own with the same look (a cloned symbolizer is recoloured apart from its original).</summary>
        public CartographicStroke Copy()
        {
            var copy = new CartographicStroke(Color) { Width = Width, DashStyle = DashStyle, DashPattern = DashPattern, StartCap = StartCap, EndCap = EndCap };
            copy.Decorations.AddRange(Decorations);
            return copy;
        }
    }

    public class LineDecoration
    {
        public PointSymbolizer Symbol { get; set; } = Empty();

        private static PointSymbolizer Empty()
        {
            var symbolizer = new PointSymbolizer();
            symbolizer.Symbols.Clear();
            return symbolizer;
        }
        public double PercentualPosition { get; set; }
        public int NumSymbols { get; set; } = 1;
        public bool RotateWithLine { get; set; } = true;
        public bool FlipFirst { get; set; }
        public bool FlipAll { get; set; }
        public double Offset { get; set; }
    }

    public class LineSymbolizer : FeatureSymbolizer
    {
        public LineSymbolizer() : this(Color.Black, 1) { }

        public LineSymbolizer(Color color, double width)
        {
            Strokes.Add(new CartographicStroke(color) { Width = width });
        }

        /// <summary>A line of the fill colour with a border of the border colour on both sides.</summary>
        public LineSymbolizer(Color fillColor, Color borderColor, double width, DashStyle dash, LineCap caps)
        {
            Strokes.Add(new CartographicStroke(borderColor) { Width = width, DashStyle = dash, EndCap = caps });
            Strokes.Add(new CartographicStroke(fillColor) { Width = Math.Max(1, width - 2), DashStyle = dash, EndCap = caps });
        }

        public LineSymbolizer(IStroke[] strokes)
        {
            Strokes.AddRange(strokes);
        }

        public LineSymbolizer(IStroke stroke)
        {
            Strokes.Add(stroke);
        }

        /// <summary>Sets the width of the widest stroke; the others keep their distance to it.</summary>
        public void SetWidth(double width)
        {
            double old = GetWidth();
            foreach (IStroke stroke in Strokes) stroke.Width = Math.Max(0, stroke.Width + width - old);
        }

        public override void SetOutline(Color outlineColor, double width)
        {
            if (Strokes.Count > 1)
            {
                Strokes[0].Color = outlineColor;
                Strokes[0].Width = Strokes[Strokes.Count - 1].Width + 2 * width;
            }
        }

        public List<IStroke> Strokes { get; private set; } = new List<IStroke>();

        public double GetWidth() => Strokes.Count == 0 ? 0 : Strokes.Max(s => s.Width);

        public override Color GetFillColor() => Strokes.Count == 0 ? Color.Empty : Strokes[Strokes.Count - 1].Color;

        public override void SetFillColor(Color color)
        {
            if (Strokes.Count > 0) Strokes[Strokes.Count - 1].Color = color;
        }

        public override object Clone()
        {
            var copy = (LineSymbolizer)base.Clone();
            copy.Strokes = Strokes.Select(s => s is CartographicStroke c ? c.Copy() : (IStroke)new SimpleStroke(s.Width, s.Color)).ToList();
            return copy;
        }
    }

    public class PolygonSymbolizer : FeatureSymbolizer
    {
        public PolygonSymbolizer() : this(Color.LightGray) { }

        public PolygonSymbolizer(Color fillColor)
        {
            FillColor = fillColor;
            OutlineSymbolizer = new LineSymbolizer(Color.Black, 1);
        }

        /// <summary>A fill of one colour (as a simple pattern) with a border of the outline colour.</summary>
        public PolygonSymbolizer(Color fillColor, Color outlineColor) : this(fillColor)
        {
            OutlineSymbolizer = new LineSymbolizer(outlineColor, 1);
            Patterns.Add(new SimplePattern(fillColor));
        }

        public Color FillColor { get; set; }

        public LineSymbolizer OutlineSymbolizer { get; set; }

        /// <summary>Patterns drawn over the fill, in order; a simple pattern replaces the fill colour.</summary>
        public List<IPattern> Patterns { get; private set; } = new List<IPattern>();

        public override Color GetFillColor() => FillColor;

        public override void SetFillColor(Color color)
        {
            FillColor = color;
            foreach (SimplePattern pattern in Patterns.OfType<SimplePattern>()) pattern.FillColor = color;
        }

        public override void SetOutline(Color outlineColor, double width)
        {
            OutlineSymbolizer = new LineSymbolizer(outlineColor, width);
        }

        public override object Clone()
        {
            var copy = (PolygonSymbolizer)base.Clone();
            copy.Patterns = new List<IPattern>(Patterns);
            return copy;
        }
    }

    public interface IPattern
    {
    }

    /// <summary>A fill of one colour with an opacity.</summary>
    public class SimplePattern : IPattern
    {
        public SimplePattern(Color fillColor) { FillColor = fillColor; }
        public Color FillColor { get; set; }
        public float Opacity { get; set; } = 1f;
    }

    /// <summary>A GDI+ hatch of fore- and background colour.</summary>
    public class HatchPattern : IPattern
    {
        public HatchPattern(HatchStyle style, Color foreColor, Color backColor)
        {
            HatchStyle = style;
            ForeColor = foreColor;
            BackColor = backColor;
        }

        public HatchStyle HatchStyle { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
    }
}
