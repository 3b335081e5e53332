// Stand-in for the print document's styles (outside code, no part holds it): Style with the font, colours,
// alignment, spacing, padding, grid lines and shape line that the program's callers set; the text values pass
// from an object to the objects inside it, the others stay with the object.
using System.Drawing;

namespace C1.FenleVel
{
    public enum AlignHorzEnum { Left, Center, Right }

    public enum AlignVertEnum { Top, Center, Bottom }

    public enum ImageAlignHorzEnum { Left, Center, Right }

    /// <summary>A line: its width and colour.</summary>
    public class LineDef
    {
        public static readonly LineDef Default = new LineDef("0.5pt", Color.Black);
        public static readonly LineDef DefaultBold = new LineDef("1.5pt", Color.Black);

        public LineDef(Unit width, Color color)
        {
            Width = width;
            Color = color;
        }

        internal Unit Width { get; }
        internal Color Color { get; }
    }

    /// <summary>Four lengths around an object (spacing outside, padding inside).</summary>
    public class Offsets
    {
        public Unit Left { get; set; }
        public Unit Top { get; set; }
        public Unit Right { get; set; }
        public Unit Bottom { get; set; }

        public Unit All
        {
            set { Left = Top = Right = Bottom = value; }
        }

        internal double L => Left.ToPoints();
        internal double T => Top.ToPoints();
        internal double R => Right.ToPoints();
        internal double B => Bottom.ToPoints();
    }

    /// <summary>The lines of a table: around it and between its rows (Horz) and columns (Vert).</summary>
    public class TableBorders
    {
        public LineDef Left { get; set; }
        public LineDef Top { get; set; }
        public LineDef Right { get; set; }
        public LineDef Bottom { get; set; }
        public LineDef Horz { get; set; }
        public LineDef Vert { get; set; }
    }

    public class ImageAlign
    {
        public ImageAlignHorzEnum AlignHorz { get; set; } = ImageAlignHorzEnum.Left;
    }

    /// <summary>Background, text colour and underline of a link's text (the table of contents' entries).</summary>
    public class C1HyperlinkTextAttrs
    {
        public C1HyperlinkTextAttrs(Color backColor, Color foreColor, bool underline)
        {
            BackColor = backColor;
            ForeColor = foreColor;
            Underline = underline;
        }

        internal Color ForeColor { get; }
        internal Color BackColor { get; }
        internal bool Underline { get; }
    }

    public class Style
    {
        private bool? _bold, _italic, _underline;
        private Color? _textColor;
        private AlignHorzEnum? _alignHorz;
        private AlignVertEnum? _alignVert;

        public Font Font { get; set; }
        public bool FontBold { get => _bold ?? false; set => _bold = value; }
        public bool FontItalic { get => _italic ?? false; set => _italic = value; }
        public bool FontUnderline { get => _underline ?? false; set => _underline = value; }
        public Color TextColor { get => _textColor ?? Color.Black; set => _textColor = value; }
        public AlignHorzEnum TextAlignHorz { get => _alignHorz ?? AlignHorzEnum.Left; set => _alignHorz = value; }
        public AlignVertEnum TextAlignVert { get => _alignVert ?? AlignVertEnum.Top; set => _alignVert = value; }
        /// <summary>Background; Color.Empty (not set) leaves it clear.</summary>
        public Color BackColor { get; set; }
        public LineDef ShapeLine { get; set; }
        public Offsets Spacing { get; } = new Offsets();
        public Offsets Padding { get; } = new Offsets();
        public TableBorders GridLines { get; } = new TableBorders();
        public ImageAlign ImageAlign { get; } = new ImageAlign();
        public C1HyperlinkTextAttrs HyperlinkAttrs { get; set; }
        public C1HyperlinkTextAttrs ActiveHyperlinkAttrs { get; set; }
        public C1HyperlinkTextAttrs VisitedHyperlinkAttrs { get; set; }

        /// <summary>The text values of this style over those handed down from outside.</summary>
        internal TextProps Apply(TextProps outer)
        {
            var p = outer;
            if (Font != null)
            {
                p.Family = Font.FontFamily.Name;
                p.Size = Font.SizeInPoints;
                p.Bold = Font.Bold;
                p.Italic = Font.Italic;
                p.Underline = Font.Underline;
            }
            if (_bold.HasValue) p.Bold = _bold.Value;
            if (_italic.HasValue) p.Italic = _italic.Value;
            if (_underline.HasValue) p.Underline = _underline.Value;
            if (_textColor.HasValue) p.Color = _textColor.Value;
            if (_alignHorz.HasValue) p.AlignHorz = _alignHorz.Value;
            if (_alignVert.HasValue) p.AlignVert = _alignVert.Value;
            return p;
        }
    }

    /// <summary>The text values in force at an object (handed down from the document's style).</summary>
    internal struct TextProps
    {
        public string Family;
        public float Size;
        public bool Bold, Italic, Underline;
        public Color Color;
        public AlignHorzEnum AlignHorz;
        public AlignVertEnum AlignVert;

        public static TextProps Initial => new TextProps { Family = "Arial", Size = 10, Color = Color.Black };

        public FontStyle FontStyle =>
            (Bold ? FontStyle.Bold : 0) | (Italic ? FontStyle.Italic : 0) | (Underline ? FontStyle.Underline : 0);
    }
}
