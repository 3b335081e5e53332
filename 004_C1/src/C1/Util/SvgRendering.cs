/*
 * Turns drawing calls into SVG markup written straight to an XmlWriter, either one the caller
 * passes in or one created over an internal MemoryStream. Shape methods take coordinates in
 * points, add OffsetX/OffsetY and scale by 4/3 to pixels. They read stroke, fill and text state
 * from Pen, the fill brush and Font at call time. Clip rectangles, clip paths, non-solid fills and
 * images are written once under generated ids and cached, so later uses only reference the id.
 * Push calls open a g element that the matching Pop closes, and ToBytes ends the document, returns
 * its bytes and starts a new empty one.
 */
using System;
using System.Collections.Generic;
using GrapeCity.Documents.Common;
using GrapeCity.Documents.Drawing;
using System.IO;
using GrapeCity.Documents.Imaging;
using GrapeCity.Documents.Text;
using System.Drawing;
using System.Globalization;
using System.Xml;
using System.Numerics;
using System.Net;
using System.Text;
using C1.Excel;

namespace C1.Util
{
    /// <summary>
    /// Defines svg rendering.
    /// </summary>
    public class SvgRendering : ISvgRendering
    {
        /// <summary>
        /// Point-type codes for the path arrays read by BuildPathData. The low four bits select
        /// start, line, quadratic or cubic, and PointCloseFlag (the top bit) is ORed onto a point
        /// that closes a subpath. For curve codes the low four bits also give the number of points
        /// that finish one segment: 2 for a quadratic and 3 for a cubic.
        /// </summary>
        private const byte PointStart = 0;
        private const byte PointLine = 1;
        private const byte PointQuadratic = 2;
        private const byte PointBezier = 3;
        private const byte PointCloseFlag = 128;

        /// <summary>
        /// _doc receives every element. _ms is set only when StartDocument created the writer
        /// itself, and ToBytes, ToText, ToContext and Dispose work on that stream, so with a
        /// caller-supplied writer the caller collects the output.
        /// </summary>
        XmlWriter _doc;
        MemoryStream _ms;
        /// <summary>
        /// Offsets in points that shape methods add to incoming x and y before the pixel
        /// conversion; widths, heights and radii are not offset.
        /// </summary>
        double _ox, _oy;
        float _width, _height;
        /// <summary>
        /// _font is created lazily by the Font getter, _brush is the fill used by shape methods
        /// (null means fill none), and _pen is the stroke.
        /// </summary>
        XLFont _font;
        Brush _brush;
        Pen _pen;

        /// <summary>
        /// One entry per open clip group. PushClipPath pushes RectangleF.Empty, which ClipRect
        /// skips, so path clips are not reflected in ClipRect but still give PopClip an entry to
        /// pop.
        /// </summary>
        private readonly Stack<RectangleF> _clips = new Stack<RectangleF>();
        /// <summary>
        /// Composite matrices with the innermost on top. Transform reads the top, while the SVG
        /// itself only receives each local matrix.
        /// </summary>
        private readonly Stack<Matrix3x2> _transforms = new Stack<Matrix3x2>();
        /// <summary>
        /// Clip ids keyed by pixel rectangle, so pushing the same rectangle again reuses its
        /// clipPath element instead of writing another. ToBytes empties this cache and the next
        /// three.
        /// </summary>
        private readonly Dictionary<RectangleF, string> _clipPaths = new Dictionary<RectangleF, string>();
        /// <summary>
        /// Clip ids keyed by the exact path data string written into the clipPath.
        /// </summary>
        private readonly Dictionary<string, string> _clipPathData = new Dictionary<string, string>();
        /// <summary>
        /// Defs ids for non-solid brushes, keyed by the brush object, so one brush used by many
        /// shapes is written once.
        /// </summary>
        private readonly Dictionary<GrapeCity.Documents.Drawing.Brush, string> _fillPaths = new Dictionary<GrapeCity.Documents.Drawing.Brush, string>();
        /// <summary>
        /// Image defs ids keyed by a value built from the image's hash code and its rounded drawn
        /// area; see ClipPath(Image, SizeF).
        /// </summary>
        private readonly Dictionary<long, string> _images = new Dictionary<long, string>();
        /// <summary>
        /// TextFormat per XLFont for precise measuring; ToBytes does not clear this cache.
        /// </summary>
        private readonly Dictionary<XLFont, TextFormat> _textFormats = new Dictionary<XLFont, TextFormat>();

        /// <summary>
        /// Initializes a new instance of the SvgRendering class.
        /// </summary>
        /// <param name="width">The width of svg rendering.</param>
        /// <param name="height">The height of svg rendering.</param>
        /// <param name="doc">The XmlWriter instance writes XML to output of the svg rendering.</param>
        public SvgRendering(float width, float height, XmlWriter doc = null)
        {
            // Starts with a fully transparent, zero-width pen, so shape methods write no stroke
            // until SetStroke supplies a visible color.
            Pen = new Pen(Color.Transparent, 0);
            Height = height;
            Width = width;
            // Width and Height are assigned first because StartDocument writes them onto the root
            // element.
            StartDocument(doc);
        }

        internal void StartDocument(XmlWriter doc = null)
        {
            // Releases a writer and stream this instance created for an earlier document. A
            // caller-supplied writer is left open because _ms is null for it.
            Dispose();
            if (doc == null)
            {
                // Own output is UTF-8 and indented. Anything the writer emits ahead of the root,
                // such as a declaration, is later cut off by ToText.
                var settings = new XmlWriterSettings()
                {
                    Encoding = System.Text.Encoding.UTF8,
                    Indent = true,
                };
                _ms = new MemoryStream();
                _doc = XmlWriter.Create(_ms, settings);
            }
            else
            {
                _doc = doc;
            }
            // Root element with size attributes. Only the xlink prefix is declared, which the use
            // elements written by ClipPath(Image, RectangleF) need for xlink:href.
            _doc.WriteStartElement("svg");
            _doc.WriteAttributeString("xmlns", "xlink", null, "http://www.w3.org/1999/xlink");
            // Width and Height are written as given, in invariant culture so a comma decimal
            // separator never appears. They are not passed through ToPixels like drawn
            // coordinates.
            _doc.WriteAttributeString("width", Width.ToString(CultureInfo.InvariantCulture));
            _doc.WriteAttributeString("height", Height.ToString(CultureInfo.InvariantCulture));
        }

        /// <inheritdoc />
        public virtual void Dispose()
        {
            // Only an internally created writer and stream are disposed. Both fields are nulled,
            // so a second call does nothing.
            if (_ms != null)
            {
                _doc.Dispose();
                _ms.Dispose();
                _doc = null;
                _ms = null;
            }
        }

        /// <summary>
        /// Gets the underlying document object for the svg rendering.
        /// </summary>
        public XmlWriter Document { get { return _doc; } }

        /// <summary>
        /// Gets width of the svg document.
        /// </summary>
        public float Width
        {
            get { return _width; }
            private set { _width = value; }
        }

        /// <summary>
        /// Gets height of the svg document
        /// </summary>
        public float Height
        {
            get { return _height; }
            private set { _height = value; }
        }

        bool _preciseText = false;
        /// <summary>
        /// Gets or sets a value indicating whether to measure caption with TextFormat.
        /// The default value is false.
        /// </summary>
        public bool PreciseText { get { return _preciseText; } set { _preciseText = value; } }

        /// <summary>
        /// Gets or sets horizontal offset for whole rendering.
        /// </summary>
        public double OffsetX
        {
            get { return _ox; }
            set { _ox = value; }
        }

        /// <summary>
        /// Gets or sets vertical offset for whole rendering.
        /// </summary>
        public double OffsetY
        {
            get { return _oy; }
            set { _oy = value; }
        }

        /// <summary>
        /// Ends the svg document.
        /// </summary>
        public void End()
        {
            // Closes the innermost open element, which is the svg root only when every Push has
            // been matched by its Pop. Flush moves buffered text into the stream so its bytes can
            // be read.
            _doc.WriteEndElement();
            _doc.Flush();
        }

        /// <summary>
        /// Gets the binary data of svg document.
        /// </summary>
        /// <returns></returns>
        public byte[] ToBytes()
        {
            var pos = _ms.Position;
            // Ending first makes the root's closing tag part of the captured bytes.
            End();
            var data = _ms.ToArray();
            // StartDocument disposes the finished writer and stream and opens a fresh root, so the
            // same instance can keep drawing into a new document. The id caches are cleared
            // because they refer to defs written in the ended one.
            StartDocument();
            _clipPaths.Clear();
            _clipPathData.Clear();
            _fillPaths.Clear();
            _images.Clear();
            return data;
        }

        /// <summary>
        /// Gets the svg text.
        /// </summary>
        /// <returns></returns>
        public string ToText()
        {
            // Stays empty when the writer belongs to the caller, since there is no internal stream
            // to read.
            string text = string.Empty;
            if (_ms != null)
            {
                // ToBytes also resets the document, so calling ToText again without drawing gives
                // just an empty root.
                var svg = System.Text.Encoding.UTF8.GetString(ToBytes());
                var index = svg.IndexOf("<svg");
                // Keeps text from the first '<svg' onward, dropping anything in front of it such
                // as a byte-order mark or declaration. If '<svg' is missing or sits at position 0,
                // the result stays empty.
                if (index > 0)
                {
                    text = svg.Substring(index);
                }
            }
            return text;
        }

        /// <summary>
        /// Gets the text that can be used in CalculateFieldItem.Context.
        /// </summary>
        /// <returns></returns>
        public string ToContext()
        {
            // Returns only the inner markup of the root by cutting the root start tag and the
            // closing tag out of ToText's result. Like ToText, it ends and resets the document.
            string text = string.Empty;
            if (_ms != null)
            {
                var svg = ToText();
                var index = svg.IndexOf("\">");
                if (index > 0)
                {
                    // The start is 4 characters after the first quote-plus-bracket, which closes
                    // the root start tag after its last attribute: the 2 matched characters plus 2
                    // more of line break or indentation. The length leaves off the last 6
                    // characters, the closing </svg>. For a 100-character text with the match at
                    // 50 it takes 40 characters, positions 54 through 93, then trims whitespace.
                    text = svg.Substring(index + 4, svg.Length - index - 10).Trim();
                }
            }
            return text;
        }

        /// <inheritdoc />
        [CLSCompliant(false)]
        public Pen Pen { get { return _pen; } set { _pen = value; } }

        /// <inheritdoc />
        public XLFont Font
        {
            // Created on first read with a 10-point default, so Font never returns null. Assigning
            // null only brings the default back on the next read.
            get
            {
                if (_font == null)
                {
                    _font = new XLFont("Arial", 10);
                }
                return _font;
            }
            set { _font = value; }
        }

        /// <inheritdoc />
        public Matrix3x2 Transform
        {
            // Identity when nothing has been pushed.
            get
            {
                if (_transforms.Count > 0)
                {
                    return _transforms.Peek();
                }
                return Matrix3x2.Identity;
            }
        }

        /// <inheritdoc />
        public RectangleF ClipRect
        {
            // Intersects every non-empty rectangle on the clip stack, in pixel units. Empty
            // entries from PushClipPath are skipped, and an empty stack returns RectangleF.Empty.
            // For example, (0,0,100,100) under (50,50,100,100) gives (50,50,50,50).
            get
            {
                var rc = RectangleF.Empty;
                var stack = _clips.ToArray();
                foreach (var r in stack)
                {
                    if (r.IsEmpty)
                    {
                        continue;
                    }
                    if (rc.IsEmpty)
                    {
                        rc = r;
                    }
                    else
                    {
                        rc.Intersect(r);
                    }
                }
                return rc;
            }
        }

        /// <inheritdoc />
        public virtual void SetStroke(object brush)
        {
            // Accepts a Color, a SolidBrush or a complete Pen. Color and SolidBrush build a new
            // pen of that color, so width and dash settings from the previous pen are not carried
            // over. Any other argument, null included, leaves the pen as it is.
            if (brush is Color)
            {
                var c = (Color)brush;
                Pen = new Pen(c);
            }
            else if (brush is SolidBrush)
            {
                var sb = (SolidBrush)brush;
                Pen = new Pen(sb.Color);
            }
            else if (brush is Pen)
            {
                Pen = (Pen)brush;
            }
        }

        /// <inheritdoc />
        public virtual void SetStrokeThickness(double thickness)
        {
            // Only a changed width builds a replacement pen, which copies color, dashes, caps,
            // join and miter limit. Replacing rather than mutating keeps a Pen object passed to
            // SetStroke from being altered.
            if (Pen.Width != thickness)
            {
                Pen = new Pen(Pen.Color)
                {
                    DashOffset = Pen.DashOffset,
                    DashPattern = Pen.DashPattern,
                    DashStyle = Pen.DashStyle,
                    LineCap = Pen.LineCap,
                    LineJoin = Pen.LineJoin,
                    MiterLimit = Pen.MiterLimit,
                    Width = (float)thickness,
                };
            }
        }

        /// <inheritdoc />
        public virtual void SetStrokePattern(double[] pattern)
        {
            // Converts the pattern to floats and compares it with the current dash pattern. The
            // pen is replaced only when they differ, so repeated calls with the same pattern keep
            // the same Pen object.
            var equal = false;
            float[] fs = null;
            if (pattern != null)
            {
                fs = new float[pattern.Length];
                for (int i = 0; i < fs.Length; i++)
                {
                    fs[i] = (float)pattern[i];
                }
            }
            // A pen without a pattern counts as equal only to a null argument. An array of
            // different length, or a null argument against an existing pattern, counts as
            // different.
            if (Pen.DashPattern == null)
            {
                equal = pattern == null;
            }
            else if (fs != null && fs.Length == Pen.DashPattern.Length)
            {
                equal = true;
                for (int i = 0; i < fs.Length; i++)
                {
                    if (fs[i] != Pen.DashPattern[i])
                    {
                        equal = false;
                        break;
                    }
                    fs[i] = (float)pattern[i];
                }
            }
            if (!equal)
            {
                // The replacement keeps every other pen property and sets the dash style to Custom
                // alongside the explicit pattern.
                Pen = new Pen(Pen.Color)
                {
                    DashOffset = Pen.DashOffset,
                    DashPattern = fs,
                    DashStyle = GrapeCity.Documents.Drawing.DashStyle.Custom,
                    LineCap = Pen.LineCap,
                    LineJoin = Pen.LineJoin,
                    MiterLimit = Pen.MiterLimit,
                    Width = Pen.Width,
                };
            }
        }

        /// <inheritdoc />
        public virtual void SetFill(object brush)
        {
            // Accepts a Color, a packed ARGB int or uint, or any library Brush. Every other value,
            // including null, clears the fill, so shapes are written with fill none.
            if (brush is Color)
            {
                var c = (Color)brush;
                _brush = new GrapeCity.Documents.Drawing.SolidBrush(c);
            }
            else if ((brush is int) || (brush is uint))
            {
                // A uint is reinterpreted bit for bit, so an opaque value such as 0xFF336699
                // becomes a negative int that Color.FromArgb still reads as alpha FF, red 33,
                // green 66, blue 99.
                _brush = new GrapeCity.Documents.Drawing.SolidBrush(Color.FromArgb(brush is int ? (int)brush : unchecked((int)(uint)brush)));
            }
            else if (brush is GrapeCity.Documents.Drawing.Brush)
            {
                _brush = (GrapeCity.Documents.Drawing.Brush)brush;
            }
            else
            {
                _brush = null;
            }
        }

        /// <inheritdoc />
        public virtual void SetFont(object font)
        {
            // Accepts a library Font, an XLFont or a TextFormat, tried in that order; anything
            // else leaves Font unchanged. A library Font is wrapped in a 10-point XLFont that
            // carries it as resolvedFont.
            var textFormat = font as GrapeCity.Documents.Text.Font;
            if (textFormat != null)
            {
                Font = new XLFont(textFormat.FontFamilyName, 10) { resolvedFont = textFormat };
                return;
            }

            var xlFont = font as XLFont;
            if (xlFont != null)
            {
                Font = xlFont;
                return;
            }

            var format = font as GrapeCity.Documents.Text.TextFormat;
            if (format != null)
            {
                // A TextFormat is mapped field by field: double underline overrides single,
                // subscript wins over superscript, and font size and fore color are copied.
                var bold = format.FontBold;
                var italic = format.FontItalic;
                var strikeout = format.Strikethrough;
                var underline = format.Underline ? XLUnderlineStyle.Single : XLUnderlineStyle.None;
                if (format.DoubleUnderline)
                {
                    underline = XLUnderlineStyle.Double;
                }
                var script = XLFontScript.None;
                if (format.Subscript)
                {
                    script = XLFontScript.Subscript;
                }
                else if (format.Superscript)
                {
                    script = XLFontScript.Superscript;
                }
                var name = format.FontName;
                // Sideways-in-vertical text is marked by prefixing the family name with '@'.
                if (format.SidewaysInVerticalText)
                {
                    name = '@' + name;
                }
                Font = new XLFont(name, format.FontSize, bold, italic, strikeout, script, underline, format.ForeColor, 0);
            }
        }

        /// <summary>
        /// Pushes a new transform to this svg rendering.
        /// </summary>
        /// <param name="transform">It can be one of the following values: PointF, RectangleF, Quadrilateral and Matrix3x2.</param>
        public void PushTransform(object transform)
        {
            var m = Matrix3x2.Identity;
            if (transform is PointF)
            {
                var pt = (PointF)transform;
                m.Transform(pt);
            }
            else if (transform is RectangleF)
            {
                var rc = (RectangleF)transform;
                m.Transform(rc);
            }
            else if (transform is Quadrilateral)
            {
                var quad = (Quadrilateral)transform;
                m.Transform(quad);
            }
            else if (transform is Matrix3x2)
            {
                var matrix = (Matrix3x2)transform;
                m = matrix;
            }
            // The g element gets only the local matrix, because SVG already composes nested group
            // transforms. The stack keeps the product with the enclosing transform, so the
            // Transform property reports the full mapping.
            var local = m;
            if (!m.IsIdentity)
            {
                // In System.Numerics row-vector order, m applies first and the enclosing transform
                // second: pushing a translation by (10,0) inside a scale of 2 maps (0,0) to
                // (20,0). An identity local matrix is pushed as identity without multiplying.
                m = Matrix3x2.Multiply(m, Transform);
            }
            // Each push opens a g element that stays open until PopTransform. Transform and clip
            // pushes must be popped in reverse order, because both pops close whatever element is
            // innermost.
            _transforms.Push(m);
            _doc.WriteStartElement("g");
            _doc.WriteAttributeString("transform", ToCssMatrix(local));
        }

        /// <summary>
        /// Pops the last transform.
        /// </summary>
        public void PopTransform()
        {
            // An extra pop with no transform pushed writes nothing, so surplus pops cannot close
            // the svg root.
            if (_transforms.Count > 0)
            {
                _transforms.Pop();
                _doc.WriteEndElement();
            }
        }

        /// <inheritdoc />
        public void PushClipRect(double x, double y, double w, double h)
        {
            // Adds the offsets to x and y, converts all four values to pixels, then reuses the
            // RectangleF overload, which expects pixel units.
            PushClipRect(new RectangleF(ToPixelFloat(_ox + x), ToPixelFloat(_oy + y), ToPixelFloat(w), ToPixelFloat(h)));
        }

        /// <inheritdoc />
        public void PushClipRect(RectangleF rc)
        {
            // The rectangle is stacked even when its clipPath is cached, so ClipRect and PopClip
            // stay in step with the g elements written below.
            _clips.Push(rc);
            string id;
            if (_clipPaths.ContainsKey(rc))
            {
                id = _clipPaths[rc];
            }
            else
            {
                // The instance hash code in the id separates ids of different renderer instances
                // writing into one document, and the cache count numbers them, e.g. clip_<hash>_0,
                // clip_<hash>_1.
                id = string.Format("clip_{0}_{1}", GetHashCode(), _clipPaths.Count);
                _clipPaths.Add(rc, id);

                // The clipPath is written in place rather than inside defs, ahead of the g element
                // that refers to it.
                _doc.WriteStartElement("clipPath");
                _doc.WriteAttributeString("id", id);

                // ClipPath(RectangleF) opens a rect element and leaves it open, so two end calls
                // follow: one closes the rect, the other the clipPath.
                ClipPath(rc);

                _doc.WriteEndElement();
                _doc.WriteEndElement();
            }

            // This g carries the clip for everything drawn until PopClip closes it.
            _doc.WriteStartElement("g");
            _doc.WriteAttributeString("clip-path", "url(#" + id + ")");
        }

        /// <summary>
        /// Pushes a new clip path in the rendering document.
        /// </summary>
        /// <param name="xs">The array contains x of all points.</param>
        /// <param name="ys">The array contains y of all points.</param>
        /// <param name="types">The array contains types of all points.</param>
        public void PushClipPath(double[] xs, double[] ys, byte[] types)
        {
            // The path data gets offsets, pixel scaling and a closing Z; the bounds output is not
            // used here.
            var path = BuildOffsetPathData(xs, ys, types, true, out RectangleF box);
            // An empty rectangle stands for a path clip on the stack, keeping PopClip's count
            // right while ClipRect ignores it.
            _clips.Push(RectangleF.Empty);

            string id;
            // This cache is keyed by the path data.
            if (_clipPathData.ContainsKey(path))
            {
                id = _clipPathData[path];
            }
            else
            {
                // The 'p' separates path clip ids from rectangle clip ids, which are numbered by
                // their own cache count and could otherwise repeat.
                id = string.Format("clip_{0}_p{1}", GetHashCode(), _clipPathData.Count);
                _clipPathData.Add(path, id);

                _doc.WriteStartElement("clipPath");
                _doc.WriteAttributeString("id", id);

                // The path goes directly inside the clipPath with the same d string used as the
                // cache key.
                _doc.WriteStartElement("path");
                _doc.WriteAttributeString("d", path);
                _doc.WriteEndElement();

                _doc.WriteEndElement();
            }

            _doc.WriteStartElement("g");
            _doc.WriteAttributeString("clip-path", "url(#" + id + ")");
        }

        /// <inheritdoc />
        public void PopClip()
        {
            // Does nothing when no clip is open. Otherwise it closes the innermost element, which
            // must be the g opened by the matching push.
            if (_clips.Count > 0)
            {
                _clips.Pop();
                _doc.WriteEndElement();
            }
        }

        /// <inheritdoc />
        public void DrawLine(double x1, double y1, double x2, double y2)
        {
            // A fully transparent pen draws nothing, because a line has no fill to show.
            if (Pen.Color.A == 0)
            {
                return;
            }
            _doc.WriteStartElement("line");
            // FormatLength adds no offset itself, so the offsets are added here before conversion
            // to pixels.
            _doc.WriteAttributeString("x1", FormatLength(_ox + x1));
            _doc.WriteAttributeString("y1", FormatLength(_oy + y1));
            _doc.WriteAttributeString("x2", FormatLength(_ox + x2));
            _doc.WriteAttributeString("y2", FormatLength(_oy + y2));
            // Stroke width goes through the same point-to-pixel scaling as the coordinates, and
            // GetStrokeStyle raises it to at least 0.5 pixels.
            _doc.WriteAttributeString("style", GetStrokeStyle(Pen, ToPixelFloat(Pen.Width)));
            _doc.WriteEndElement();
        }

        /// <inheritdoc />
        public void DrawLines(double[] xs, double[] ys)
        {
            // Null or unequal arrays and an invisible pen write nothing.
            if (xs == null || ys == null || xs.Length != ys.Length || Pen.Color.A == 0)
            {
                return;
            }
            StringBuilder s = new StringBuilder();
            for (int i = 0; i < xs.Length; i++)
            {
                if (i > 0)
                {
                    s.Append(' ');
                }
                // Points are written as x,y pairs separated by spaces; for example, (3,6) becomes
                // 4,8 after pixel scaling.
                s.Append(FormatLength(_ox + xs[i])).Append(',').Append(FormatLength(_oy + ys[i]));
            }
            _doc.WriteStartElement("polyline");
            _doc.WriteAttributeString("points", s.ToString());
            // fill none is needed because SVG fills a polyline black by default.
            _doc.WriteAttributeString("fill", "none");
            _doc.WriteAttributeString("style", GetStrokeStyle(Pen, ToPixelFloat(Pen.Width)));
            _doc.WriteEndElement();
        }

        /// <inheritdoc />
        public void DrawRect(double x, double y, double w, double h)
        {
            // The pixel bounds serve both as the rect geometry and as the area for a pattern fill.
            var bounds = new RectangleF(ToPixelFloat(_ox + x), ToPixelFloat(_oy + y), ToPixelFloat(w), ToPixelFloat(h));
            // The fill must be resolved before the rect is opened, because a non-solid brush
            // writes a defs element at the current position. Written after ClipPath, the defs
            // would land inside the open rect and the fill attribute could no longer follow.
            var fill = ToText(_brush, bounds);
            ClipPath(bounds);
            _doc.WriteAttributeString("fill", fill);

            // The stroke style is written only for a visible pen; otherwise the rect has no
            // stroke.
            if (Pen.Color.A > 0)
            {
                _doc.WriteAttributeString("style", GetStrokeStyle(Pen, ToPixelFloat(Pen.Width)));
            }

            _doc.WriteEndElement();
        }

        /// <summary>
        /// Builds the rounded rectangle as point arrays for BuildPathData. Coordinates are offset
        /// here but left in points, since BuildPathData does the scaling.
        /// </summary>
        public void DrawRoundRect(double x, double y, double w, double h, double rx, double ry)
        {
            var rect = new RectangleF((float)(_ox + x), (float)(_oy + y), (float)w, (float)h);
            var radius = new SizeF((float)rx, (float)ry);
            List<byte> types = new List<byte>();
            List<PointF> points = new List<PointF>();
            // The outline runs clockwise from the top of the left edge. Each corner is a cubic
            // whose first control point repeats the previous point and whose second is the corner
            // itself. For (0,0,100,50) with radius 10, the first corner goes from (0,10) with
            // controls (0,10) and (0,0) to (10,0). Straight edges are PointLine entries, and the
            // closing Z supplies the left edge.
            types.Add(PointStart);
            points.Add(new PointF(rect.X, rect.Y + radius.Height));
            types.Add(PointBezier);
            points.Add(new PointF(rect.X, rect.Y + radius.Height));
            types.Add(PointBezier);
            points.Add(new PointF(rect.X, rect.Y));
            types.Add(PointBezier);
            points.Add(new PointF(rect.X + radius.Width, rect.Y));
            types.Add(PointLine);
            points.Add(new PointF(rect.Right - radius.Width, rect.Y));
            types.Add(PointBezier);
            points.Add(new PointF(rect.Right - radius.Width, rect.Y));
            types.Add(PointBezier);
            points.Add(new PointF(rect.Right, rect.Y));
            types.Add(PointBezier);
            points.Add(new PointF(rect.Right, rect.Y + radius.Height));
            types.Add(PointLine);
            points.Add(new PointF(rect.Right, rect.Bottom - radius.Height));
            types.Add(PointBezier);
            points.Add(new PointF(rect.Right, rect.Bottom - radius.Height));
            types.Add(PointBezier);
            points.Add(new PointF(rect.Right, rect.Bottom));
            types.Add(PointBezier);
            points.Add(new PointF(rect.Right - radius.Width, rect.Bottom));
            types.Add(PointLine);
            points.Add(new PointF(rect.X + radius.Width, rect.Bottom));
            types.Add(PointBezier);
            points.Add(new PointF(rect.X + radius.Width, rect.Bottom));
            types.Add(PointBezier);
            points.Add(new PointF(rect.X, rect.Bottom));
            types.Add(PointBezier);
            points.Add(new PointF(rect.X, rect.Bottom - radius.Height));
            // Closed path; the returned bounds are in pixels and size any pattern fill.
            var path = BuildPathData(points.ToArray(), types.ToArray(), true, out RectangleF bounds);
            var fill = ToText(_brush, bounds);
            _doc.WriteStartElement("path");
            _doc.WriteAttributeString("d", path);
            _doc.WriteAttributeString("fill", fill);
            if (Pen.Color.A > 0)
            {
                _doc.WriteAttributeString("style", GetStrokeStyle(Pen, ToPixelFloat(Pen.Width)));
            }
            _doc.WriteEndElement();
        }

        /// <inheritdoc />
        public void DrawPolygon(double[] xs, double[] ys)
        {
            // Null or unequal arrays write nothing. Unlike DrawLines, a transparent pen still
            // allows a filled polygon.
            if (xs == null || ys == null || xs.Length != ys.Length)
            {
                return;
            }
            // Running minimum and maximum of the pixel coordinates give the bounds used for a
            // pattern fill.
            float x = float.MaxValue;
            float y = float.MaxValue;
            float right = float.MinValue;
            float bottom = float.MinValue;

            StringBuilder s = new StringBuilder();
            for (int i = 0; i < xs.Length; i++)
            {
                if (i > 0)
                {
                    s.Append(' ');
                }
                var xx = ToPixelFloat(_ox + xs[i]);
                var yy = ToPixelFloat(_oy + ys[i]);
                x = Math.Min(xx, x);
                y = Math.Min(yy, y);
                right = Math.Max(xx, right);
                bottom = Math.Max(yy, bottom);

                // FormatNumber is used here because the values are already pixels.
                s.Append(FormatNumber(xx)).Append(',').Append(FormatNumber(yy));
            }

            var bounds = new RectangleF(x, y, right - x, bottom - y);
            var fill = ToText(_brush, bounds);
            _doc.WriteStartElement("polygon");
            _doc.WriteAttributeString("points", s.ToString());
            _doc.WriteAttributeString("fill", fill);
            if (Pen.Color.A > 0)
            {
                _doc.WriteAttributeString("style", GetStrokeStyle(Pen, ToPixelFloat(Pen.Width)));
            }
            _doc.WriteEndElement();
        }

        /// <inheritdoc />
        public void DrawEllipse(double cx, double cy, double rx, double ry)
        {
            // Bounding box of the ellipse in pixels, with the offset applied to the corner. It is
            // only used to size a non-solid fill.
            var bounds = new RectangleF(ToPixelFloat(_ox + cx - rx), ToPixelFloat(_oy + cy - ry), ToPixelFloat(2 * rx), ToPixelFloat(2 * ry));
            var fill = ToText(_brush, bounds);
            _doc.WriteStartElement("ellipse");
            // The center gets the offsets, the radii do not; all four are scaled to pixels.
            _doc.WriteAttributeString("cx", FormatLength(_ox + cx));
            _doc.WriteAttributeString("cy", FormatLength(_oy + cy));
            _doc.WriteAttributeString("rx", FormatLength(rx));
            _doc.WriteAttributeString("ry", FormatLength(ry));
            _doc.WriteAttributeString("fill", fill);
            if (Pen.Color.A > 0)
            {
                _doc.WriteAttributeString("style", GetStrokeStyle(Pen, ToPixelFloat(Pen.Width)));
            }
            _doc.WriteEndElement();
        }

        /// <inheritdoc />
        public void DrawArc(double cx, double cy, double rx, double ry, double angle, double sweep)
        {
            // Non-positive radii end the call, as does a zero sweep with an invisible pen.
            if (rx <= 0 || ry <= 0 || (sweep == 0 && Pen.Color.A == 0))
            {
                return;
            }

            // Angles are in degrees and y grows downward, so the start point at 90 degrees is
            // below the center.
            Double radians = Math.PI * angle / 180;
            var pt1 = new PointF((float)(_ox + cx + rx * Math.Cos(radians)), (float)(_oy + cy + ry * Math.Sin(radians)));
            // ArcToBezier returns three points per cubic segment and leaves out the start point.
            // pt1 is therefore placed first as the PointStart, and every returned point is tagged
            // PointBezier.
            var pts = ArcToBezier(_ox + cx, _oy + cy, rx, ry, angle, sweep);
            List<byte> types = new List<byte>();
            List<PointF> points = new List<PointF>();
            types.Add(PointStart);
            points.Add(pt1);
            for (int i = 0; i < pts.Length; i++)
            {
                types.Add(PointBezier);
            }
            points.AddRange(pts);
            _doc.WriteStartElement("path");
            // Left open and unfilled: an arc is stroke only, whatever the current fill brush.
            var path = BuildPathData(points.ToArray(), types.ToArray(), false, out RectangleF bounds);
            _doc.WriteAttributeString("d", path);
            _doc.WriteAttributeString("fill", "none");

            if (Pen.Color.A > 0)
            {
                _doc.WriteAttributeString("style", GetStrokeStyle(Pen, ToPixelFloat(Pen.Width)));
            }
            _doc.WriteEndElement();
        }

        /// <inheritdoc />
        public void DrawPieSegment(double cx, double cy, double rx, double ry, double angle, double sweep)
        {
            // Unlike DrawArc, a zero sweep returns even when the pen is visible.
            if (rx <= 0 || ry <= 0 || sweep == 0)
            {
                return;
            }

            Double radians = Math.PI * angle / 180;
            var pt1 = new PointF((float)(_ox + cx + rx * Math.Cos(radians)), (float)(_oy + cy + ry * Math.Sin(radians)));
            var pts = ArcToBezier(_ox + cx, _oy + cy, rx, ry, angle, sweep);
            List<byte> types = new List<byte>();
            List<PointF> points = new List<PointF>();
            types.Add(PointStart);
            // Starts at the center, draws a straight line to the arc start and follows the arc;
            // the closing Z gives the line back to the center.
            points.Add(new PointF((float)(_ox + cx), (float)(_oy + cy)));
            types.Add(PointLine);
            points.Add(pt1);
            for (int i = 0; i < pts.Length; i++)
            {
                types.Add(PointBezier);
            }
            points.AddRange(pts);
            var path = BuildPathData(points.ToArray(), types.ToArray(), true, out RectangleF bounds);
            var fill = ToText(_brush, bounds);
            _doc.WriteStartElement("path");
            _doc.WriteAttributeString("d", path);

            _doc.WriteAttributeString("fill", fill);

            if (Pen.Color.A > 0)
            {
                _doc.WriteAttributeString("style", GetStrokeStyle(Pen, ToPixelFloat(Pen.Width)));
            }
            _doc.WriteEndElement();
        }

        /// <inheritdoc />
        public void DrawDonutSegment(double cx, double cy, double rx, double ry, double innerRx, double innerRy, double angle, double sweep)
        {
            if (rx <= 0 || ry <= 0 || sweep == 0)
            {
                return;
            }

            // The outline is one loop: the outer arc forward, a straight line inward to the inner
            // arc at the end angle, then the inner arc traced backward by starting at angle+sweep
            // with -sweep, and Z back to the outer start. With angle 0 and sweep 90 it runs the
            // outer arc from 0 to 90 degrees, goes inward at 90, and runs the inner arc from 90
            // back to 0.
            Double startRadians = Math.PI * angle / 180;
            Double endRadians = Math.PI * (angle + sweep) / 180;
            var pt1 = new PointF((float)(_ox + cx + rx * Math.Cos(startRadians)), (float)(_oy + cy + ry * Math.Sin(startRadians)));
            var pt3 = new PointF((float)(_ox + cx + innerRx * Math.Cos(endRadians)), (float)(_oy + cy + innerRy * Math.Sin(endRadians)));
            var pts2 = ArcToBezier(_ox + cx, _oy + cy, innerRx, innerRy, angle + sweep, -sweep);
            var pts1 = ArcToBezier(_ox + cx, _oy + cy, rx, ry, angle, sweep);
            List<byte> types = new List<byte>();
            List<PointF> points = new List<PointF>();
            types.Add(PointStart);
            points.Add(pt1);
            for (int i = 0; i < pts1.Length; i++)
            {
                types.Add(PointBezier);
            }
            points.AddRange(pts1);
            types.Add(PointLine);
            points.Add(pt3);
            for (int i = 0; i < pts2.Length; i++)
            {
                types.Add(PointBezier);
            }
            points.AddRange(pts2);
            var path = BuildPathData(points.ToArray(), types.ToArray(), true, out RectangleF bounds);
            var fill = ToText(_brush, bounds);
            _doc.WriteStartElement("path");

            _doc.WriteAttributeString("d", path);
            _doc.WriteAttributeString("fill", fill);
            if (Pen.Color.A > 0)
            {
                _doc.WriteAttributeString("style", GetStrokeStyle(Pen, ToPixelFloat(Pen.Width)));
            }
            _doc.WriteEndElement();
        }

        /// <inheritdoc />
        public void DrawPath(double[] xs, double[] ys, byte[] types, bool close)
        {
            // BuildOffsetPathData applies the offsets and pixel scaling, and its bounds size a
            // non-solid fill.
            var path = BuildOffsetPathData(xs, ys, types, close, out RectangleF bounds);
            var fill = ToText(_brush, bounds);
            _doc.WriteStartElement("path");
            _doc.WriteAttributeString("d", path);
            _doc.WriteAttributeString("fill", fill);
            if (Pen.Color.A > 0)
            {
                _doc.WriteAttributeString("style", GetStrokeStyle(Pen, ToPixelFloat(Pen.Width)));
            }

            _doc.WriteEndElement();
        }

        /// <inheritdoc />
        public void DrawImage(object source, double x, double y, double w, double h)
        {
            // Target rectangle in pixels. Each accepted source is first turned into an Image that
            // has in-memory bytes; unrecognised types or an empty byte array draw nothing.
            var rc = new RectangleF(ToPixelFloat(_ox + x), ToPixelFloat(_oy + y), ToPixelFloat(w), ToPixelFloat(h));

            Image image = null;
            if (source is Image)
            {
                image = ToImage((Image)source);
            }
            else if (source is byte[])
            {
                var data = (byte[])source;
                if (data.Length > 0)
                {
                    image = Image.FromBytes(data);
                }
            }
            else if (source is GcBitmap)
            {
                var bitmap = (GcBitmap)source;
                image = ToImage(bitmap);
            }
            else if (source is Stream)
            {
                var stream = (Stream)source;
                // A stream is decoded through GcBitmap and re-encoded as PNG by ToImage.
                image = ToImage(new GcBitmap(stream));
            }
            else if (source is string)
            {
                // A string is tried as a file path, then as base64 data; see ToImage(string).
                var str = (string)source;
                image = ToImage(str);
            }
            if (image != null)
            {
                DrawImage(image, rc);
            }
        }

        /// <summary>
        /// Draws the image at the specified rect area.
        /// </summary>
        /// <param name="image">The image object to draw.</param>
        /// <param name="rc">The rect area to fill.</param>
        [CLSCompliant(false)]
        public void DrawImage(Image image, RectangleF rc)
        {
            // rc is taken as pixels with no offset added; a null image or empty rectangle draws
            // nothing.
            if (image == null || rc.IsEmpty)
            {
                return;
            }
            // Writes the image into defs once, or reuses the cached id, and places it with a use
            // element.
            ClipPath(image, rc);
        }

        /// <summary>
        /// Draws the image at the specified rect area and clip with the a rect area.
        /// </summary>
        /// <param name="image">The image object to draw.</param>
        /// <param name="rc">The rect area to draw image.</param>
        /// <param name="rcClip">The rect area to clip.</param>
        [CLSCompliant(false)]
        public void DrawImage(Image image, RectangleF rc, RectangleF rcClip)
        {
            if (image == null || rc.IsEmpty)
            {
                return;
            }
            // The clip group wraps only this image's use element. rcClip is in pixels, because the
            // RectangleF PushClipRect adds no offset or scaling.
            PushClipRect(rcClip);
            ClipPath(image, rc);
            PopClip();
        }

        /// <summary>
        /// Measures the specified string when drawn with the Font object.
        /// </summary>
        /// <param name="s">The string to measure.</param>
        /// <param name="width">The maximum width of the string.</param>
        /// <returns></returns>
        public (double width, double height) MeasureString(string s, double width = 0)
        {
            // Two measuring routes. With PreciseText or a wrap width, the text is laid out by the
            // imaging library and converted from pixels back to points; otherwise
            // XLFont.GetMeasure gives the size directly.
            SizeF size;
            if (PreciseText || width > 0)
            {
                // TextFormat objects are cached per XLFont, so repeat measurements skip
                // GetTextFormat.
                TextFormat format;
                if (_textFormats.ContainsKey(Font))
                {
                    format = _textFormats[Font];
                }
                else
                {
                    format = GraphicsRendering.GetTextFormat(Font);
                    _textFormats.Add(Font, format);
                }
                // A 1x1 bitmap at 96 dpi exists only to provide a graphics object for measuring,
                // and it is disposed right after.
                using (var bmp = new GcBitmap(1, 1, false, 96, 96, false))
                using (var g = GraphicsRendering.CreateGraphics(bmp, null))
                {
                    // A width of 0 is passed as null; a positive width is converted to pixels to
                    // match the graphics.
                    size = g.MeasureString(s, format, width == 0 ? (float?)null : ToPixelFloat(width));
                }
                return (ToPoints(size.Width), ToPoints(size.Height));
            }
            size = Font.GetMeasure(s);
            return (size.Width, size.Height);
        }

        /// <summary>
        /// Draws a string at the specified position.
        /// </summary>
        /// <param name="s">The string to be drawn.</param>
        /// <param name="x">The abscissa of the draw position.</param>
        /// <param name="y">The ordinate of the draw position.</param>
        public void DrawString(string s, double x, double y)
        {
            // y is the top of the text, but SVG places text by its baseline, so the height times
            // the font's ascender ratio is added. With y 100, height 12 and ratio 0.8, the
            // baseline is 109.6 points, written as 146.13 pixels.
            var (w, h) = MeasureString(s);
            var pt = new PointF(ToPixelFloat(_ox + x), ToPixelFloat(_oy + y + h * Baseline));

            _doc.WriteStartElement("text");
            _doc.WriteAttributeString("style", GetFontStyle(Font));
            _doc.WriteAttributeString("x", FormatNumber(pt.X));
            _doc.WriteAttributeString("y", FormatNumber(pt.Y));
            // For vertical fonts, non-CJK text is rotated by 90 degrees around a point half a font
            // size right of the start and raised by that half size times the ascender ratio. Text
            // that IsVerticalCJK accepts is left unrotated.
            if (Font.Vertical && !IsVerticalCJK(s))
            {
                var a = ToPixelFloat(Font.FontSize / 2);
                _doc.WriteAttributeString("transform", "rotate(90," + FormatNumber(pt.X + a) + "," + FormatNumber(pt.Y - Font.AscenderRatio * a) + ")");
            }
            // For bold or italic text, textLength makes the viewer fit the glyphs to the measured
            // width, so the drawn width matches what MeasureString reported.
            if (Font.Bold || Font.Italic)
            {
                _doc.WriteAttributeString("textLength", FormatNumber(ToPixelFloat(w)));
            }
            // WriteRaw keeps the &nbsp; references produced by EncodeText, whose ampersands
            // WriteString would escape again.
            _doc.WriteRaw(EncodeText(s));
            _doc.WriteEndElement();
        }

        /// <summary>
        /// Draws a string at the specified rect area.
        /// </summary>
        /// <param name="s">The string to be drawn.</param>
        /// <param name="horizontal">The horizontal position of the string.</param>
        /// <param name="vertical">The vertical position of the string.</param>
        /// <param name="w">The maximum width.</param>
        /// <param name="h">The maximum height.</param>
        public void DrawString(string s, double x, double y, double w, double h, byte horizontal = 0, byte vertical = 0)
        {
            // The byte alignments are cast straight to TextAlignType. The layout wraps within w by
            // h and is drawn through this renderer.
            var layout = new XLTextLayout()
            {
                HorizAlign = (TextAlignType)horizontal,
                VertAlign = (TextAlignType)vertical,
                WordWrap = true,
                Height = (float)h,
                Width = (float)w,
            };
            var range = new XLTextRange()
            {
                Font = Font,
                Text = s,
            };
            layout.Ranges.Add(range);
            layout.Draw((IRendering)this, new PointF((float)x, (float)y));
        }

        /// <summary>
        /// Draws a string at the specified rect area.
        /// </summary>
        /// <param name="s">The string to draw.</param>
        /// <param name="rc">The position to draw.</param>
        /// <param name="horizontal">The horizontal text alignment type.</param>
        /// <param name="vertical">The vertical text alignment type.</param>
        public void DrawString(string s, RectangleF rc, TextAlignType horizontal = TextAlignType.Far, TextAlignType vertical = TextAlignType.Far)
        {
            // Same as the byte overload but with typed alignment defaulting to Far on both axes,
            // and the layout is measured with this renderer before it draws.
            var layout = new XLTextLayout()
            {
                HorizAlign = horizontal,
                VertAlign = vertical,
                WordWrap = true,
                Height = rc.Height,
                Width = rc.Width,
            };
            var range = new XLTextRange()
            {
                Font = Font,
                Text = s,
            };
            layout.Ranges.Add(range);
            var pt = rc.Location;
            layout.Measure(this);
            layout.Draw((IRendering)this, pt);
        }

        #region helpers

        /// <summary>
        /// Gets the baseline position factor of font.
        /// </summary>
        public float Baseline { get { return Font.AscenderRatio; } }

        /// <summary>
        /// Builds CSS color text. A color that is not fully opaque becomes rgba() with alpha scaled
        /// to 0..1 in invariant culture, e.g. alpha 51 gives 0.2. Opaque colors take the RRGGBB
        /// part of ToArgb's eight hex digits. Seven exact values return a color name and the rest
        /// become lowercase hex, with a leading '#' only when b is true, so opaque (0x12,0xAB,0xEF)
        /// gives #12abef.
        /// </summary>
        internal static string ToCssColor(Color a, bool b)
        {
            if (a.A != 255)
            {
                return string.Format("rgba({0}, {1}, {2}, {3})",
                    a.R, a.G, a.B, (a.A / 255.0f).ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            const string Black = "black";
            const string Red = "red";
            const string Green = "green";
            const string Blue = "blue";
            const string Yellow = "yellow";
            const string Magenta = "magenta";
            const string White = "white";

            var c = a.ToArgb().ToString("X8").Substring(2, 6);
            switch (c)
            {
                case "000000": return Black;
                case "0000FF": return Blue;
                case "00FF00": return Green;
                case "FF0000": return Red;
                case "FFFF00": return Yellow;
                case "FF00FF": return Magenta;
                case "FFFFFF": return White;
                default:
                    return b ? "#" + c.ToLower() : c.ToLower();
            }
        }

        /// <summary>
        /// Color.Empty, the default value, becomes none. Transparent is not empty, so it goes
        /// through ToCssColor and comes out as rgba(255, 255, 255, 0).
        /// </summary>
        internal static string ToCssColorOrNone(Color a)
        {
            if (!a.IsEmpty)
            {
                return ToCssColor(a, true);
            }
            return "none";
        }

        /// <summary>
        /// Maps the System.Numerics layout onto SVG's matrix(a,b,c,d,e,f): M11, M12, M21 and M22
        /// are the linear part and M31, M32 the translation, matching x' = a·x + c·y + e.
        /// </summary>
        internal static string ToCssMatrix(Matrix3x2 a)
        {
            return string.Format(CultureInfo.InvariantCulture.NumberFormat, "matrix({0}, {1}, {2}, {3}, {4}, {5})",
                FormatNumber(a.M11),
                FormatNumber(a.M12),
                FormatNumber(a.M21),
                FormatNumber(a.M22),
                FormatNumber(a.M31),
                FormatNumber(a.M32)
                );
        }

        /// <summary>
        /// 0.25 gives 25%.
        /// </summary>
        internal static string ToPercent(double a)
        {
            return FormatNumber(a * 100) + "%";
        }

        /// <summary>
        /// Produces a short number: 0 and NaN give '0'. Otherwise the number of decimals is the
        /// smallest i for which |a|·10^i exceeds 10000, which keeps about five significant digits.
        /// For 3.14159, i reaches 4 and the result is 3.1416, and the '#' placeholders drop
        /// trailing zeros, so 0.5 stays 0.5. A magnitude of 0.00001 or less never passes the test
        /// within nine decimals and falls back to default invariant formatting.
        /// </summary>
        internal static string FormatNumber(double a)
        {
            if (a == 0 || double.IsNaN(a))
            {
                return "0";
            }

            int i = 0;
            var c = Math.Abs(a);
            for (; i < 10; i++)
            {
                if (c * Math.Pow(10, i) > 10000)
                {
                    return a.ToString("0." + new string('#', i), CultureInfo.InvariantCulture.NumberFormat);
                }
            }
            return a.ToString( CultureInfo.InvariantCulture.NumberFormat);
        }

        /// <summary>
        /// Prepares text for WriteRaw. It HTML-encodes the text, then turns a leading whitespace
        /// character, each pair of spaces and a trailing whitespace character into &amp;nbsp;
        /// forms, because SVG collapses and trims ordinary spaces. "  a  " becomes "&amp;nbsp; a
        /// &amp;nbsp;".
        /// </summary>
        internal static string EncodeText(string a)
        {
            var ss = WebUtility.HtmlEncode(a);
            if (ss.Length > 0 && char.IsWhiteSpace(ss, 0))
            {
                ss = @"&nbsp;" + ss.Substring(1);
            }
            ss = ss.Replace("  ", " &nbsp;");
            if (ss.Length > 0 && char.IsWhiteSpace(ss, ss.Length - 1))
            {
                ss = ss.Substring(0, ss.Length - 1) + "&nbsp;";
            }
            return ss;
        }

        /// <summary>
        /// Converts points to pixel text, e.g. 12 becomes 16; callers add any offset first.
        /// </summary>
        internal static string FormatLength(double a)
        {
            return FormatNumber(ToPixelFloat(a));
        }

        internal static float ToPixelFloat(double a)
        {
            return (float)ToPixels(a);
        }

        /// <summary>
        /// Preset dash styles as multiples of the stroke width b, e.g. Dash at width 2 gives 6,2.
        /// Styles not listed here give an empty string.
        /// </summary>
        private static string ToDasharray(GrapeCity.Documents.Drawing.DashStyle a, double b)
        {
            if (a == GrapeCity.Documents.Drawing.DashStyle.Dash)
            {
                return ToDasharray(new float[] { 3, 1 }, b);
            }
            else if (a == GrapeCity.Documents.Drawing.DashStyle.DashDot)
            {
                return ToDasharray(new float[] { 3, 1, 1, 1 }, b);
            }
            else if (a == GrapeCity.Documents.Drawing.DashStyle.DashDotDot)
            {
                return ToDasharray(new float[] { 3, 1, 1, 1, 1, 1 }, b);
            }
            else if (a == GrapeCity.Documents.Drawing.DashStyle.Dot)
            {
                return ToDasharray(new float[] { 1, 1 }, b);
            }
            return "";
        }

        /// <summary>
        /// Scales each entry by the width, raises it to at least 1 and joins the results with
        /// commas; Dot at the 0.5 minimum width gives 1,1.
        /// </summary>
        private static string ToDasharray(float[] a, double b)
        {
            var builder = new StringBuilder();
            foreach (var p in a)
            {
                double value = Math.Max(1, p * b);
                builder.Append(FormatNumber(value)).Append(',');
            }
            return builder.ToString().TrimEnd(',');
        }

        /// <summary>
        /// Alpha as a fraction with at most two decimals: 128 gives 0.5.
        /// </summary>
        private static string ToOpacityText(Color a)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0:0.##}", a.A / 255.0f);
        }

        /// <summary>
        /// Fill declaration for text from the font color; Color.Empty gives fill:none, so such text
        /// is not painted.
        /// </summary>
        private static string ToStyleText(Color a)
        {
            var s = "fill:" + ToCssColorOrNone(a) + ";";
            if (a != Color.Transparent && a.A < 255)
            {
                s += "fill:" + ToOpacityText(a) + ";";
            }
            return s;
        }

        /// <summary>
        /// b is the width in pixels, raised to at least 0.5 so a zero-width pen still shows. An
        /// explicit DashPattern takes precedence over DashStyle, flat caps are left to the SVG
        /// default, and a semi-transparent color also gets stroke-opacity.
        /// </summary>
        internal static string GetStrokeStyle(GrapeCity.Documents.Drawing.Pen a, float b)
        {
            b = Math.Max(0.5f, b);
            var builder = new StringBuilder("stroke:" + ToCssColorOrNone(a.Color) + ";" + "stroke-width:" + FormatNumber(b) + "px;");
            if (a.DashPattern != null)
            {
                builder.AppendFormat("stroke-dasharray:{0};", ToDasharray(a.DashPattern, b));
            }
            else if (a.DashStyle != GrapeCity.Documents.Drawing.DashStyle.Solid)
            {
                builder.AppendFormat("stroke-dasharray:{0};", ToDasharray(a.DashStyle, b));
            }
            if (a.LineCap == GrapeCity.Documents.Drawing.PenLineCap.Round)
            {
                builder.Append("stroke-linecap:round;");
            }
            else if (a.LineCap == GrapeCity.Documents.Drawing.PenLineCap.Square)
            {
                builder.Append("stroke-linecap:square;");
            }
            if (a.Color != Color.Transparent)
            {
                if (a.Color.A < 255)
                {
                    builder.AppendFormat("stroke-opacity:{0};", ToOpacityText(a.Color));
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Inline CSS for a text element: family, size converted to pixels (10 points gives
        /// 13.333px), then weight, style, decoration and fill.
        /// </summary>
        internal static string GetFontStyle(XLFont a)
        {
            var builder = new StringBuilder("font-family:" + a.FontName + ";" + "font-size:" + FormatLength(a.FontSize) + "px;");
            if (a.Bold)
            {
                builder.Append("font-weight:" + ToFontWeightText(a) + ";");
            }
            if (a.Italic)
            {
                builder.Append("font-style:italic;");
            }
            var text = ToTextDecorationText(a);
            if (!string.IsNullOrEmpty(text))
            {
                builder.Append("text-decoration:" + text + ";");
            }
            builder.Append(ToStyleText(a.Color));
            return builder.ToString();
        }

        private static string ToFontWeightText(XLFont a)
        {
            if (a.Bold)
            {
                return "bold";
            }
            return "normal";
        }

        /// <summary>
        /// Strikeout takes precedence, so underline is dropped when both are set; accounting
        /// underlines map to the plain ones.
        /// </summary>
        private static string ToTextDecorationText(XLFont a)
        {
            if (a.Strikeout)
            {
                return "line-through";
            }
            switch (a.Underline)
            {
                case XLUnderlineStyle.Single:
                case XLUnderlineStyle.SingleAccounting:
                    return "underline";
                case XLUnderlineStyle.Double:
                case XLUnderlineStyle.DoubleAccounting:
                    return "underline double";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Opens a rect element with pixel geometry and leaves it open. PushClipRect ends it inside
        /// a clipPath, and DrawRect adds fill and stroke before ending it.
        /// </summary>
        private void ClipPath(RectangleF a)
        {
            _doc.WriteStartElement("rect");
            _doc.WriteAttributeString("x", FormatNumber(a.Left));
            _doc.WriteAttributeString("y", FormatNumber(a.Top));
            _doc.WriteAttributeString("width", FormatNumber(a.Width));
            _doc.WriteAttributeString("height", FormatNumber(a.Height));
        }

        /// <summary>
        /// Returns the defs id for an image drawn at a given size. The key puts the image hash code
        /// in the upper 32 bits and adds the area rounded to an integer, e.g. 100 by 50 adds 5000.
        /// A key seen before returns its id without writing anything.
        /// </summary>
        private string ClipPath(Image a, SizeF rc)
        {
            var hash = ((long)a.GetHashCode() << 32) + (int)Math.Round(rc.Width * rc.Height);

            if (_images.ContainsKey(hash))
            {
                return _images[hash];
            }

            var id = string.Format("img_{0}_{1}", GetHashCode(), _images.Count);
            _images.Add(hash, id);
            // A new id writes a defs element holding the image at the current position.
            _doc.WriteStartElement("defs");
            ClipPath(a, rc, id);
            _doc.WriteEndElement();
            return id;
        }

        /// <summary>
        /// PNG or JPEG images with in-memory bytes are embedded directly. Anything else is
        /// rasterised, saved as PNG and passed back in, relying on the re-read image reporting PNG
        /// encoding.
        /// </summary>
        private void ClipPath(Image a, SizeF rc, string id)
        {
            if (a.InMemoryData != null && a.Encoding == ImageEncoding.PNG)
            {
                DrawImage(a.InMemoryData, "png", rc, id);
            }
            else if (a.InMemoryData != null && a.Encoding == ImageEncoding.JPEG)
            {
                DrawImage(a.InMemoryData, "jpeg", rc, id);
            }
            else
            {
                var bitmap = ToBitmap(a);
                using (var ms = new MemoryStream())
                {
                    bitmap.SaveAsPng(ms);
                    ms.Flush();
                    ClipPath(Image.FromBytes(ms.ToArray()), rc, id);
                }
            }
        }

        /// <summary>
        /// Embeds the bytes as a base64 data URI in an image element with no position, sized to the
        /// drawn size and stretched to fill it because aspect-ratio preservation is off. The use
        /// element that references the id supplies x and y.
        /// </summary>
        private void DrawImage(byte[] data, string format, SizeF rc, string id)
        {
            var src = "data:image/" + format + ";base64," + Convert.ToBase64String(data);
            _doc.WriteStartElement("image");
            _doc.WriteAttributeString("id", id);
            _doc.WriteAttributeString("width", FormatNumber(rc.Width));
            _doc.WriteAttributeString("height", FormatNumber(rc.Height));
            _doc.WriteAttributeString("preserveAspectRatio", "none");
            _doc.WriteAttributeString("href", src);
            _doc.WriteEndElement();
        }

        /// <summary>
        /// Encodes a rasterised brush as PNG and places it through ClipPath(Image, RectangleF);
        /// this is used only for pattern fills.
        /// </summary>
        private void ClipPath(GcBitmap a, RectangleF rc)
        {
            var ms = new MemoryStream();
            a.SaveAsPng(ms);
            ms.Flush();
            ClipPath(Image.FromStream(ms), rc);
        }

        /// <summary>
        /// Writes the defs once per key, then a use element at the target position that refers to
        /// it by xlink:href.
        /// </summary>
        private void ClipPath(Image a, RectangleF rc)
        {
            var id = ClipPath(a, rc.Size);
            _doc.WriteStartElement("use");
            _doc.WriteAttributeString("x", FormatNumber(rc.X));
            _doc.WriteAttributeString("y", FormatNumber(rc.Y));
            _doc.WriteAttributeString("xlink", "href", null, "#" + id);
            _doc.WriteEndElement();
        }

        /// <summary>
        /// Converts point arrays and type codes to SVG path data in pixels and returns the pixel
        /// bounds of all points. Curve points are collected in ctrl until their count matches the
        /// low four bits of the type, then emitted as Q or C with the last point as the end. Input
        /// points (3,3) start, (6,3) line and (6,6) line|close, with close true, give "M 4 4 L 8 4
        /// L 8 8 L 4 4Z".
        /// </summary>
        internal static string BuildPathData(PointF[] p, byte[] t, bool close, out RectangleF r)
        {
            var pt0 = new PointF(0, 0);
            var ptN = new PointF(0, 0);
            var ctrl = new List<PointF>();
            StringBuilder path = new StringBuilder();
            float x = float.MaxValue;
            float y = float.MaxValue;
            float right = float.MinValue;
            float bottom = float.MinValue;

            for (int i = 0; i < p.Length; i++)
            {
                // A separator space is added only when the text so far does not already end in
                // one.
                if (path.Length > 0 && path[path.Length - 1] != ' ')
                {
                    path.Append(' ');
                }
                var pt = new PointF(ToPixelFloat(p[i].X), ToPixelFloat(p[i].Y));
                x = Math.Min(pt.X, x);
                y = Math.Min(pt.Y, y);
                right = Math.Max(pt.X, right);
                bottom = Math.Max(pt.Y, bottom);

                var o = t[i];
                switch (o)
                {
                    case PointStart:
                        path.AppendFormat("M {0:D} {1}", FormatNumber(pt.X), FormatNumber(pt.Y));
                        // pt0 remembers the latest move, so a closed path can return to it.
                        pt0 = pt;
                        break;

                    case PointLine:
                        path.AppendFormat("L {0} {1}", FormatNumber(pt.X), FormatNumber(pt.Y));
                        break;

                    case PointQuadratic:
                    case PointBezier:
                        ctrl.Add(pt);
                        // A curve point that comes first also becomes the move, while still
                        // counting toward the curve being collected.
                        if (i == 0)
                        {
                            path.AppendFormat("M {0:D} {1}", FormatNumber(pt.X), FormatNumber(pt.Y));
                            pt0 = pt;
                        }
                        break;

                    case PointCloseFlag | PointStart:
                        path.AppendFormat("L {0} {1}", FormatNumber(pt.X), FormatNumber(pt.Y));
                        break;

                    // A close-flagged line or curve end is recorded in ptN for the closing check
                    // below.
                    case PointCloseFlag | PointLine:
                        path.AppendFormat("L {0} {1}", FormatNumber(pt.X), FormatNumber(pt.Y));
                        ptN = pt;
                        break;

                    case PointCloseFlag | PointQuadratic:
                    case PointCloseFlag | PointBezier:
                        ctrl.Add(pt);
                        ptN = pt;
                        break;
                }

                // Masking with 0xf drops the close flag, so a close-flagged cubic end still
                // completes its C. Starts and lines give 0 or 1 and never emit curves.
                var count = o & 0xf;
                if (count > 1 && ctrl.Count == count)
                {
                    // ctrl holds the collected points with pt itself last, so ctrl[0] (and ctrl[1]
                    // for a cubic) are the control points.
                    var pt1 = ctrl[0];
                    if (count == 2)
                    {
                        path.AppendFormat("Q {0} {1} {2} {3}", FormatNumber(pt1.X), FormatNumber(pt1.Y), FormatNumber(pt.X), FormatNumber(pt.Y));
                    }
                    else
                    {
                        var pt2 = ctrl[1];
                        path.AppendFormat("C {0} {1} {2} {3} {4} {5}", FormatNumber(pt1.X), FormatNumber(pt1.Y), FormatNumber(pt2.X), FormatNumber(pt2.Y), FormatNumber(pt.X), FormatNumber(pt.Y));
                    }
                    // Cleared after each curve so the next segment collects from zero.
                    ctrl.Clear();
                }
            }

            if (close)
            {
                // An explicit line back to the start is added only when both pt0 and ptN are set
                // and different. (0,0) serves as the not-set value, so a figure starting or ending
                // at the pixel origin gets only the Z.
                if ((pt0.X != 0 || pt0.Y != 0) && (ptN.X != 0 || ptN.Y != 0) && (pt0.X != ptN.X || pt0.Y != ptN.Y))
                {
                    path.AppendFormat(" L {0} {1}", FormatNumber(pt0.X), FormatNumber(pt0.Y));
                }
            }

            if (close)
            {
                // Z is appended with no space before it.
                path.Append("Z");
            }

            // The bounds cover control points as well, so for curves they enclose the control
            // polygon rather than just the drawn curve.
            r = new RectangleF(x, y, right - x, bottom - y);
            return path.ToString();
        }

        internal string BuildOffsetPathData(double[] xs, double[] ys, byte[] types, bool close, out RectangleF bounds)
        {
            // Null or unequal arrays give empty path data and empty bounds.
            if (xs == null || ys == null || types == null || xs.Length != ys.Length || xs.Length != types.Length)
            {
                bounds = RectangleF.Empty;
                return string.Empty;
            }
            var points = new PointF[xs.Length];
            for (int i = 0; i < points.Length; i++)
            {
                // Offsets are added in points; BuildPathData does the pixel scaling.
                points[i] = new PointF((float)(_ox + xs[i]), (float)(_oy + ys[i]));
            }
            return BuildPathData(points, types, close, out bounds);
        }

        /// <summary>
        /// Converts arc to bezier
        /// </summary>
        /// <param name="cx"></param>
        /// <param name="cy"></param>
        /// <param name="rx"></param>
        /// <param name="ry"></param>
        /// <param name="angle"></param>
        /// <param name="sweep"></param>
        /// <returns></returns>
        public static PointF[] ArcToBezier(double cx, double cy, double rx, double ry, double angle, double sweep)
        {
            // sweep is in degrees and is divided by π here, so a 90-degree sweep gives ceil(57.3)
            // = 58 cubic segments of about 1.55 degrees each. A zero sweep gives no segments and
            // an empty array.
            int count = (int)Math.Ceiling(2 * Math.Abs(sweep) / Math.PI);
            PointF[] points = new PointF[3 * count];
            double degree = sweep / count;
            // cos and sin of one segment's angle rotate each segment's start direction to its end
            // direction.
            double cos = Math.Cos(degree * Math.PI / 180);
            double sin = Math.Sin(degree * Math.PI / 180);
            // Control points lie on the end tangents, this fraction of the radius from each end.
            double fact = 4 * Math.Tan(degree * Math.PI / 720) / 3;
            for (int i = 0; i < count; i++)
            {
                // Start angle of segment i. A negative sweep walks backward and makes fact
                // negative, which turns the tangents around.
                double radians = Math.PI * (angle + i * degree) / 180;
                double sinR = Math.Sin(radians);
                double cosR = Math.Cos(radians);
                // First control point: the segment start plus fact times the tangent (−sin, cos),
                // scaled per axis by rx and ry.
                points[i * 3] = new PointF((float)(cx + rx * (cosR - fact * sinR)), (float)(cy + ry * (sinR + fact * cosR)));
                // Second control point: the segment end minus fact times the end tangent, written
                // as the start angle rotated by the segment angle.
                points[1 + i * 3] = new PointF((float)(cx + rx * ((cos + fact * sin) * cosR - (sin - fact * cos) * sinR)), (float)(cy + ry * ((cos + fact * sin) * sinR + (sin - fact * cos) * cosR)));
                // Segment end point. The array holds control, control and end for each segment,
                // ready to be tagged PointBezier.
                points[2 + i * 3] = new PointF((float)(cx + rx * (cos * cosR - sin * sinR)), (float)(cy + ry * (cos * sinR + sin * cosR)));
            }
            return points;
        }

        /// <summary>
        /// Rasterises a brush over a white background into a bitmap of the rounded size at 96 dpi;
        /// the caller disposes it.
        /// </summary>
        private GcBitmap GetGradientBrushImage(GrapeCity.Documents.Drawing.Brush a, SizeF b)
        {
            var bitmap = new GcBitmap((int)(b.Width + 0.5), (int)(b.Height + 0.5), false, 96, 96, false);
            using (var g = GraphicsRendering.CreateGraphics(bitmap, new Color?(Color.White)))
            {
                g.FillRectangle(new RectangleF(0, 0, (float)b.Width, (float)b.Height), a);
            }
            return bitmap;
        }

        /// <summary>
        /// Fill attribute value. It is none for null or for a solid brush that
        /// XLStyle.IsTransparent accepts, a color for other solid brushes, and a url reference to a
        /// defs entry for everything else. Because ToPattern writes defs on first use, callers
        /// resolve the fill before opening their element.
        /// </summary>
        private string ToText(GrapeCity.Documents.Drawing.Brush a, RectangleF b)
        {
            if (a == null)
            {
                return "none";
            }

            if (a is GrapeCity.Documents.Drawing.SolidBrush)
            {
                var solid = (SolidBrush)a;
                if (XLStyle.IsTransparent(solid.Color))
                {
                    return "none";
                }
                return ToCssColorOrNone(solid.Color);
            }
            return "url(#" + ToPattern(a, b) + ")";
        }

        /// <summary>
        /// Writes defs for a non-solid brush once and returns its id. Gradients become
        /// linearGradient or radialGradient with positions as percentages. Other brushes are
        /// rasterised into a userSpaceOnUse pattern sized to the bounds of the first shape that
        /// used the brush, and later shapes with the same brush reuse it.
        /// </summary>
        private string ToPattern(GrapeCity.Documents.Drawing.Brush a, RectangleF b)
        {
            if (_fillPaths.ContainsKey(a))
            {
                return _fillPaths[a];
            }
            var id = string.Format("fill_{0}_{1}", GetHashCode(), _fillPaths.Count);
            _fillPaths.Add(a, id);

            _doc.WriteStartElement("defs");
            if (a is GrapeCity.Documents.Drawing.LinearGradientBrush || a is GrapeCity.Documents.Drawing.RadialGradientBrush)
            {
                IList<GradientStop> gradientStops;
                var linear = a as GrapeCity.Documents.Drawing.LinearGradientBrush;
                if (linear != null)
                {
                    _doc.WriteStartElement("linearGradient");
                    // Start and end points are written as percentages, e.g. 0.5 becomes 50%.
                    _doc.WriteAttributeString("x1", ToPercent(linear.StartPoint.X));
                    _doc.WriteAttributeString("y1", ToPercent(linear.StartPoint.Y));
                    _doc.WriteAttributeString("x2", ToPercent(linear.EndPoint.X));
                    _doc.WriteAttributeString("y2", ToPercent(linear.EndPoint.Y));
                    gradientStops = linear.GradientStops;
                }
                else
                {
                    var radial = (GrapeCity.Documents.Drawing.RadialGradientBrush)a;
                    _doc.WriteStartElement("radialGradient");
                    // Only the end circle's center is written, as cx and cy.
                    _doc.WriteAttributeString("cx", ToPercent(radial.CenterOfEndCircle.X));
                    _doc.WriteAttributeString("cy", ToPercent(radial.CenterOfEndCircle.Y));
                    gradientStops = radial.GradientStops;
                }

                // The id is written after the coordinates; XmlWriter only requires attributes to
                // come before any child element.
                _doc.WriteAttributeString("id", id);
                if (gradientStops != null)
                {
                    foreach (var gradientStop in gradientStops)
                    {
                        _doc.WriteStartElement("stop");
                        _doc.WriteAttributeString("offset", ToPercent(gradientStop.Offset));
                        // A fully transparent stop is written as white with opacity 0 instead of
                        // going through the color conversion.
                        if (gradientStop.Color.A == 0)
                        {
                            _doc.WriteAttributeString("stop-color", "#FFFFFF");
                            _doc.WriteAttributeString("stop-opacity", "0");
                        }
                        else
                        {
                            _doc.WriteAttributeString("stop-color", ToCssColorOrNone(gradientStop.Color));
                        }
                        _doc.WriteEndElement();
                    }
                }
                _doc.WriteEndElement();
            }
            else
            {
                // The tile is the size of the shape bounds, in user space.
                _doc.WriteStartElement("pattern");
                _doc.WriteAttributeString("id", id);
                _doc.WriteAttributeString("patternUnits", "userSpaceOnUse");
                _doc.WriteAttributeString("width", FormatNumber(b.Width));
                _doc.WriteAttributeString("height", FormatNumber(b.Height));

                // The rasterised brush is placed inside the pattern at the bounds' position, and
                // the bitmap is disposed once written.
                using (var bitmap = GetGradientBrushImage(a, new SizeF(b.Width, b.Height)))
                {
                    ClipPath(bitmap, b);
                }
                _doc.WriteEndElement();
            }

            _doc.WriteEndElement();
            return id;
        }
        #endregion

        #region static helper
        /// <summary>
        /// Convert point length to pixel.
        /// </summary>
        /// <param name="points">Point length which measures text or objects on the display page.</param>
        /// <returns>The length converted to pixel.</returns>
        public static double ToPixels(double points)
        {
            // One point is 4/3 pixel, so 12 points give 16 pixels; ToPoints is the inverse.
            return 1920 * points / 1440;
        }

        /// <summary>
        /// Convert pixel to point.
        /// </summary>
        /// <param name="pixels">A feasible way to measure text and objects on the display page.</param>
        /// <returns>The length converted to point.</returns>
        public static double ToPoints(double pixels)
        {
            return pixels * 1440 / 1920;
        }

        /// <summary>
        /// Converts Image object to base64 encoded string.
        /// </summary>
        /// <param name="image">Image object.</param>
        /// <returns>Base64 encoded string for Image.</returns>
        [CLSCompliant(false)]
        public static string ToBase64(Image image)
        {
            // A null image gives an empty string.
            if (image == null)
            {
                return string.Empty;
            }
            using (var ms = image.ToStream())
            {
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// Converts image object to valid image object.
        /// </summary>
        /// <param name="image">The image object to convert.</param>
        /// <returns>A valid image object.</returns>
        [CLSCompliant(false)]
        public static Image ToImage(Image image)
        {
            // An image without in-memory bytes is rasterised and re-encoded as PNG; otherwise the
            // same object is returned.
            var data = image.InMemoryData;
            if (data == null || data.Length == 0)
            {
                image = ToImage(ToBitmap(image));
            }
            return image;
        }

        /// <summary>
        /// Converts GrapeCity.Documents.Drawing.IImage object to GrapeCity.Documents.Drawing.Image object.
        /// </summary>
        /// <param name="img">The GrapeCity.Documents.Drawing.IImage object to convert.</param>
        /// <returns>A cloned GrapeCity.Documents.Drawing.Image object.</returns>
        [CLSCompliant(false)]
        public static Image ToImage(IImage img)
        {
            Image image = null;
            // The bitmap is disposed only when ToGcBitmap produced a copy, so a bitmap owned by
            // img is left alone.
            var bitmap = img.ToGcBitmap(out var cloned);
            if (bitmap != null)
            {
                image = ToImage(bitmap);
                if (cloned)
                {
                    bitmap.Dispose();
                }
            }
            return image;
        }

        // convert image bytes to image object
        /// <summary>
        /// Converts byte[] to GrapeCity.Documents.Drawing.Image.
        /// </summary>
        /// <param name="data">The byte[] to convert.</param>
        /// <returns>A GrapeCity.Documents.Drawing.Image object.</returns>
        [CLSCompliant(false)]
        public static Image ToImage(byte[] data)
        {
            return Image.FromBytes(data);
        }

        /// <summary>
        /// Converts GcBitmap to GrapeCity.Documents.Drawing.Image.
        /// </summary>
        /// <param name="bitmap">The GcBitmap object to convert.</param>
        /// <returns>A GrapeCity.Documents.Drawing.Image object.</returns>
        [CLSCompliant(false)]
        public static Image ToImage(GcBitmap bitmap)
        {
            // Encodes as PNG; the bitmap itself is not disposed and stays with the caller.
            using (var ms = new MemoryStream())
            {
                bitmap.SaveAsPng(ms);
                return Image.FromBytes(ms.ToArray());
            }
        }

        /// <summary>
        /// Converts any stream to GrapeCity.Documents.Drawing.Image.
        /// </summary>
        /// <param name="stream">The stream to convert.</param>
        /// <returns>A GrapeCity.Documents.Drawing.Image object.</returns>
        [CLSCompliant(false)]
        public static Image ToImage(Stream stream)
        {
            return ToImage(new GcBitmap(stream));
        }

        /// <summary>
        /// Converts image object to an valid image object.
        /// </summary>
        /// <param name="source">It can be one of the following types: GrapeCity.Documents.Drawing.Image, byte[], GcBitmap, Stream and string.</param>
        /// <returns>A valid image object.</returns>
        [CLSCompliant(false)]
        [Obsolete]
        public static Image ToImage(object source)
        {
            // Same dispatch as DrawImage(object) plus IImage. The first matching type wins, and
            // unrecognised types or an empty array return null.
            Image image = null;
            if (source is Image)
            {
                image = (Image)source;
                var data = image.InMemoryData;
                if (data == null || data.Length == 0)
                {
                    image = ToImage(ToBitmap(image));
                }
            }
            else if (source is byte[])
            {
                var data = (byte[])source;
                if (data.Length > 0)
                {
                    image = Image.FromBytes(data);
                }
            }
            else if (source is GcBitmap)
            {
                var bitmap = (GcBitmap)source;
                image = ToImage(bitmap);
            }
            else if (source is IImage)
            {
                var img = (IImage)source;
                image = ToImage(img);
            }
            else if (source is Stream)
            {
                var stream = (Stream)source;
                image = ToImage(stream);
            }
            else if (source is string)
            {
                var str = (string)source;
                image = ToImage(str);
            }
            return image;
        }

        /// <summary>
        /// Converts the specified image to grayscale image.
        /// </summary>
        /// <param name="image">The image object to convert.</param>
        /// <returns>A cloned grayscale image of the parameter image.</returns>
        [CLSCompliant(false)]
        public static Image ToGrayscaleImage(Image image)
        {
            // Decodes to a bitmap, converts it using perceived brightness and re-encodes the
            // result as PNG.
            return ToImage(image.ToGcBitmap().ToGrayscaleBitmap( ColorChannel.PerceivedBrightness, false).ToGcBitmap());
        }

        /// <summary>
        /// Converts the specified image to black-white image.
        /// </summary>
        /// <param name="image">The image object to convert.</param>
        /// <returns>A cloned black-white image of the parameter image.</returns>
        [CLSCompliant(false)]
        public static Image ToBlackWhiteImage(Image image)
        {
            // Same route as ToGrayscaleImage, but reduced to two levels.
            return ToImage(image.ToGcBitmap().ToBilevelBitmap(ColorChannel.PerceivedBrightness, false, false).ToGcBitmap());
        }

        /// <summary>
        /// Converts a string presenting the image file path or base64 representation to an image object.
        /// </summary>
        /// <param name="source"></param>
        /// <returns></returns>
        [CLSCompliant(false)]
        public static Image ToImage(string source)
        {
            // An existing file path is loaded first. Otherwise a string longer than 3 characters
            // whose length is a multiple of 4 is tried as base64, and a decode failure is
            // swallowed so the method returns null.
            if (source != null && File.Exists(source))
            {
                var bitmap = new GcBitmap(source);
                return ToImage(bitmap);
            }
            if (source != null && source.Length > 3 && source.Length % 4 == 0)
            {
                try
                {
                    var data = Convert.FromBase64String(source);
                    return ToImage(data);
                }
                catch (Exception)
                {

                }
            }

            return null;
        }

        internal static GcBitmap ToBitmap(Image a)
        {
            return a.ToGcBitmap();
        }

        /// <summary>
        /// Determine the specified character as vertical text of CJK.
        /// “Unicode 6.0 supports 109,384 encoded characters for the CJK languages, the most of all individual languages supported by Unicode.”
        /// http://www.unicode.org/charts/
        /// </summary>
        /// <param name="ch">The character to determine.</param>
        /// <returns>True if the specified character is verticla text of CJK, otherwise false.</returns>
        public static bool IsVerticalCJK(char ch)
        {
            // 2E80..2EFF;CJK Radicals Supplement
            // 2F00..2FDF;Kangxi Radicals
            // 2FF0..2FFF;Ideographic Description Characters
            // 3000..303F;CJK Symbols and Punctuation
            if (ch >= 0x2e80 && ch <= 0x9fff)
            {
                return true;
            }
            // F900..FAFF;CJK Compatibility Ideographs
            if (ch >= 0xf900 && ch <= 0xfaff)
            {
                return true;
            }
            // FF10..FF19;Fullwidth Digit Zero to Fullwidth Digit Nine
            if (ch >= 0xff10 && ch <= 0xff19)
            {
                return true;
            }
            // FF21..FF3A;Fullwidth Latin Capital Letter A to Fullwidth Latin Capital Letter Z
            if (ch >= 0xff21 && ch <= 0xff3a)
            {
                return true;
            }
            // FF41..FF5A;Fullwidth Latin Small Letter A to Fullwidth Latin Small Letter Z
            if (ch >= 0xff41 && ch <= 0xff5a)
            {
                return true;
            }
            // FF66..FF9D;Halfwidth Katakana Letter Wo to Halfwidth Katakana Letter N
            if (ch >= 0xff66 && ch <= 0xff9d)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Determine the specified text as vertical text of CJK.
        /// </summary>
        /// <param name="text">The text to determine.</param>
        /// <returns>True if the specified text is verticla text of CJK, otherwise false.</returns>
        public static bool IsVerticalCJK(string text)
        {
            // True when more than half the characters pass the char test: 3 of 5 is enough, 2 of 4
            // is not. Null or empty text is false.
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }

            int count = 0;
            for (int i = 0; i < text.Length; i++)
            {
                if (IsVerticalCJK(text[i]))
                {
                    count++;
                }
            }
            return count > text.Length / 2;
        }
        #endregion
    }

}
