// Stand-in for the print document's pages (outside code, no part holds it): C1Page holds what the layout
// engine placed on a page (text lines, lines, fills, images, in points) and draws it on a canvas: GDI+ for
// the preview, PDFsharp's XGraphics for the PDF export. "[PageNo]" and "[PageCount]" are filled in when drawn.
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace C1.FenleVel
{
    public class C1Page
    {
        internal readonly List<PageItem> Items = new List<PageItem>();

        internal C1Page(SizeF size, int pageNo)
        {
            SizeInPoints = size;
            PageNo = pageNo;
        }

        /// <summary>The number shown on the page.</summary>
        internal int PageNo { get; set; }

        internal SizeF SizeInPoints { get; }

        internal C1PageCollection Owner;

        /// <summary>Draws the page's content; the canvas works in points from the page's top left corner.</summary>
        internal void Draw(IPageCanvas canvas)
        {
            string no = PageNo.ToString(), count = (Owner?.Count ?? 1).ToString();
            foreach (var item in Items)
                item.Draw(canvas, no, count);
        }

        /// <summary>The page drawn on a bitmap of the given resolution (white paper).</summary>
        internal Bitmap RenderToBitmap(float dpi)
        {
            var bmp = new Bitmap((int)(SizeInPoints.Width * dpi / 72) + 1, (int)(SizeInPoints.Height * dpi / 72) + 1);
            bmp.SetResolution(dpi, dpi);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.TextRenderingHint = TextRenderingHint.AntiAlias;
                Draw(new GdiCanvas(g));
            }
            return bmp;
        }
    }

    public class C1PageCollection : IEnumerable<C1Page>
    {
        internal readonly List<C1Page> List = new List<C1Page>();

        public int Count => List.Count;
        public C1Page this[int index] => List[index];

        internal void Set(IEnumerable<C1Page> pages)
        {
            List.Clear();
            foreach (var p in pages)
            {
                p.Owner = this;
                List.Add(p);
            }
        }

        public IEnumerator<C1Page> GetEnumerator() => List.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => List.GetEnumerator();
    }

    /// <summary>Where a page is drawn, in points.</summary>
    internal interface IPageCanvas
    {
        float MeasureWidth(string text, TextProps props, float scale);
        void DrawText(string text, TextProps props, float scale, float x, float y);
        void DrawLine(Color color, float width, float x1, float y1, float x2, float y2);
        void Fill(Color color, RectangleF rect);
        void DrawImage(Image image, RectangleF rect);
    }

    internal abstract class PageItem
    {
        public abstract void Draw(IPageCanvas canvas, string pageNo, string pageCount);
        public abstract void Move(float dx, float dy);
    }

    /// <summary>A piece of text on one line; with Box set it is aligned in the box when drawn.</summary>
    internal class TextItem : PageItem
    {
        public string Text;
        public TextProps Props;
        public float Scale = 1, X, Y, BoxWidth;
        public bool Aligned;

        public override void Draw(IPageCanvas canvas, string pageNo, string pageCount)
        {
            string text = Text.Replace("[PageNo]", pageNo).Replace("[PageCount]", pageCount);
            float x = X;
            if (Aligned && Props.AlignHorz != AlignHorzEnum.Left)
            {
                float free = BoxWidth - canvas.MeasureWidth(text, Props, Scale);
                x += Props.AlignHorz == AlignHorzEnum.Center ? free / 2 : free;
            }
            canvas.DrawText(text, Props, Scale, x, Y);
        }

        public override void Move(float dx, float dy) { X += dx; Y += dy; }
    }

    internal class LineItem : PageItem
    {
        public Color Color;
        public float Width, X1, Y1, X2, Y2;

        public override void Draw(IPageCanvas canvas, string pageNo, string pageCount) => canvas.DrawLine(Color, Width, X1, Y1, X2, Y2);
        public override void Move(float dx, float dy) { X1 += dx; X2 += dx; Y1 += dy; Y2 += dy; }
    }

    internal class FillItem : PageItem
    {
        public Color Color;
        public RectangleF Rect;

        public override void Draw(IPageCanvas canvas, string pageNo, string pageCount) => canvas.Fill(Color, Rect);
        public override void Move(float dx, float dy) => Rect.Offset(dx, dy);
    }

    internal class ImageItem : PageItem
    {
        public Image Image;
        public RectangleF Rect;

        public override void Draw(IPageCanvas canvas, string pageNo, string pageCount) => canvas.DrawImage(Image, Rect);
        public override void Move(float dx, float dy) => Rect.Offset(dx, dy);
    }

    /// <summary>A GDI+ surface; the layout measures its text here too.</summary>
    internal class GdiCanvas : IPageCanvas
    {
        private readonly Graphics _g;
        private readonly Dictionary<string, Font> _fonts = new Dictionary<string, Font>();
        private readonly Dictionary<string, float> _widths = new Dictionary<string, float>();
        private static readonly StringFormat Format = CreateFormat();

        public GdiCanvas(Graphics g)
        {
            // One unit is one point: a scale on pixels (libgdiplus places text wrongly in the point page unit).
            _g = g;
            _g.PageUnit = GraphicsUnit.Pixel;
            _g.ScaleTransform(g.DpiX / 72f, g.DpiY / 72f);
        }

        private static StringFormat CreateFormat()
        {
            var f = (StringFormat)StringFormat.GenericTypographic.Clone();
            f.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
            return f;
        }

        internal Font GetFont(TextProps p, float scale)
        {
            string key = p.Family + "|" + p.Size * scale + "|" + p.FontStyle;
            if (!_fonts.TryGetValue(key, out Font font))
                _fonts[key] = font = new Font(p.Family, p.Size * scale, p.FontStyle, GraphicsUnit.Pixel);
            return font;
        }

        public float MeasureWidth(string text, TextProps props, float scale)
        {
            // The layout measures the same pieces again (cells twice, a second run for a table of contents).
            string key = props.Family + "|" + props.Size * scale + "|" + props.FontStyle + "|" + text;
            if (!_widths.TryGetValue(key, out float width))
                _widths[key] = width = _g.MeasureString(text, GetFont(props, scale), PointF.Empty, Format).Width;
            return width;
        }

        public void DrawText(string text, TextProps props, float scale, float x, float y)
        {
            using (var brush = new SolidBrush(props.Color))
                _g.DrawString(text, GetFont(props, scale), brush, x, y, Format);
        }

        public void DrawLine(Color color, float width, float x1, float y1, float x2, float y2)
        {
            using (var pen = new Pen(color, width))
                _g.DrawLine(pen, x1, y1, x2, y2);
        }

        public void Fill(Color color, RectangleF rect)
        {
            using (var brush = new SolidBrush(color))
                _g.FillRectangle(brush, rect);
        }

        public void DrawImage(Image image, RectangleF rect) => _g.DrawImage(image, rect);
    }
}
