/*
 * Measures, draws and hit-tests formatted text by copying the C1 text ranges and layout settings
 * into a GrapeCity TextLayout. UpdateLayout rebuilds that layout from scratch and is run by
 * MeasureAutoSize, MeasureLayout and Draw; for auto font fitting it may run a second pass with a
 * scaled font size. All instances share one static font collection, filled on first construction
 * with resource fonts for built-in fonts that the system lacks. Draw renders on the target's
 * native graphics, or otherwise on an SVG surface whose markup goes to DrawSvg, then fills
 * highlight rectangles. HitTest, GetCaretCoords, GetSplitPosition and GetChar read the last
 * laid-out text, so they assume a layout has been performed.
 */
using GrapeCity.Documents.Text;
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using GrapeCity.Documents.Drawing;
using Point = C1.Interop.Point;
using Rectangle = C1.Interop.Rect;
using BuildInFont = C1.Util.BuildInFont;
using System.Drawing;

namespace C1.Document.Util
{
    // GrapeCity implementation of text layout.
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class C1ExportTextLayout : C1TextLayout
    {
        /// <summary>
        /// Native layout rebuilt on every UpdateLayout; GetSplitPosition also changes its MaxHeight
        /// and contents.
        /// </summary>
        private GrapeCity.Documents.Text.TextLayout m_text;

        /// <summary>
        /// Shared by every instance and built only by the first constructor call, so later
        /// instances reuse the same fonts.
        /// </summary>
        private static FontCollection s_fontCollection;

        internal class ExportTextRange : C1TextLayoutRange
        {
            public ExportTextRange(string text, IC1TextFormat format) : base(text, format)
            {
            }
        }

        /// <summary>
        /// The resolution given here is only the starting value; Draw replaces it with the target
        /// graphics' resolution before laying out.
        /// </summary>
        public C1ExportTextLayout(double resolution)
        {
            m_text = new GrapeCity.Documents.Text.TextLayout((float)resolution);
            if (s_fontCollection == null)
            {
                // MUST specify at least one Font resource.
                s_fontCollection = new FontCollection();
                var sysFontCollection = FontCollection.SystemFonts;
                // For each built-in font, any one of its candidate names found in the system
                // fonts, by family or full name, means no resource font is added for it.
                foreach (BuildInFont ft in Enum.GetValues(typeof(BuildInFont)))
                {
                    bool hasSystemFont = false;
                    if (sysFontCollection != null)
                    {
                        foreach (var name in GetPossibleFontName(ft))
                        {
                            // A failing lookup is ignored and counts as not found for that name,
                            // so the next candidate is still tried.
                            try
                            {
                                if (!string.IsNullOrEmpty(name))
                                {
                                    if (sysFontCollection.FindFamilyName(name) != null ||
                                        sysFontCollection.FindFullName(name) != null)
                                    {
                                        hasSystemFont = true;
                                        break;
                                    }
                                }
                            }
                            catch
                            {

                            }
                        }
                    }

                    // Missing built-in fonts are loaded from resources; when the Helvetica one is
                    // added it becomes the default font.
                    if (!hasSystemFont)
                    {
                        var font = C1.Util.Font.GetResourceFont(ft);
                        s_fontCollection.Add(font);
                        if (ft.ToString().IndexOf("Helvetica", StringComparison.OrdinalIgnoreCase) >= 0)
                        {
                            s_fontCollection.DefaultFont = font;
                        }
                    }
                }

                // Fallback order for the default: the Helvetica resource font, then the system
                // default, then the first font added. If every built-in font was found on the
                // system and the system has no default, it stays null.
                if (s_fontCollection.DefaultFont == null)
                {
                    if (sysFontCollection != null && sysFontCollection.DefaultFont != null)
                    {
                        s_fontCollection.DefaultFont = sysFontCollection.DefaultFont;
                    }
                    else if (s_fontCollection.Count > 0)
                    {
                        s_fontCollection.DefaultFont = s_fontCollection[0];
                    }
                }
            }
            m_text.FontCollection = s_fontCollection;
        }

        protected override C1TextLayoutRange CreateTextRange(string text, IC1TextFormat format)
        {
            // Null text becomes an empty string, so every range holds a string.
            return new ExportTextRange(text == null ? String.Empty : text, format);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            // Highlight is dropped after the base class has disposed, so Draw paints no highlights
            // from a disposed layout.
            Highlight = null;
        }

        public override void Clear()
        {
            // Both the C1 ranges and the native layout are cleared so neither keeps text the other
            // has dropped.
            base.Clear();
            m_text.Clear();
        }

        private void UpdateLayout(double scale = 1d)
        {
            base.m_a();
            
            // Clearing the layout first means each call re-appends every range, so repeated calls
            // never duplicate text.
            m_text.Clear();
            m_text.ObjectRects = null;
            
            for (int i = 0; i < TextRanges.Count; i++)
            {
                var format = TextRanges[i].Format;
                // Each range keeps its own format; only the font size is multiplied by scale, so a
                // refit pass changes nothing else. Bold and italic are tested as flag bits.
                var frag = m_text.Append(
                    TextRanges[i].Text, 
                    new TextFormat()
                    {
                        FontName = format.FontName,
                        FontSize = format.FontSize * (float)scale,
                        FontBold = (format.FontWeight & C1FontWeight.Bold) == C1FontWeight.Bold,
                        FontItalic = (format.FontStyle & C1FontStyle.Italic) == C1FontStyle.Italic,
                        ForeColor = format.ForeColor,
                        BackColor = format.BackColor,
                        Underline = (format.TextDecoration & C1TextDecoration.Underline) == C1TextDecoration.Underline,
                        Strikethrough = (format.TextDecoration & C1TextDecoration.Strikeout) == C1TextDecoration.Strikeout
                    }
                    );
                // Resolves each fragment's font name into a concrete font, using the font
                // collection attached to the layout in the constructor.
                frag.Format.ResolveFontName();
            }
            // Horizontal and VerticalLeftToRight map directly; any other writing mode becomes
            // vertical right-to-left.
            m_text.FlowDirection = 
                    WritingMode == C1.Document.WritingMode.Horizontal ? FlowDirection.Horizontal :
                    WritingMode == C1.Document.WritingMode.VerticalLeftToRight ? FlowDirection.VerticalLeftToRight :
                    FlowDirection.VerticalRightToLeft;
            m_text.LineSpacingScaleFactor = (float)LineSpacing;
            m_text.MaxHeight = MaxHeight.HasValue ?
                        (float)MaxHeight.Value :
                        (float?)null;
            m_text.MaxWidth = MaxWidth.HasValue ?
                        (float)MaxWidth.Value :
                        (float?)null;
            m_text.RightToLeft = RightToLeft;
            m_text.WrapMode = WordWrap ? GrapeCity.Documents.Text.WrapMode.WordWrap : GrapeCity.Documents.Text.WrapMode.NoWrap;
            m_text.FirstLineIsStartOfParagraph = NewParagraph;
            // Center, Top and Bottom map to Center, Near and Far; every other value, such as
            // Justify, becomes Distributed.
            m_text.ParagraphAlignment =
                    LinesAlign == AlignVertEnum.Center ? GrapeCity.Documents.Text.ParagraphAlignment.Center :
                    LinesAlign == AlignVertEnum.Top ? GrapeCity.Documents.Text.ParagraphAlignment.Near :
                    LinesAlign == AlignVertEnum.Bottom ? GrapeCity.Documents.Text.ParagraphAlignment.Far :
                    //Justify
                    GrapeCity.Documents.Text.ParagraphAlignment.Distributed;
            // Left, Center and Far map to Leading, Center and Trailing; any other value becomes
            // Justified.
            m_text.TextAlignment =
                    TextAlign == AlignHorzEnum.Left ? GrapeCity.Documents.Text.TextAlignment.Leading :
                    TextAlign == AlignHorzEnum.Center ? GrapeCity.Documents.Text.TextAlignment.Center :
                    TextAlign == AlignHorzEnum.Far ? GrapeCity.Documents.Text.TextAlignment.Trailing :
                    GrapeCity.Documents.Text.TextAlignment.Justified;

            // Character-spacing fit overrides the alignment set above: lines are distributed, and
            // the large text extension with no space extension pushes the extra width between
            // characters rather than into spaces.
            if (TextFitMode == TextFitMode.AutoCharSpacing)
            {
                m_text.TextAlignment = GrapeCity.Documents.Text.TextAlignment.Distributed;
                // equals Inf
                m_text.JustifiedTextExtension =
                     (float)1000f;
                m_text.JustifiedSpaceExtension =
                    (float)(0f);
            }
            else if (TextFitMode == TextFitMode.AutoEllipsis)
            {
                // Ellipsis fit truncates at character granularity.
                m_text.Truncate(GrapeCity.Documents.Text.TrimmingGranularity.Character);
            }
            m_text.MinimalLineSpacing = 0;
            m_text.PerformLayout(false);
            // Size includes trailing whitespace, so these values also drive the auto-fit ratio and
            // the SVG surface size in Draw.
            Width = m_text.ContentWidthIncludingTrailingWhitespace;
            Height = m_text.ContentHeightIncludingTrailingWhitespace;
            // Auto font fitting runs only on the first pass (scale 1) and only when both MaxWidth
            // and MaxHeight are set; the recursive call passes a scale other than 1, so there is
            // never more than one refit pass.
            if (scale == 1d && MaxWidth != null && MaxHeight != null
                        && (TextFitMode == TextFitMode.AutoFontSize || TextFitMode == TextFitMode.AutoFontShrinkOnly || TextFitMode == TextFitMode.AutoFontGrowOnly))
            {
                // The smaller ratio is chosen so the text fits both ways. Example: MaxWidth 200
                // over Width 250 gives 0.8, MaxHeight 100 over Height 50 gives 2, so scale is 0.8
                // and a 10pt font is laid out again at 8pt.
                scale = Math.Min(MaxWidth.Value / Width, MaxHeight.Value / Height);
                if (scale > 1 && TextFitMode == TextFitMode.AutoFontShrinkOnly)
                    return;
                if (scale < 1 && TextFitMode == TextFitMode.AutoFontGrowOnly)
                    return;
                // when ratio is bigger than 0.9999, we think it as equal to 1.
                if (Math.Abs(scale - 1) < 0.0001)
                {
                    return;
                }
                // After the checks above, a scale reaching this point shrinks for AutoFontSize or
                // ShrinkOnly and grows for AutoFontSize or GrowOnly; a ratio within 0.0001 of 1
                // keeps the first layout.
                if (scale != 1d)
                {
                    UpdateLayout(scale);
                }
            }
        }

        public override void MeasureAutoSize()
        {
            UpdateLayout();
        }

        public override void MeasureLayout()
        {
            UpdateLayout();
        }

        /// <summary>
        /// HTML output embeds the SVG markup as raw text; PDF output draws it at rect inside a
        /// BeginTransform/EndTransform pair; any other graphics type draws nothing.
        /// </summary>
        protected virtual void DrawSvg(C1Graphics graphics, string svg, System.Drawing.RectangleF rect)
        {
            if (graphics is C1HtmlGraphics)
            {
                (graphics as C1HtmlGraphics).Writer.WriteRaw(svg);
            }
            else if (graphics is C1PdfGraphics)
            {
                var pdfGraphics = graphics as C1PdfGraphics;
                pdfGraphics.BeginTransform();
                pdfGraphics.DrawSvgAt(svg, rect);
                pdfGraphics.EndTransform();
            }
        }

        public override void Draw(C1Graphics graphics, double x, double y)
        {
            C1.Interop.Point pt = new C1.Interop.Point(x, y);
            var gcGraphics = graphics.NativeGraphics;
            GrapeCity.Documents.Svg.GcSvgGraphics svgGraphics = null;
            // Without native graphics, text is drawn on an SVG surface; outside HTML and PDF
            // output the glyphs are emitted as paths, so the markup needs no fonts.
            if (gcGraphics == null)
            {
                gcGraphics = svgGraphics = new GrapeCity.Documents.Svg.GcSvgGraphics(0f, 0f)
                {
                    DrawTextAsPath = !(graphics is C1HtmlGraphics) && !(graphics is C1PdfGraphics)
                };
            }

            if (gcGraphics != null)
            {
                // The layout is rebuilt at the target's resolution so measured sizes match the
                // surface being drawn on.
                m_text.Resolution = gcGraphics.Resolution;
                UpdateLayout();
                // The transform is saved here and restored after drawing, so changes made while
                // drawing do not leak to later drawing on the same graphics.
                var oldMatrix = gcGraphics.Transform;
                if (svgGraphics != null)
                {
                    PointF pt2 = new PointF((float)pt.X, (float)pt.Y);
                    // A non-identity matrix from the graphics is applied to the SVG surface, and
                    // the drawing origin is mapped through it to size the surface.
                    var oldMatrix2 = graphics.m_ad();
                    if (oldMatrix2 != System.Numerics.Matrix3x2.Identity)
                    {
                        svgGraphics.Transform = oldMatrix2;
                        pt2 = oldMatrix2.Transform((float)pt.X, (float)pt.Y);
                    }
                    // Both surface dimensions add the larger of Width and Height beyond the
                    // content origin, giving rotated text room on either axis. Example: Width 120,
                    // Height 30, ContentX 0 and origin x 10 give a surface 130 wide.
                    var maxLen = Math.Max(Width, Height);
                    svgGraphics.Width = (float)(m_text.ContentX + pt2.X + maxLen);
                    svgGraphics.Height = (float)(m_text.ContentY + pt2.Y + maxLen);
                }
                if (TextAngle == 0f)
                {
                    // PDF graphics receive the layout at (0, 0), while every other target receives
                    // (x, y).
                    gcGraphics.DrawTextLayout(
                        m_text,
                        graphics is C1PdfGraphics ? System.Drawing.PointF.Empty : new System.Drawing.PointF((float)pt.X, (float)pt.Y));
                }
                else
                {
                    // Slanted drawing needs wrapping, so NoWrap is switched to WordWrap for this
                    // call and restored right after.
                    var saveWrap = m_text.WrapMode;
                    if (m_text.WrapMode == GrapeCity.Documents.Text.WrapMode.NoWrap)
                    {
                        m_text.WrapMode = GrapeCity.Documents.Text.WrapMode.WordWrap;
                    }
                    // Requires MaxWidth and MaxHeight to have values, or reading .Value throws.
                    // The angle is negated and cut to a whole number, e.g. 30.7 becomes -30.
                    gcGraphics.DrawSlantedText(m_text, (int)(-this.TextAngle), false, new System.Drawing.RectangleF((float)pt.X, (float)pt.Y, (float)this.MaxWidth.Value, (float)this.MaxHeight.Value), GrapeCity.Documents.Drawing.SlantedTextAlignment.BelowRotatedInside);
                    m_text.WrapMode = saveWrap;
                }
                gcGraphics.Transform = oldMatrix;
                if (svgGraphics != null)
                {
                    // The SVG surface is serialized without an XML declaration so the markup can
                    // be embedded inline, then handed to DrawSvg at (x, y) with the measured size.
                    var ss = new StringBuilder();
                    using (var doc = svgGraphics.ToSvgDocument())
                    {
                        doc.Save(ss, new System.Xml.XmlWriterSettings()
                        {
                            OmitXmlDeclaration = true,
                        });
                    }
                    var svg = ss.ToString();
                    DrawSvg(graphics, svg, new System.Drawing.RectangleF((float)x, (float)y, (float)Width, (float)Height));
                }
                var highlight = Highlight;
                if (highlight != null && highlight.Count >= 0)
                {
                    foreach (var fh in highlight)
                    {
                        // All rectangles of one highlight go into a single path and are filled
                        // once, after the text, so they lie over it.
                        var range = (C1TextBlockRange)fh.Range;
                        using (var path = graphics.CreatePath())
                        {
                            using (var sink = path.Open())
                            {
                                foreach (C1TextRange textRange in range)
                                {
                                    foreach (var rc in m_text.GetTextRects(textRange.StartPosition, textRange.Length))
                                    {
                                        // Text rectangles are relative to the layout, so each
                                        // corner is shifted by the drawing origin.
                                        sink.BeginFigure(new Point(rc.Left + x, rc.Top + y), FigureBegin.Filled);
                                        sink.AddLine(new Point(rc.Right + x, rc.Top + y));
                                        sink.AddLine(new Point(rc.Right + x, rc.Bottom + y));
                                        sink.AddLine(new Point(rc.Left + x, rc.Bottom + y));
                                        sink.EndFigure(FigureEnd.Closed);
                                    }
                                }
                                sink.Close();
                                graphics.FillPath(ToHighlightColor(fh.Attrs.BackColor), path);
                            }
                        }
                    }
                }
            }
            else if (graphics is C1HtmlGraphics)
            {
                var htmlGraphics = graphics as C1HtmlGraphics;
                foreach (C1TextLayoutRange range in TextRanges)
                {
                    var format = range.Format;
                    htmlGraphics.DrawText(
                        new Point((float)x, (float)(m_text.ContentY + y + Height / 2)),
                        range.Text,
                        format.FontName,
                        format.FontSize / 0.75f,
                        format.FontWeight, format.FontStretch,
                        format.FontStyle == C1FontStyle.Italic,
                        format.TextDecoration,
                        format.ForeColor,
                        null, null, false, 0, 0d);
                }
            }
        }

        public override HitTestInfo HitTest(double x, double y)
        {
            PointF pt = new PointF((float)x, (float)y);
            HitTestInfo i = new HitTestInfo();
            // The first text rectangle containing the point wins; its start position and corners
            // become the hit result.
            foreach (var rect in m_text.GetTextRects(0, m_text.CodePointCount - 1))
            {
                var rc = rect.ToRectangleF();
                if (rc.Contains(pt))
                {
                    i.IsInside = true;
                    i.IsTrailingHit = false;
                    i.TextPosition = rect.CodePointIndex;
                    i.CaretCoordsBefore = new C1CaretCoords(new Point(rect.X, rect.Y), new Point(rect.Right, rect.Bottom));
                    return i;
                }
            }
            
            // A miss reports position 0 with zero caret coordinates.
            return new HitTestInfo()
            {
                TextPosition = 0,
                IsInside = false,
                IsTrailingHit = false,
                Length = 0,
                CaretCoordsBefore = C1CaretCoords.Zero,
                CaretCoordsAfter = C1CaretCoords.Zero
            };
        }

        public override C1CaretCoords GetCaretCoords(int textIndex, bool isTrailing)
        {
            // The caret is the rectangle of the single code point at textIndex, from its top-left
            // to bottom-right corner; no rectangle gives zero coordinates.
            var list = m_text.GetTextRects(textIndex, 1);
            if (list == null || list.Count == 0)
                return new C1CaretCoords(Utils.ZeroPoint, Utils.ZeroPoint);
            var pt = list[0];
            return new C1CaretCoords(
                new Point(pt.X, pt.Y),
                new Point(pt.Right, pt.Bottom));
        }

        public override bool GetSplitPosition(double pos, int minOrphanLines, out SplitPositionInfo spi)
        {
            // The options are taken from the layout before MaxHeight is changed below.
            var opts = new TextSplitOptions(m_text);
            
            // Lays the text out again with pos as its height limit, changing the shared layout;
            // the next UpdateLayout restores MaxHeight from the property.
            m_text.MaxHeight = (float)pos;
            m_text.PerformLayout(false);
            // After Split, m_text keeps the part that fits above pos, and after holds the rest, or
            // is null when nothing is left over.
            var result = m_text.Split(opts, out var after);
            spi = new SplitPositionInfo();
            // Before covers the kept part from its start; After starts at the split code point and
            // is all zeros when nothing was split off.
            spi.Before.FirstCharIndex = 0;
            spi.Before.Length = m_text.CodePointCount;
            spi.Before.Size = m_text.ContentHeightIncludingTrailingWhitespace;
            spi.After.FirstCharIndex = (after == null ? 0 : after.SplitCodePointIndex);
            spi.After.Length = (after == null ? 0 : after.CodePointCount);
            spi.After.Size = (after == null ? 0 : after.ContentHeightIncludingTrailingWhitespace);
            
            // True only when all text fits above pos.
            return result == SplitResult.FitAll;
        }

        public override void BuildSelection(IC1TextSelectionBuilder ctx)
        {
            
        }

        public override string GetText()
        {
            // Ranges are joined without separators, matching the laid-out text.
            return string.Concat(TextRanges.Select(r => r.Text));
        }

        public char GetChar(int charIndex)
        {
            // The code point is converted to UTF-16, and only its first unit is returned, so a
            // character outside the Basic Multilingual Plane yields its high surrogate.
            var str = Char.ConvertFromUtf32(m_text.CodePoints[charIndex]);
            if (str.Length > 0)
                return str[0];
            return ' ';
        }

        private System.Drawing.Color ToHighlightColor(System.Drawing.Color color)
        {
            // Opaque colors are given alpha 128, about half transparency, so text under the
            // highlight stays visible; colors that already have transparency are used as given.
            if (C1.Interop.C1Colors.IsOpaque(color))
            {
                return C1.Interop.C1Colors.FromArgb(128, color.R, color.G, color.B);
            }
            return color;
        }

        /// <summary>
        /// Candidate system names for each built-in font, tried in order by the constructor; any
        /// other value falls back to its enum name.
        /// </summary>
        private static string[] GetPossibleFontName(BuildInFont font)
        {
            switch (font)
            {
                case BuildInFont.Courier:
                    return new string[] { "Courier", "Courier New", @"CourierStd", "CourierStd-Oblique", @"CourierStd-Bold" };
                case BuildInFont.Helvetica:
                    return new string[] { "Helvetica", "Arial", "Helv" };
                case BuildInFont.Times:
                    return new string[] { "Times-Roman", "Times New Roman", "Times", "Times Roman" };
                case BuildInFont.Symbol:
                    return new string[] { "Symbol" };
                case BuildInFont.ZapfDingbats:
                    return new string[] { "ZapfDingbats", "Wingdings", "ZaDb" };
                default:
                    var n = font.ToString();
                    return new string[] { n, n.Replace("-", " ") };
            }
        }
    }
}
