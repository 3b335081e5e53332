using System;
using System.Collections.Generic;
using System.Numerics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;
using C1.Interop;
using GrapeCity.Documents.Drawing;
using GrapeCity.Documents.Text;
using GrapeCity.Documents.Imaging;
using Font = GrapeCity.Documents.Text.Font;

namespace C1.Document.Util
{
    /// <summary>
    /// Implements <see cref="IGraphics"/> for HTML and SVG export.
    /// </summary>
    public class C1HtmlGraphics : C1ExportGraphicsBase
    {
        private Matrix3x2 _matrix = Matrix3x2.Identity;
        private int _clipCount;
        private int _imageCount;
        private int _patternCount;
        private XmlWriter _doc;
        private int _pageNo;
        private Dictionary<string, int> _bookmarks = new Dictionary<string, int>();
        private string _imageFolder;
        private List<object[]> _links = new List<object[]>();
        private bool _drawSpecialSymbols, _singleFile, _svgGlyphs;
        private Dictionary<string, int> _fontDictionary = new Dictionary<string, int>();

        /// <summary>
        /// Initializes a new instance of the <see cref="C1HtmlGraphics"/> class.
        /// </summary>
        /// <param name="doc">The HTML document.</param>
        /// <param name="page">A <see cref="C1Page"/>.</param>
        /// <param name="imageFolder">The folder to store images.</param>
        /// <param name="singleFile">If true creates a single HTML file, otherwise creates a folder.</param>
        /// <param name="drawSpecialSymbols">True if special symbols (Wingdings 0x4C, 0x4D) should be drawn.</param>
        /// <param name="svgGlyphs">True if using svg text glyphs</param>
        public C1HtmlGraphics(XmlWriter doc, C1Page page, string imageFolder, bool singleFile, bool drawSpecialSymbols = false, bool svgGlyphs = false)
        {
            _doc = doc;
            // A page number that is not positive falls back to the one-based position, so index 0
            // becomes page 1. The page number is part of every generated id and image name.
            _pageNo = (page.PageNo > 0)? page.PageNo: 1 + page.PageIndex;
            _imageFolder = imageFolder;
            _drawSpecialSymbols = drawSpecialSymbols;
            _singleFile = singleFile;
            _svgGlyphs = svgGlyphs;
        }

        internal XmlWriter Writer
        {
            get { return _doc; }
        }

        internal Dictionary<string, int> BookmarkPages
        {
            get { return _bookmarks; }
        }

        #region hooks

        /// <summary>
        /// Writes link tags.
        /// </summary>
        public void WriteLinks()
        {
            // Hyperlinks are only queued by WriteHyperlink and are written here. Because later SVG
            // elements are drawn on top, calling this after the page content places the link areas
            // above it.
            foreach (var link in _links)
            {
                WriteLink((string)link[0], (Rect)link[1]);
            }
        }

        /// <summary>
        /// Writes link tag.
        /// </summary>
        public void WriteLink(string url, Rect bounds)
        {
            // The link area is a transparent rect inside an <a>. The rect is closed first, then
            // the anchor.
            _doc.WriteStartElement("a");
            _doc.WriteAttributeString("xlink", "href", null, url);
            DrawRectangle(bounds);
            _doc.WriteAttributeString("style", GetStyle(C1Colors.Transparent));
            _doc.WriteEndElement();//</rect>
            _doc.WriteEndElement();//</a>
        }

        #endregion

        #region draw rich text

        /// <summary>
        /// Draws rich text to this graphics object.
        /// </summary>
        /// <param name="measurementGraphics">A <see cref="Graphics"/> object for the measurement.</param>
        /// <param name="rtf">A rtf string to draw.</param>
        /// <param name="firstCharIndex">The zero-based index of the first character in rtf to draw.</param>
        /// <param name="length">The number of characters in rtf to draw.</param>
        /// <param name="bounds">A rectangle in which rtf is aligned.</param>
        /// <param name="detectUrls">True if urls are detected.</param>
        /// <param name="backColor">A background color of the underlying cells.</param>
        public override void DrawRtf(object measurementGraphics, string rtf, int firstCharIndex, int length, Rect bounds, bool detectUrls, System.Drawing.Color backColor)
        {
            base.DrawRtf(measurementGraphics, rtf, firstCharIndex, length, bounds, detectUrls, backColor);
        }

        #endregion

        #region draw methods

        /// <summary>
        /// Draws a line to this graphics object.
        /// </summary>
        /// <param name="x1">The x-coordinate of the start of the line.</param>
        /// <param name="y1">The y-coordinate of the start of the line.</param>
        /// <param name="x2">The x-coordinate of the end of the line.</param>
        /// <param name="y2">The y-coordinate of the end of the line.</param>
        /// <param name="lineColor">The color of the line.</param>
        /// <param name="lineWidth">The width of the line.</param>
        /// <param name="penStyle">The style of the line.</param>
        protected override void InternalDrawLine(double x1, double y1, double x2, double y2, System.Drawing.Color lineColor, double lineWidth, PenStyle penStyle)
        {
            _doc.WriteStartElement("line");
            _doc.WriteAttributeString("x1", FormatNumber(x1));
            _doc.WriteAttributeString("x2", FormatNumber(x2));
            _doc.WriteAttributeString("y1", FormatNumber(y1));
            _doc.WriteAttributeString("y2", FormatNumber(y2));
            _doc.WriteAttributeString("style", GetStyle(lineColor, lineWidth, penStyle));
            if (_matrix != Matrix3x2.Identity) _doc.WriteAttributeString("transform", GetMatrix());
            _doc.WriteEndElement();//</line>
        }

        /// <summary>
        /// Draws a rectangle to this graphics object.
        /// </summary>
        /// <param name="bounds">A rectangle.</param>
        /// <param name="color">The color of the rectangle.</param>
        /// <param name="lineWidth">The width of the rectangle.</param>
        /// <param name="penStyle">The style of rectangle.</param>
        protected override void InternalDrawRectangle(Rect bounds, System.Drawing.Color color, double lineWidth, PenStyle penStyle)
        {
            DrawRectangle(bounds);
            // A transparent fill is added to the stroke style because a rect without a fill style
            // would be painted with the SVG default black fill.
            _doc.WriteAttributeString("style", GetStyle(color, lineWidth, penStyle) + GetStyle(C1Colors.Transparent));
            _doc.WriteEndElement();//</rect>
        }

        /// <summary>
        /// Draws a path to this graphics object.
        /// </summary>
        /// <param name="path">A path.</param>
        /// <param name="color">The color of the path.</param>
        /// <param name="lineWidth">The width of the path.</param>
        /// <param name="penStyle">The style of path.</param>
        protected override void InternalDrawPath(IPath path, System.Drawing.Color color, double lineWidth, PenStyle penStyle)
        {
            _doc.WriteStartElement("path");
            _doc.WriteAttributeString("d", string.Join(" ", ((HtmlPath)path).Segments));
            // Stroked paths get fill:none, so open figures are not filled with the default black.
            _doc.WriteAttributeString("style", GetStyle(color, lineWidth, penStyle) + GetFillStyle("none"));
            if (_matrix != Matrix3x2.Identity) _doc.WriteAttributeString("transform", GetMatrix());
            _doc.WriteEndElement();//</path>
        }

        /// <summary>
        /// Draws an ellipse to this graphics object.
        /// </summary>
        /// <param name="bounds">A rectangle.</param>
        /// <param name="color">The color of the ellipse.</param>
        /// <param name="lineWidth">The width of the ellipse.</param>
        /// <param name="penStyle">The style of ellipse.</param>
        protected override void InternalDrawEllipse(Rect bounds, System.Drawing.Color color, double lineWidth, PenStyle penStyle)
        {
            DrawEllipse(bounds);
            _doc.WriteAttributeString("style", GetStyle(color, lineWidth, penStyle) + GetStyle(C1Colors.Transparent));
            _doc.WriteEndElement();//</ellipse>
        }

        /// <summary>
        /// Sets the clipping region for the graphics.
        /// </summary>
        /// <param name="clipRegion">The clipping region.</param>
        protected override void InternalSetClip(IClipRegion clipRegion)
        {
            // Writes a <clipPath> with an id that is unique within the page, then opens a <g> that
            // references it. Every later element is clipped until InternalRemoveClip closes that
            // <g>. Set and remove calls must therefore be strictly paired and nested.
            _doc.WriteStartElement("clipPath");
            _clipCount++;
            string id = string.Format("clipPath_p{0}_{1}", _pageNo, _clipCount);
            _doc.WriteAttributeString("id", id);
            if (clipRegion is PathClipRegion)
            {
                PathClipRegion clp = clipRegion as PathClipRegion;
                _doc.WriteStartElement("path");
                _doc.WriteAttributeString("d", string.Join(" ", clp.Path.Segments));
                if (_matrix != Matrix3x2.Identity) _doc.WriteAttributeString("transform", GetMatrix());
                _doc.WriteAttributeString("clip-rule", (clp.Path.Sink.FillRule == FillMode.Alternate ? "evenodd" : "nonzero"));
            }
            else
            {
                DrawRectangle(((RectClipRegion)clipRegion).Bounds);
            }
            // This one call closes either the <path> opened above or the <rect> left open by
            // DrawRectangle.
            _doc.WriteEndElement();//</path||rect>
            _doc.WriteEndElement();//</clipPath>

            _doc.WriteStartElement("g");
            _doc.WriteAttributeString("clip-path", string.Format("url(#{0})", id));
        }

        /// <summary>
        /// Removes the clipping region for the graphics.
        /// </summary>
        /// <param name="clipRegion">The clipping region.</param>
        protected override void InternalRemoveClip(IClipRegion clipRegion)
        {
            // Closes the <g> opened by InternalSetClip. The region argument is not needed, because
            // only nesting order matters.
            _doc.WriteEndElement();//</g>
        }

        /// <summary>
        /// Saves a bitmap as a file on disk.
        /// </summary>
        /// <param name="image">A bitmap.</param>
        /// <param name="folder">The folder path.</param>
        /// <param name="pageNo">The page number.</param>
        /// <param name="ordinal">The ordinal number.</param>
        /// <param name="singleFile">If true covert images to DataUrls, otherwise stores images in files.</param>
        /// <returns>
        /// File name.
        /// </returns>
        protected virtual string SaveImage(INativeImage image, string folder, int pageNo, int ordinal, bool singleFile)
        {
            HtmlImage img = (HtmlImage)image;
            // Each call advances the shared image counter, so image names stay unique within the
            // page.
            return img.ExportImage(_imageFolder, _pageNo, ++_imageCount, _singleFile);
        }

        /// <summary>
        /// Draws an image to this graphics object.
        /// </summary>
        /// <param name="image">A <see cref="Image"/>.</param>
        /// <param name="dstRect">A rectangle within which the image is fit.</param>
        protected override void InternalDrawImage(INativeImage image, Rect dstRect)
        {
            string fname = SaveImage(image, _imageFolder, _pageNo, ++_imageCount, _singleFile);
            _doc.WriteStartElement("image");
            _doc.WriteAttributeString("x", FormatNumber(dstRect.X));
            _doc.WriteAttributeString("y", FormatNumber(dstRect.Y));
            _doc.WriteAttributeString("width", FormatNumber(dstRect.Width));
            _doc.WriteAttributeString("height", FormatNumber(dstRect.Height));
            _doc.WriteAttributeString("xlink", "href", null, fname);
            // The image is stretched to fill dstRect exactly, ignoring its own aspect ratio.
            _doc.WriteAttributeString("preserveAspectRatio", "none");
            if (_matrix != Matrix3x2.Identity) _doc.WriteAttributeString("transform", GetMatrix());
            _doc.WriteEndElement();//</image>
        }

        /// <summary>
        /// Creates a native image from the <see cref="IImage"/>
        /// </summary>
        /// <param name="image">The <see cref="IImage"/></param>
        /// <returns>The <see cref="INativeImage"/></returns>
        [CLSCompliant(false)]
        protected override INativeImage InternalCreateImage(IImage image)
        {
            return new HtmlImage(image);
        }

        /// <summary>
        /// Creates a native image from the <see cref="GcBitmap"/>
        /// </summary>
        /// <param name="image">The <see cref="GcBitmap"/></param>
        /// <returns>The <see cref="INativeImage"/></returns>
        [CLSCompliant(false)]
        protected override INativeImage InternalCreateImage(GcBitmap image)
        {
            return new HtmlImage(image, ImageEncoding.Jpeg);
        }

        /// <summary>
        /// Creates <see cref="IClipRegion"/> from the graphics path.
        /// </summary>
        /// <param name="graphicsPath">A graphics path.</param>
        /// <returns>
        /// An <see cref="IClipRegion"/>.
        /// </returns>
        public override IClipRegion CreateClipRegion(IPath graphicsPath)
        {
            return new PathClipRegion(graphicsPath);
        }
        /// <summary>
        /// Creates <see cref="IClipRegion"/> from the rectangle.
        /// </summary>
        /// <param name="bounds">A rectangle.</param>
        /// <returns>
        /// An <see cref="IClipRegion"/>.
        /// </returns>
        public override IClipRegion CreateClipRegion(Rect bounds)
        {
            return new RectClipRegion(bounds);
        }

        /// <summary>
        /// Creates graphics path.
        /// </summary>
        /// <returns>An <see cref="IPath"/>.</returns>
        public override IPath CreatePath()
        {
            return new HtmlPath(this);
        }

        /// <summary>
        /// Builds a shear in which x moves by y * tan(angleH) and y moves by x * tan(angleV). The
        /// offsets subtract the shear at the given point, so that point stays fixed. For example,
        /// with angleH = -21 degrees (tan ≈ -0.384) and offset.Y = 100, a point on y = 100 keeps
        /// its x, while a point on y = 90 moves by about +3.84.
        /// </summary>
        internal static Matrix3x2 SkewMatrix(float angleH, float angleV, Point offset)
        {
            var tangentH = (float)Math.Tan(angleH);
            var tangentV = (float)Math.Tan(angleV);
            float offsetY = -(float)offset.Y * tangentH;
            float offsetX = -(float)offset.X * tangentV;
            Matrix3x2 res;
            res.M11 = 1;
            res.M12 = tangentV;
            res.M21 = tangentH;
            res.M22 = 1;
            res.M31 = offsetY;
            res.M32 = offsetX;
            return res;
        }

        /// <summary>
        /// Draws a square box symbol in place of a single Wingdings glyph, with a check-mark path
        /// when checkMark is true. The box is 0.75 em wide, and its top sits 0.9 em above the
        /// baseline point. With emSize 16 the side is 12 and the top is at y - 14.4. The stroke is
        /// size * 0.09 * (0.5 + weight / 400) with integer division, so weight 400 gives 12 * 0.09
        /// * 1.5 = 1.62.
        /// </summary>
        private void DrawWithdBoxSymbol(Point location, float emSize, C1FontWeight weight, bool italic, System.Drawing.Color color, bool checkMark)
        {
            double x = location.X;
            double size = emSize * 0.75;
            double y = location.Y - emSize * 0.9;
            double dashWidth = size * 0.09 * (0.5 + (int)weight / 400);
            // The italic skew is composed onto the current transform and undone at the end, so
            // later drawing does not inherit it.
            var oldMatrix = _matrix;
            if (italic)
            {
                // The -21 degree shear is anchored at the glyph location, so the baseline point
                // stays fixed while the top leans right.
                var m = SkewMatrix((float)(-21 * Math.PI / 180), 0, location);
                _matrix = Matrix3x2.Multiply(_matrix, m);
            }
            DrawRectangle(new Rect(x, y, size, size), color, dashWidth, DashStyle.Solid);
            if (checkMark)
            {
                using (var path = CreatePath())
                {
                    using (var sink = path.Open())
                    {
                        sink.BeginFigure(new Point(x + size * 0.1, y + size * 0.3), FigureBegin.Filled);
                        sink.AddLine(new Point(x + size * 0.5, y + size * 0.5));
                        // The tip of the check mark is placed outside the box, at 1.2 of its width
                        // and 0.2 above its top.
                        sink.AddLine(new Point(x + size * 1.2, y - size * 0.2));
                        sink.AddLine(new Point(x + size * 0.5, y + size * 0.8));
                        sink.EndFigure(FigureEnd.Closed);
                        FillPath(color, path);
                    }
                }
            }
            _matrix = oldMatrix;
        }

        /// <summary>
        /// Draws a box crossed by two diagonals when checkMark is true, using the same box geometry
        /// as DrawWithdBoxSymbol.
        /// </summary>
        private void DrawCheckedBoxSymbol(Point location, float emSize, C1FontWeight weight, bool italic, System.Drawing.Color color, bool checkMark)
        {
            double x = location.X;
            double size = emSize * 0.75;
            double y = location.Y - emSize * 0.9;
            double dashWidth = size * 0.09 * (0.5 + (int)weight / 400);
            var oldMatrix = _matrix;
            if (italic)
            {
                var m = SkewMatrix((float)(-21 * Math.PI / 180), 0, location);
                _matrix = Matrix3x2.Multiply(_matrix, m);
            }
            DrawRectangle(new Rect(x, y, size, size), color, dashWidth, DashStyle.Solid);
            if (checkMark)
            {
                // The cross is drawn one unit thicker than the box outline.
                dashWidth += 1;
                DrawLine(x + size * 0.3, y + size * 0.3, x + size * 0.7, y + size * 0.7, color, dashWidth, DashStyle.Solid);
                DrawLine(x + size * 0.7, y + size * 0.3, x + size * 0.3, y + size * 0.7, color, dashWidth, DashStyle.Solid);
            }
            _matrix = oldMatrix;
        }

        /// <summary>
        /// Draws a circle symbol. When marked, it adds a filled dot 0.42 of the size wide, centred
        /// by the 0.29 inset on each side (0.29 + 0.42 + 0.29 = 1).
        /// </summary>
        private void DrawWithdCircleSymbol(Point location, float emSize, C1FontWeight weight, bool italic, System.Drawing.Color color, bool checkMark)
        {
            double x = location.X;
            double size = emSize * 0.75;
            double y = location.Y - emSize * 0.9;
            double dashWidth = size * 0.09 * (0.5 + (int)weight / 400);
            var oldMatrix = _matrix;
            if (italic)
            {
                var m = SkewMatrix((float)(-21 * Math.PI / 180), 0, location);
                _matrix = Matrix3x2.Multiply(_matrix, m);
            }
            DrawEllipse(new Rect(x, y, size, size), color, dashWidth, DashStyle.Solid);
            if (checkMark)
            {
                FillEllipse(color, new Rect(x + size * 0.29, y + size * 0.29, size * 0.42, size * 0.42));
            }
            _matrix = oldMatrix;
        }

        /// <summary>
        /// Draws a text to this graphics object.
        /// </summary>
        /// <param name="pt">The location where text is drawn.</param>
        /// <param name="text">The text to draw.</param>
        /// <param name="fontName">The name of the font.</param>
        /// <param name="fontSize">The font size in device unit.</param>
        /// <param name="weight">The weight of the font.</param>
        /// <param name="stretch">The stretch of the font.</param>
        /// <param name="italic">True if the font is italic.</param>
        /// <param name="decor">The decoration of the text.</param>
        /// <param name="color">The color of the text.</param>
        /// <param name="advances">The advances of each character in device unit.</param>
        /// <param name="panose">The Panose data.</param>
        /// <param name="vertical">Draws vertical text if true.</param>
        /// <param name="bidiLevel">True if the text is right-to-left, false if the text is left-to-right.</param>
        /// <param name="offset">An offset to calculate size to draw text.</param>
        protected internal void DrawText(Point pt, string text, string fontName, float fontSize, C1FontWeight weight, C1FontStretch stretch, bool italic, C1TextDecoration decor, System.Drawing.Color color, float[] advances, byte[] panose, bool vertical, int bidiLevel, double offset)
        {
            // Symbol replacement applies only when enabled, for the exact font name "Wingdings"
            // and a single character. Any other character falls through to normal text output.
            if (_drawSpecialSymbols && fontName.Equals("Wingdings") && text.Length == 1)
            {
                // The first advance is used as the em size when there is one; otherwise the size
                // is 0.75 of the font size.
                float size = (advances != null && advances.Length > 0)? advances[0]: fontSize * 0.75f;
                switch (text[0])
                {
                    case '\uF0FE': DrawWithdBoxSymbol(pt, size, weight, italic, color, true); return;//marked box
                    case '\uF0A8': DrawWithdBoxSymbol(pt, size, weight, italic, color, false); return;//box
                    case '\uF0FD': DrawCheckedBoxSymbol(pt, size, weight, italic, color, true); return;//marked checked box
                    case '\uF0A4': DrawWithdCircleSymbol(pt, size, weight, italic, color, true); return;//marked circle
                    case '\uF0A1': DrawWithdCircleSymbol(pt, size, weight, italic, color, false); return;//circle
                }
            }

            StringBuilder sb = new StringBuilder(text);
            //replace continuous spaces with unbreakable space (&nbsp;)
            if (text.StartsWith(" ") || text.EndsWith(" "))
            {
                int i = 0, len = text.Length - 1;
                for (; i < len && sb[i] == ' '; ++i) sb[i] = '\x00A0';
                for (i = len; i >= 0 && sb[i] == ' '; --i) sb[i] = '\x00A0';
            }
            //remove invalid xml characters
            for (int i = text.Length - 1; i >= 0; --i)
            {
                if (!IsXmlChar(text[i])) sb.Remove(i, 1);
            }
            text = sb.ToString();

            _doc.WriteStartElement("text");
            double x = pt.X, y = pt.Y;
            // textLength is the offset plus the sum of all advances. For example, offset 2 with
            // advances 5, 5 and 6 gives 18. It is written only when advances are given.
            double textLength = offset;
            if (advances != null)
            {
                foreach (var d in advances)//total length
                {
                    double len = d;
                    textLength += len;
                }
            }

            _doc.WriteAttributeString("style", GetStyle(fontName, fontSize, weight, stretch, italic, decor) + GetStyle(color));
            // Only bidi level exactly 1 anchors the text at its end. Other levels keep the default
            // start anchor.
            if (bidiLevel == 1)
            {
                //right-to-left characters.
                _doc.WriteAttributeString("text-anchor", "end");
            }
            if (vertical)
            {
                _doc.WriteAttributeString("writing-mode", "vertical-rl");
            }
            if (_matrix != Matrix3x2.Identity)
            {
                _doc.WriteAttributeString("transform", GetMatrix());
            }
            _doc.WriteAttributeString("x", FormatNumber(x));
            _doc.WriteAttributeString("y", FormatNumber(y));
            if (advances != null)
            {
                _doc.WriteAttributeString("textLength", FormatNumber(textLength));
            }
            // Written raw because EncodeText has already escaped the markup, and a normal
            // attribute or string write would escape it a second time.
            _doc.WriteRaw(EncodeText(text));
            _doc.WriteEndElement();//</text>
        }

        internal static string EncodeText(string str)
        {
            // HTML-encodes the text, then turns each pair of spaces into a space followed by
            // &nbsp;, so runs of spaces keep their width.
            return WebUtility.HtmlEncode(str).Replace("  ", " &nbsp;");
        }

        /// <summary>
        /// Fills a rectangle with solid color.
        /// </summary>
        /// <param name="color">A color.</param>
        /// <param name="bounds">A rectangle to fill.</param>
        public override void FillRectangle(System.Drawing.Color color, Rect bounds)
        {
            DrawRectangle(bounds);
            _doc.WriteAttributeString("style", GetStyle(color));
            _doc.WriteEndElement();//</rect>
        }

        /// <summary>
        /// Fills a rectangle.
        /// </summary>
        /// <param name="brush">A brush to fill the rectangle.</param>
        /// <param name="bounds">A rectangle to fill.</param>
        protected override void InternalFillRectangle(C1Brush brush, Rect bounds)
        {
            // Solid brushes go through the plain colour fill. Other brushes get a <defs> entry
            // first, because it must be written before the shape that refers to it.
            if (brush is C1SolidBrush)
            {
                FillRectangle((brush as C1SolidBrush).Color, bounds);
                return;
            }
            string id = GetDefsPatternBrush(brush, bounds);
            DrawRectangle(bounds);
            // Without a pattern or gradient id no fill attribute is written, and the shape gets
            // the SVG default fill.
            if (id != null) _doc.WriteAttributeString("fill", string.Format("url(#{0})", id));
            _doc.WriteEndElement();//</rect>
        }

        /// <summary>
        /// Fills an ellipse with solid color.
        /// </summary>
        /// <param name="color">A color.</param>
        /// <param name="bounds">A rectangle to fill.</param>
        public override void FillEllipse(System.Drawing.Color color, Rect bounds)
        {
            DrawEllipse(bounds);
            _doc.WriteAttributeString("style", GetStyle(color));
            _doc.WriteEndElement();//</ellipse>
        }

        /// <summary>
        /// Fills an ellipse.
        /// </summary>
        /// <param name="brush">A brush to fill the ellipse.</param>
        /// <param name="bounds">A rectangle to fill.</param>
        protected override void InternalFillEllipse(C1Brush brush, Rect bounds)
        {
            if (brush is C1SolidBrush)
            {
                FillEllipse((brush as C1SolidBrush).Color, bounds);
                return;
            }
            string id = GetDefsPatternBrush(brush, bounds);
            DrawEllipse(bounds);
            if (id != null) _doc.WriteAttributeString("fill", string.Format("url(#{0})", id));
            _doc.WriteEndElement();//</ellipse>
        }

        /// <summary>
        /// Fills a path with solid color.
        /// </summary>
        /// <param name="color">A color.</param>
        /// <param name="path">A path to fill.</param>
        public override void FillPath(System.Drawing.Color color, IPath path)
        {
            _doc.WriteStartElement("path");
            _doc.WriteAttributeString("d", string.Join(" ", ((HtmlPath)path).Segments));
            _doc.WriteAttributeString("style", GetStyle(color));
            if (_matrix != Matrix3x2.Identity) _doc.WriteAttributeString("transform", GetMatrix());
            _doc.WriteEndElement();//</path>
        }

        /// <summary>
        /// Fills a path.
        /// </summary>
        /// <param name="brush">A brush to fill the path.</param>
        /// <param name="path">A path to fill.</param>
        protected override void InternalFillPath(C1Brush brush, IPath path)
        {
            if (brush is C1SolidBrush)
            {
                FillPath((brush as C1SolidBrush).Color, path);
                return;
            }
            _doc.WriteStartElement("path");
            _doc.WriteAttributeString("d", string.Join(" ", ((HtmlPath)path).Segments));
            // Among non-solid brushes, only linear and radial brushes produce a fill here. Any
            // other brush type leaves the path without a fill attribute.
            string id = GetDefsGradationBrush(brush);
            if (id != null) _doc.WriteAttributeString("fill", string.Format("url(#{0})", id));
            if (_matrix != Matrix3x2.Identity) _doc.WriteAttributeString("transform", GetMatrix());
            _doc.WriteEndElement();//</path>
        }

        /// <summary>
        /// Gets or sets <see cref="Matrix"/>.
        /// </summary>
        public override Matrix Transform
        {
            get
            {
                var m = _matrix;
                return new Matrix(m.M11, m.M12, m.M21, m.M22, m.M31, m.M32);
            }
            set
            {
                // Values are narrowed to float for Matrix3x2, so reading Transform back may differ
                // slightly from the value that was set.
                var m = new Matrix3x2((float)value.M11, (float)value.M12, (float)value.M21, (float)value.M22, (float)value.OffsetX, (float)value.OffsetY);
                _matrix = m;
            }
        }

        /// <summary>
        /// Writes bookmark.
        /// </summary>
        /// <param name="bookmark">A bookmark.</param>
        /// <param name="bounds">A rectangle where displays the bookmark.</param>
        public override void WriteBookmark(string bookmark, Rect bounds)
        {
            DrawRectangle(bounds);
            _doc.WriteAttributeString("style", GetStyle(C1Colors.Transparent));
            _doc.WriteAttributeString("id", bookmark);
            _doc.WriteEndElement();//</rect>

            // The first page on which a bookmark appears is kept. Later duplicates still get a
            // rect with the same id, but they do not change the page map.
            if (!_bookmarks.ContainsKey(bookmark))
            {
                _bookmarks.Add(bookmark, _pageNo);
            }
        }

        /// <summary>
        /// Writes hyperlink.
        /// </summary>
        /// <param name="hyperlink">The target hyperlink.</param>
        /// <param name="bounds">A rectangle where displays the link text.</param>
        public override void WriteHyperlink(C1Hyperlink hyperlink, Rect bounds)
        {
            // Target kinds are checked in this order: document action first, then bookmark, page
            // and file. For any other target type the null link is still queued.
            string s = null;
            if (hyperlink.LinkTarget.DocumentAction != null)
            {
                s = hyperlink.LinkTarget.Encode();
            }
            else if (hyperlink.LinkTarget is C1LinkTarget)
            {
                // The bookmark is escaped before it is placed inside the single-quoted script
                // string.
                s = string.Format("javascript:navigate('{0}')", EncodeJsString(((C1LinkTarget)hyperlink.LinkTarget).Bookmark));
            }
            else if (hyperlink.LinkTarget is C1LinkTargetPage)
            {
                // PageIndex is zero-based and the page ids are one-based, so index 0 becomes
                // "page1".
                s = string.Format("javascript:navigate('page{0}')", 1 + ((C1LinkTargetPage)hyperlink.LinkTarget).PageIndex);
            }
            else if (hyperlink.LinkTarget is C1LinkTargetFile)
            {
                s = ((C1LinkTargetFile)hyperlink.LinkTarget).FileName;
            }
            _links.Add(new object[] { s, bounds });
        }

        private static string EncodeJsString(string value)
        {
            if (string.IsNullOrEmpty(value)) return string.Empty;
            StringBuilder sb = new StringBuilder(value.Length);
            foreach (char c in value)
            {
                if ((c >= 'a' && c <= 'z') || (c >= 'A' && c <= 'Z') || (c >= '0' && c <= '9') || c == '_')
                    sb.Append(c);
                else
                    sb.Append("\\u").Append(((int)c).ToString("x4", CultureInfo.InvariantCulture));
            }
            return sb.ToString();
        }
        #endregion

        #region GlyphRun drawing

        /// <summary>
        /// Draws glyphs.
        /// </summary>
        /// <param name="font">An <see cref="Font" />.</param>
        /// <param name="glyphs">An array of glyphs to draw.</param>
        /// <param name="glyphAdvances">An array of advance values.</param>
        /// <param name="glyphUtf16">An array of UTF16 characters represented by the glyphs.</param>
        /// <param name="length">The count of glyphs.</param>
        /// <param name="color">A color to draw glyphs.</param>
        /// <param name="matrix">A transform matrix to draw glyphs.</param>
        [CLSCompliant(false)]
        protected override void DrawGlyphs(Font font, ushort[] glyphs, float[] glyphAdvances, string[] glyphUtf16, int length, System.Drawing.Color color, Matrix3x2 matrix)
        {
            // The current transform is saved and restored so that glyph drawing cannot leave a
            // changed matrix behind.
            var oldMatrix = this._matrix;
            // The out values are only filled in when _svgGlyphs is false, because || stops before
            // the call.
            if (_svgGlyphs || IsSpecialCharCase(font, glyphAdvances, glyphUtf16, length, matrix, out float[] glyphAdv, out string text, out C1.Interop.Point p, out float size))
            {
                base.DrawGlyphs(font, glyphs, glyphAdvances, glyphUtf16, length, color, matrix);
            }
            else
            {
                base.DrawGlyphs(font, glyphs, glyphAdvances, glyphUtf16, length, color, matrix);
                if (font.FullFontName != null)
                    _fontDictionary.Add(font.FullFontName, text.Length);
            }
            this._matrix = oldMatrix;
        }

        /// <summary>
        /// Draws glyphs.
        /// </summary>
        /// <param name="font">An <see cref="CffTable" />.</param>
        /// <param name="glyphs">An array of glyphs to draw.</param>
        /// <param name="glyphAdvances">An array of advance values.</param>
        /// <param name="glyphUtf16">An array of UTF16 characters represented by the glyphs.</param>
        /// <param name="length">The count of glyphs.</param>
        /// <param name="color">A color to draw glyphs.</param>
        /// <param name="matrix">A transform matrix to draw glyphs.</param>
        [CLSCompliant(false)]
        protected override void DrawGlyphs(CffTable font, ushort[] glyphs, float[] glyphAdvances, string[] glyphUtf16, int length, System.Drawing.Color color, Matrix3x2 matrix)
        {
            var oldMatrix = this._matrix;
            if (_svgGlyphs || IsSpecialCharCase(font, glyphAdvances, glyphUtf16, length, matrix, out float[] glyphAdv, out string text, out C1.Interop.Point p, out float size))
            {
                base.DrawGlyphs(font, glyphs, glyphAdvances, glyphUtf16, length, color, matrix);
            }
            else
            {
                base.DrawGlyphs(font, glyphs, glyphAdvances, glyphUtf16, length, color, matrix);
            }
            this._matrix = oldMatrix;
        }

        /// <summary>
        /// Draws glyphs in vertical direction.
        /// </summary>
        /// <param name="font">An <see cref="Font" />.</param>
        /// <param name="glyphs">An array of glyphs to draw.</param>
        /// <param name="glyphAdvances">An array of glyph advance values.</param>
        /// <param name="glyphVx">An array of glyph vx values.</param>
        /// <param name="glyphVy">An array of glyph vy values.</param>
        /// <param name="glyphUtf16">An array of UTF16 characters represented by the glyphs.</param>
        /// <param name="length">The count of glyphs.</param>
        /// <param name="color">A color to draw glyphs.</param>
        /// <param name="matrix">A transform matrix to draw glyphs.</param>
        [CLSCompliant(false)]
        protected override void DrawVertGlyphs(Font font, ushort[] glyphs, float[] glyphAdvances, float[] glyphVx, float[] glyphVy, string[] glyphUtf16, int length, System.Drawing.Color color, Matrix3x2 matrix)
        {
            var oldMatrix = this._matrix;
            // size stays 0 when _svgGlyphs is true, because IsSpecialCharCase is then never
            // called, and so the shift below moves nothing.
            float size = 0f;
            if (_svgGlyphs || IsSpecialCharCase(font, glyphAdvances, glyphUtf16, length, matrix, out float[] glyphAdv, out string text, out C1.Interop.Point p, out size))
            {
                // Moves the run left by half the vertical scale and down by the full scale. For
                // example, a scale of 12 moves it by -6 in x and +12 in y.
                matrix.M31 -= size / 2;
                matrix.M32 += size;
                base.DrawVertGlyphs(font, glyphs, glyphAdvances, glyphVx, glyphVy, glyphUtf16, length, color, matrix);
            }
            else
            {
                base.DrawVertGlyphs(font, glyphs, glyphAdvances, glyphVx, glyphVy, glyphUtf16, length, color, matrix);
            }
            this._matrix = oldMatrix;
        }

        /// <summary>
        /// Draws glyphs in vertical direction.
        /// </summary>
        /// <param name="font">An <see cref="CffTable" />.</param>
        /// <param name="glyphs">An array of glyphs to draw.</param>
        /// <param name="glyphAdvances">An array of glyph advance values.</param>
        /// <param name="glyphVx">An array of glyph vx values.</param>
        /// <param name="glyphVy">An array of glyph vy values.</param>
        /// <param name="glyphUtf16">An array of UTF16 characters represented by the glyphs.</param>
        /// <param name="length">The count of glyphs.</param>
        /// <param name="color">A color to draw glyphs.</param>
        /// <param name="matrix">A transform matrix to draw glyphs.</param>
        [CLSCompliant(false)]
        protected override void DrawVertGlyphs(CffTable font, ushort[] glyphs, float[] glyphAdvances, float[] glyphVx, float[] glyphVy, string[] glyphUtf16, int length, System.Drawing.Color color, Matrix3x2 matrix)
        {
            var oldMatrix = this._matrix;
            float size = 0f;
            // Multi-glyph runs also skip IsSpecialCharCase, so for them size stays 0 and no shift
            // is applied.
            if (_svgGlyphs || length > 1 || IsSpecialCharCase(font, glyphAdvances, glyphUtf16, length, matrix, out float[] glyphAdv, out string text, out C1.Interop.Point p, out size))
            {
                matrix.M31 -= size / 2;
                matrix.M32 += size;
                base.DrawVertGlyphs(font, glyphs, glyphAdvances, glyphVx, glyphVy, glyphUtf16, length, color, matrix);
            }
            else
            {
                base.DrawVertGlyphs(font, glyphs, glyphAdvances, glyphVx, glyphVy, glyphUtf16, length, color, matrix);
            }
            this._matrix = oldMatrix;
        }

        /// <summary>
        /// Determines whether glyphs need special handling rather than drawing as SVG text.
        /// </summary>
        /// <param name="font">The font of the glyphs.</param>
        /// <param name="glyphAdvances">An array of advance values.</param>
        /// <param name="glyphUtf16">An array of UTF16 characters represented by the glyphs.</param>
        /// <param name="length">The count of glyphs.</param>
        /// <param name="matrix">A transform matrix to draw glyphs.</param>
        /// <param name="glyphAdvance">The scaled advance values.</param>
        /// <param name="text">The text represented by the glyphs.</param>
        /// <param name="point">The location where text is drawn.</param>
        /// <param name="scale">The vertical scale of the matrix.</param>
        /// <returns>True if the glyphs need special handling.</returns>
        private bool IsSpecialCharCase(object font, float[] glyphAdvances, string[] glyphUtf16, int length, Matrix3x2 matrix, out float[] glyphAdvance, out string text, out C1.Interop.Point point, out float scale)
        {
            // Collects the run's text and its advances scaled by M11, and returns the matrix
            // offset as the point and |M22| as the size. The checks run in this order: empty or
            // right-to-left text, a font already recorded in _fontDictionary, unclassed or
            // symbolic family, EUDC or nameless fonts, then matrix shape.
            point = new C1.Interop.Point(matrix.M31, matrix.M32);
            scale = Math.Abs(matrix.M22);
            float advanceSum = 0;
            glyphAdvance = new float[length];
            StringBuilder stb = new StringBuilder();
            for (int i = 0; i < length; i++)
            {
                stb.Append(glyphUtf16[i]);
                glyphAdvance[i] = matrix.M11 * glyphAdvances[i];
                advanceSum += glyphAdvance[i];
            }
            text = stb.ToString();
            // Empty or right-to-left string
            if (text.Length == 0 || IsRTLString(text))
            {
                return true;
            }
            if (font is Font fontImple)
            {

                string fullFontName = fontImple.FullFontName;
                // A null full name is looked up as the empty string, so this lookup never throws
                // on null.
                if (_fontDictionary.ContainsKey(fullFontName ?? string.Empty))
                {
                    return true;
                }
                FontFamilyClass fontFamilyClass = fontImple.FamilyClass;
                if (fontFamilyClass == 0 || fontFamilyClass == FontFamilyClass.Symbolic)
                {
                    return true;
                }
                switch (fontImple.FontFamilyName)
                {
                    case "EUDC":
                        return true;
                    case null:
                    case "":
                        // A font with no family name counts as special only when it has no font
                        // data.
                        return fontImple.FontData == null;// character font
                }
            }
            // Obliq matrix
            if (matrix.M12 != 0.0f || matrix.M21 != 0.0f)
            {
                return true;
            }
            // Flip vertical and horizontal
            if (matrix.M11 < 0.0f && matrix.M22 < 0.0f)
            {
                return true;
            }
            return false;
        }

        private static bool IsArabicCharacter(char c)
        {
            if ((c >= '\x0600' && c <= '\x06FF')
                || (c >= '\xFB50' && c <= '\xFDFF')
                || (c >= '\xFE70' && c <= '\xFEFE'))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Also returns true for the Arabic ranges, so callers treat both scripts as right-to-left.
        /// </summary>
        private static bool IsHebrewCharacter(char c)
        {
            if (c >= '\x0590' && c <= '\x05FF')
            {
                return true;
            }
            if (IsArabicCharacter(c))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Explicit embedding marks decide the result only when the string has more than one
        /// character. Otherwise the text is right-to-left when strictly more than half of its
        /// characters fall in the ranges above. For example, a length of 5 needs at least 3 such
        /// characters, and a length of 4 also needs 3.
        /// </summary>
        private static bool IsRTLString(string s)
        {
            if (string.IsNullOrEmpty(s))
            {
                return false;
            }

            int rtlCnt = 0;
            if (s.Length > 1 && s[0] == '\u202A')
            {
                return false;//Start Left-to-Right Embedding
            }
            if (s.Length > 1 && s[0] == '\u202B')
            {
                return true;//Start Right-to-Left Embedding
            }
            for (int i = 0; i < s.Length; i++)
            {
                if (IsHebrewCharacter(s[i]))
                {
                    rtlCnt++;
                }
            }
            return rtlCnt > (s.Length / 2);
        }
        #endregion

        #region helper methods

        /// <summary>
        /// Opens a &lt;rect&gt; with position, size and the current transform but leaves it open.
        /// The caller must add its own style or id attributes and then call WriteEndElement once
        /// for the rect.
        /// </summary>
        private void DrawRectangle(Rect r)
        {
            _doc.WriteStartElement("rect");
            _doc.WriteAttributeString("x", FormatNumber(r.Left));
            _doc.WriteAttributeString("y", FormatNumber(r.Top));
            _doc.WriteAttributeString("width", FormatNumber(r.Width));
            _doc.WriteAttributeString("height", FormatNumber(r.Height));
            if (_matrix != Matrix3x2.Identity) _doc.WriteAttributeString("transform", GetMatrix());
        }

        /// <summary>
        /// Opens an &lt;ellipse&gt; and leaves it open for the caller to style and close, like
        /// DrawRectangle. The centre and radii are rounded to whole units. For example, a rect from
        /// 10.4 to 30.2 gives cx = round(20.3) = 20 and rx = round(9.9) = 10.
        /// </summary>
        private void DrawEllipse(Rect r)
        {
            _doc.WriteStartElement("ellipse");
            double cx = Math.Round((r.Right + r.Left) / 2);//To avoid painting interference by slight space
            double cy = Math.Round((r.Bottom + r.Top) / 2);//To avoid painting interference by slight space
            double rx = Math.Round((r.Right - r.Left) / 2);//To avoid painting interference by slight space
            double ry = Math.Round((r.Bottom - r.Top) / 2);//To avoid painting interference by slight space
            _doc.WriteAttributeString("cx", FormatNumber(cx));
            _doc.WriteAttributeString("cy", FormatNumber(cy));
            _doc.WriteAttributeString("rx", FormatNumber(rx));
            _doc.WriteAttributeString("ry", FormatNumber(ry));
            if (_matrix != Matrix3x2.Identity) _doc.WriteAttributeString("transform", GetMatrix());
        }

        /// <summary>
        /// A linear brush whose two colours are equal is rendered as a 96 dpi bitmap of the bounds
        /// size. That bitmap is placed in a user-space &lt;pattern&gt; of the same size. Empty
        /// bounds and all other brushes fall through to the gradient path, which may return null.
        /// </summary>
        private string GetDefsPatternBrush(C1Brush brush, Rect bounds)
        {
            if (!bounds.IsEmpty && brush is C1LinearBrush && (brush as C1LinearBrush).Color1 == (brush as C1LinearBrush).Color2)
            {
                _patternCount++;
                string id = string.Format("def_p{0}_{1}", _pageNo, _patternCount);
                _doc.WriteStartElement("defs");
                _doc.WriteStartElement("pattern");
                _doc.WriteAttributeString("id", id);
                _doc.WriteAttributeString("patternUnits", "userSpaceOnUse");
                _doc.WriteAttributeString("width", FormatNumber(bounds.Width));
                _doc.WriteAttributeString("height", FormatNumber(bounds.Height));
                // The brush bitmap and its wrapper are disposed once the <image> element has been
                // written into the pattern.
                using (var img = GetBrushImage(brush, new C1.Interop.Point(96, 96), new Size(bounds.Width, bounds.Height)))
                {
                    using (var image = new HtmlImage(img))
                    {
                        InternalDrawImage(image, bounds);
                    }
                }
                _doc.WriteEndElement();//</pattern>
                _doc.WriteEndElement();//</defs>
                return id;
            }
            else
            {
                return GetDefsGradationBrush(brush);
            }
        }

        /// <summary>
        /// Writes a &lt;defs&gt; entry with a gradient whose coordinates are fractions of the
        /// shape's bounding box, written as percentages. Returns null and writes nothing for
        /// brushes that are neither linear nor radial.
        /// </summary>
        private string GetDefsGradationBrush(C1Brush brush)
        {
            bool isLinear = brush is C1LinearBrush;
            if (!isLinear && !(brush is C1RadialBrush))
                return null;

            string id = null;
            _doc.WriteStartElement("defs");
            GradientStopCollection gsc = null;
            if (isLinear)
            {
                var lgb = brush as C1LinearBrush;
                _doc.WriteStartElement("linearGradient");
                _doc.WriteAttributeString("x1", ToPercentString(lgb.StartPoint.X));
                _doc.WriteAttributeString("y1", ToPercentString(lgb.StartPoint.Y));
                _doc.WriteAttributeString("x2", ToPercentString(lgb.EndPoint.X));
                _doc.WriteAttributeString("y2", ToPercentString(lgb.EndPoint.Y));
                gsc = lgb.GradientStops;
            }
            else
            {
                var rgb = brush as C1RadialBrush;
                _doc.WriteStartElement("radialGradient");
                _doc.WriteAttributeString("cx", ToPercentString(rgb.Center.X));
                _doc.WriteAttributeString("cy", ToPercentString(rgb.Center.Y));
                gsc = rgb.GradientStops;
            }
            // Pattern and gradient ids share one counter, so each id is unique within the page.
            _patternCount++;
            id = string.Format("def_p{0}_{1}", _pageNo, _patternCount);
            _doc.WriteAttributeString("id", id);
            if (gsc != null)
            {
                foreach (var gs in gsc)
                {
                    _doc.WriteStartElement("stop");
                    _doc.WriteAttributeString("offset", ToPercentString(gs.Position));
                    // A fully transparent stop is written as white with opacity 0 instead of as a
                    // colour keyword.
                    if (gs.Color == C1Colors.Transparent)//IE doesn't deal with transparent as gradient stop color.
                    {
                        _doc.WriteAttributeString("stop-color", "#FFFFFF");
                        _doc.WriteAttributeString("stop-opacity", "0");
                    }
                    else
                    {
                        _doc.WriteAttributeString("stop-color", GetHtmlColor(gs.Color));
                    }
                    _doc.WriteEndElement();//</stop>
                }
            }
            _doc.WriteEndElement();//</radialGradient|linearGradient>
            _doc.WriteEndElement();//</defs>
            return id;
        }

        private string GetStyle(System.Drawing.Color color, double width, PenStyle penStyle)
        {
            // An explicit dash pattern takes precedence over the dash style. A solid style adds no
            // dasharray.
            string ret = string.Format("stroke:{0};stroke-width:{1}px;", GetHtmlColor(color), FormatNumber(width));
            if (penStyle.DashPattern != null)
            {
                ret += string.Format("stroke-dasharray:{0};", GetDashArray(penStyle.DashPattern, width));
            }
            else if (penStyle.DashStyle != DashStyle.Solid)
            {
                ret += string.Format("stroke-dasharray:{0};", GetDashArray(penStyle.DashStyle));
            }
            if (penStyle.DashCap == CapStyle.Round)
            {
                ret += "stroke-linecap:round;";
            }
            else if (penStyle.DashCap == CapStyle.Square)
            {
                ret += "stroke-linecap:square;";
            }
            // Opacity is written only for partly transparent colours. Opaque colours and the
            // Transparent colour itself get none.
            if (color != C1Colors.Transparent && color.A < 255)
            {
                ret += string.Format("stroke-opacity:{0};", GetOpacityString(color));
            }
            return ret;
        }

        private string GetStyle(System.Drawing.Color color)
        {
            string ret = GetFillStyle(GetHtmlColor(color));
            if (color != C1Colors.Transparent && color.A < 255)
            {
                ret += string.Format("fill-opacity:{0};", GetOpacityString(color));
            }
            return ret;
        }

        private string GetFillStyle(string color)
        {
            return string.Format("fill:{0};", color);
        }

        private string GetStyle(string fontName, float fontSize, C1FontWeight weight, C1FontStretch stretch, bool fontStyle, C1TextDecoration decor)
        {
            string ret = string.Format("font-family:{0};font-size:{1}px;", fontName, FormatNumber(fontSize));
            if (weight != C1FontWeight.Normal)
            {
                ret += string.Format("font-weight:{0};", GetFontWeightString(weight));
            }
            if (stretch != C1FontStretch.Normal)
            {
                ret += string.Format("font-stretch:{0};", GetFontStretchString(stretch));
            }
            if (fontStyle)
            {
                ret += "font-style:italic;";
            }
            if (decor != C1TextDecoration.None)
            {
                ret += string.Format("text-decoration:{0};", GetTextDecorationString(decor));
            }
            return ret;
        }

        /// <summary>
        /// Gets the string representation of <see cref="System.Drawing.Color"/>.
        /// </summary>
        /// <param name="color">A color.</param>
        /// <returns>
        /// A string of HTML color code like as #RRGGBB.
        /// </returns>
        protected virtual string GetHtmlColor(System.Drawing.Color color)
        {
            return C1Colors.ColorToHTML(color);
        }

        /// <summary>
        /// Gets a string of the opacity value.
        /// </summary>
        /// <param name="color">A color.</param>
        /// <returns>A string of the opacity between 0 and 1.</returns>
        private string GetOpacityString(System.Drawing.Color color)
        {
            // Alpha is mapped to the range 0 to 1 with at most two decimals. For example, A = 128
            // gives 0.50196, which prints as "0.5".
            return (color.A / 255F).ToString("0.##", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gets the string representation of <see cref="C1FontWeight"/>.
        /// </summary>
        /// <param name="value">The weight value.</param>
        /// <returns>
        /// A string of the specified weight.
        /// </returns>
        private string GetFontWeightString(C1FontWeight value)
        {
            switch (value)
            {
                case C1FontWeight.Bold: return "bold";
                // ExtraBold and Light map to the relative keywords, so the result depends on the
                // inherited weight. Weights not listed map to normal.
                case C1FontWeight.ExtraBold: return "bolder";
                case C1FontWeight.Light: return "lighter";
                default: return "normal";
            }
        }

        /// <summary>
        /// Gets the string representation of <see cref="C1FontStretch"/>.
        /// </summary>
        /// <param name="value">The stretch value.</param>
        /// <returns>
        /// A string of the specified stretch.
        /// </returns>
        private string GetFontStretchString(C1FontStretch value)
        {
            switch (value)
            {
                case C1FontStretch.UltraCondensed: return "ultra-condensed";
                case C1FontStretch.ExtraCondensed: return "extra-condensed";
                case C1FontStretch.Condensed: return "condensed";
                case C1FontStretch.SemiCondensed: return "semi-condensed";
                case C1FontStretch.SemiExpanded: return "semi-expanded";
                case C1FontStretch.Expanded: return "expanded";
                case C1FontStretch.ExtraExpanded: return "extra-expanded";
                case C1FontStretch.UltraExpanded: return "ultra-expanded";
                default: return "normal";
            }
        }

        /// <summary>
        /// Gets the string representation of <see cref="C1TextDecoration"/>.
        /// </summary>
        /// <param name="value">The decoration value.</param>
        /// <returns>
        /// A string of the specified decoration.
        /// </returns>
        private string GetTextDecorationString(C1TextDecoration value)
        {
            switch (value)
            {
                case C1TextDecoration.Underline: return "underline";
                case C1TextDecoration.Strikeout: return "line-through";//The spell is different from .Net framework.
                default: return "none";
            }
        }

        /// <summary>
        /// Gets <see cref="Matrix"/> as an array.
        /// </summary>
        /// <returns>
        /// An array of string.
        /// </returns>
        private string GetMatrix()
        {
            return string.Format(CultureInfo.InvariantCulture.NumberFormat, "matrix({0}, {1}, {2}, {3}, {4}, {5})",
                    FormatNumber(_matrix.M11), FormatNumber(_matrix.M12), FormatNumber(_matrix.M21), FormatNumber(_matrix.M22), FormatNumber(_matrix.M31), FormatNumber(_matrix.M32));
        }

        /// <summary>
        /// Gets <see cref="DashStyle"/> as an array.
        /// </summary>
        /// <param name="dashStyle">A style of a dash.</param>
        /// <returns>
        /// An array of string.
        /// </returns>
        private string GetDashArray(DashStyle dashStyle)
        {
            // Fixed dash lengths in user units, independent of line width. Solid and unknown
            // styles give an empty string.
            if (dashStyle == DashStyle.Dash) return "12,4";
            if (dashStyle == DashStyle.DashDot) return "12,4,4,4";
            if (dashStyle == DashStyle.DashDotDot) return "12,4,4,4,4,4";
            if (dashStyle == DashStyle.Dot) return "4,4";
            return "";
        }

        /// <summary>
        /// Gets dash pattern as an array.
        /// </summary>
        /// <param name="dashPattern">An array of pattern data of dash.</param>
        /// <param name="lineWidth">The width of line.</param>
        /// <returns>
        /// An array of string.
        /// </returns>
        private string GetDashArray(float[] dashPattern, double lineWidth)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var f in dashPattern)
            {
                // Each entry is scaled by the line width and has a floor of 0.5. For example, {3,
                // 1} at width 2 gives "6,2", and at width 0.1 gives "0.5,0.5".
                double d = Math.Max(0.5, f * lineWidth);
                sb.Append(FormatNumber(d) + ",");
            }
            return sb.ToString().TrimEnd(',');
        }

        //Calculates percentage value of GradationBrush.StartPoint/EndPoint/Center point
        /// <summary>
        /// Gets percentage value of GradationBrush.StartPoint/EndPoint/Center point
        /// </summary>
        /// <param name="value">A value.</param>
        /// <returns>
        /// A string.
        /// </returns>
        private string ToPercentString(double value)
        {
            // Converts a fraction to a percentage. For example, 0.25 gives "25%" and 1 gives
            // "100%".
            return FormatNumber(value * 100) + "%";
        }

        /// <summary>
        /// Prints about five significant digits using the invariant culture. The loop finds the
        /// smallest count of decimals i at which |value| * 10^i passes 10000. For example,
        /// 3.14159265 gives i = 4 and prints "3.1416", 12345.6 gives i = 0 and prints "12346", and
        /// 0.001234 gives i = 7 and prints "0.001234". If no i below 10 passes the limit (|value|
        /// at or below 1e-5), the default invariant format is used. Zero and NaN both print "0".
        /// </summary>
        internal static string FormatNumber(double value)
        {
            if (value == 0 || double.IsNaN(value))
                return "0";
            double v = Math.Abs(value);
            int i = 0;
            for (; i < 10; i++)
            {
                if (v * Math.Pow(10, i) > 10000)
                    break;
            }
            if (i < 10)
                return value.ToString("0." + new string('#', i), CultureInfo.InvariantCulture.NumberFormat);
            return value.ToString(CultureInfo.InvariantCulture.NumberFormat);
        }

        internal static bool IsXmlChar(char c)
        {
            // Checks a single UTF-16 unit against the characters XML allows.
            return XmlConvert.IsXmlChar(c);
        }

        internal static string RemoveInvalidXmlChars(string s)
        {
            // Null and empty input both give an empty string.
            if (string.IsNullOrEmpty(s)) return string.Empty;
            StringBuilder sb = new StringBuilder(s.Length);//avoid reallocation
            foreach (char c in s)
            {
                if (IsXmlChar(c)) sb.Append(c);
            }
            return sb.ToString();
        }
        #endregion

        #region inner class: paths replayer

        /// <summary>
        /// Records path commands as SVG path-data strings. Bounds are not supported, and disposing
        /// does nothing.
        /// </summary>
        private class HtmlPath : IPath
        {
            private HtmlPathSink _pathRecorder;
            public bool IsOpen { get; internal set; }

            public HtmlPath(C1HtmlGraphics g)
            {
            }

            IPathSink IPath.Open()
            {
                // Each Open replaces the recorder, so only the commands from the latest Open
                // appear in Segments.
                return _pathRecorder = new HtmlPathSink(this);
            }

            Rect IPath.GetBounds(Matrix matrix)
            {
                throw new NotSupportedException();
            }

            public HtmlPathSink Sink
            {
                get { return _pathRecorder; }
            }

            /// <summary>
            /// Null until Open has been called.
            /// </summary>
            public string[] Segments { get => Sink?.Commands; }

            void IDisposable.Dispose()
            {
            }
        }

        private class HtmlPathSink : IPathSink
        {
            private FillMode _fillMode;
            private HtmlPath _graPath;
            private List<string> _path = new List<string>();

            public HtmlPathSink(HtmlPath g)
            {
                _graPath = g;
            }

            void IPathSink.SetFillMode(FillMode fillMode)
            {
                _fillMode = fillMode;
            }

            void IPathSink.BeginFigure(Point startPoint, FigureBegin figureBegin)
            {
                _path.Add(string.Format("M {0:D} {1}", FormatNumber(startPoint.X), FormatNumber(startPoint.Y)));
            }

            void IPathSink.EndFigure(FigureEnd figureEnd)
            {
                if (figureEnd == FigureEnd.Closed) _path.Add("Z");
            }

            void IPathSink.AddArc(ArcSegment segment)
            {
                // Writes an SVG arc with an x-axis rotation of 0 and the large-arc and sweep flags
                // taken from the segment.
                _path.Add(string.Format("A {0} {1} {2} {3} {4} {5} {6}",
                    FormatNumber(segment.Size.Width), FormatNumber(segment.Size.Height), 0,
                    (segment.ArcSize == ArcSize.Large) ? 1 : 0,
                    (segment.SweepDirection == SweepDirection.Clockwise) ? 1 : 0,
                    FormatNumber(segment.Point.X), FormatNumber(segment.Point.Y)));
            }

            void IPathSink.AddLine(Point point)
            {
                _path.Add(string.Format("L {0} {1}", FormatNumber(point.X), FormatNumber(point.Y)));
            }

            void IPathSink.AddBeizer(Point point1, Point point2, Point point3)
            {
                _path.Add(string.Format("C {0} {1} {2} {3} {4} {5}",
                    FormatNumber(point1.X), FormatNumber(point1.Y),
                    FormatNumber(point2.X), FormatNumber(point2.Y),
                    FormatNumber(point3.X), FormatNumber(point3.Y)));
            }

            void IPathSink.AddQuadraticBeizer(Point point1, Point point2)
            {
                _path.Add(string.Format("Q {0} {1} {2} {3}",
                    FormatNumber(point1.X), FormatNumber(point1.Y),
                    FormatNumber(point2.X), FormatNumber(point2.Y)));
            }

            public string[] Commands { get => _path.ToArray(); }
            public FillMode FillRule { get => _fillMode; }
            public void Close()
            {

            }

            public void Dispose()
            {

            }
        }

        /// <summary>
        /// Only paths made by this class's CreatePath can be used here, because Path casts to
        /// HtmlPath.
        /// </summary>
        private class PathClipRegion : IClipRegion
        {
            private IPath _grePath;

            public PathClipRegion(IPath path)
            {
                _grePath = path;
            }

            public HtmlPath Path
            {
                get { return (HtmlPath)_grePath; }
            }

            void IDisposable.Dispose()
            {
            }
        }

        private class RectClipRegion : IClipRegion
        {
            private Rect _rect;

            public RectClipRegion(Rect rect)
            {
                _rect = rect;
            }

            public Rect Bounds
            {
                get { return _rect; }
            }

            void IDisposable.Dispose()
            {
            }
        }
        #endregion

        #region inner class: HtmlImage

        private class HtmlImage : INativeImage
        {
            private IImage _img;
            private bool _dispose;
            private ImageEncoding _ie;
            /// <summary>
            /// The encoding is taken from the image when it is a Document Solutions Image;
            /// otherwise it defaults to Jpeg.
            /// </summary>
            internal HtmlImage(IImage image)
            {
                _img = image;
                var image2 = image as GrapeCity.Documents.Drawing.Image;
                if (image2 != null)
                {
                    _ie = image2.Encoding;
                }
                else
                {
                    _ie = ImageEncoding.Jpeg;
                }
                _dispose = image.Width == 0 || image.Height == 0;
            }

            internal HtmlImage(IImage image, ImageEncoding ie)
            {
                _img = image;
                _ie = ie;
                _dispose = false;
            }

            C1.Interop.Size INativeImage.GetSize()
            {
                if (_img == null)
                {
                    return new C1.Interop.Size(0, 0);
                }
                // A resolution of 0 is treated as 96 dpi, and the size is returned in 96 dpi
                // units. For example, 300 px at 300 dpi gives 96.
                var hr = _img.HorizontalResolution;
                var vr = _img.VerticalResolution;
                var w = _img.Width;
                var h = _img.Height;
                if (hr == 0)
                {
                    hr = 96;
                }
                if (vr == 0)
                {
                    vr = 96;
                }
                var w1 = Math.Round(w * 96d / hr, 4);
                var h1 = Math.Round(h * 96d / vr, 4);
                return new C1.Interop.Size(w1, h1);
            }

            internal string ExportImage(string folder, int pageNo, int ordinal, bool singleFile)
            {
                IImage image = getImage();
                // In single-file mode the image is embedded as a base64 PNG data URL. Otherwise it
                // is saved into the folder.
                if (singleFile)
                {
                    using (var ms = new MemoryStream())
                    {
                        bool dispose;
                        var gb = image.ToGcBitmap(out dispose);
                        gb.SaveAsPng(ms);
                        if (dispose)
                        {
                            gb.Dispose();
                        }
                        ms.Flush();
                        return string.Format("data:image/png;base64,{0}", Convert.ToBase64String(ms.ToArray()));
                    }
                }
                {
                    // The ordinal is padded to three digits. For example, page 2, ordinal 7 gives
                    // "image_p2_007" followed by the encoding name as the extension.
                    string fname = string.Format("image_p{0}_{1:D3}.{2}", pageNo, ordinal, getFileExtension());
                    string fpath = string.Format(@"{0}\{1}", folder, fname);
                    // Creates the image folder on first use.
                    if (!Directory.Exists(folder)) Directory.CreateDirectory(folder);
                    {
                        bool dispose;
                        var gb = image.ToGcBitmap(out dispose);
                        gb.SaveAsPng(fpath);
                        if (dispose)
                        {
                            gb.Dispose();
                        }
                        // The returned href is relative: the last segment of the folder name
                        // followed by the file name.
                        return string.Format("{0}/{1}", Path.GetFileName(folder), fname);
                    }
                }
            }

            public void Dispose()
            {
            }

            private IImage getImage()
            {
                return _img;
            }

            private string getFileExtension()
            {
                return _ie.ToString();
            }
        }
        #endregion
    }
}
