#if !ENABLE_DOCUMENTS
using System;
using System.Linq;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using GrapeCity.Documents.Drawing;
namespace C1.Document.Util
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class C1ExportTextLayout : C1TextLayout
    {
        private GrapeCity.Documents.Text.TextLayout _gcLayout;

        public C1ExportTextLayout(double resolution)
        {
            _gcLayout = new GrapeCity.Documents.Text.TextLayout((float)resolution);
        }
        protected override C1TextLayoutRange CreateTextRange(string text, IC1TextFormat format)
        {
            return new ExportTextRange(text == null ? string.Empty : text, format);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            Highlight = null;
        }

        public override void Clear()
        {
            base.Clear();
            _gcLayout.Clear();
        }

        private void DoMeasureLayout(double scaleFactor = 1.0)
        {
            _gcLayout.Clear();

            for (int i = 0; i < TextRanges.Count; i++)
            {
                var format = TextRanges[i].Format;
                _gcLayout.Append(TextRanges[i].Text, new GrapeCity.Documents.Text.TextFormat
                {
                    FontName = format.FontName,
                    FontSize = format.FontSize * (float)scaleFactor,
                    FontBold = (format.FontWeight & C1FontWeight.Bold) == C1FontWeight.Bold,
                    FontItalic = (format.FontStyle & C1FontStyle.Italic) == C1FontStyle.Italic,
                    ForeColor = format.ForeColor,
                    BackColor = format.BackColor,
                    Underline = (format.TextDecoration & C1TextDecoration.Underline) == C1TextDecoration.Underline,
                    Strikethrough = (format.TextDecoration & C1TextDecoration.Strikeout) == C1TextDecoration.Strikeout,
                }).Format.ResolveFontName(null, false, null);
            }

            _gcLayout.LineSpacingScaleFactor = (float)LineSpacing;
            _gcLayout.MaxHeight = (float?)MaxHeight;
            _gcLayout.MaxWidth = (float?)MaxWidth;
            _gcLayout.RightToLeft = RightToLeft;
            _gcLayout.WrapMode = WordWrap ? GrapeCity.Documents.Text.WrapMode.WordWrap : GrapeCity.Documents.Text.WrapMode.NoWrap;
            _gcLayout.FirstLineIsStartOfParagraph = NewParagraph;
            _gcLayout.ParagraphAlignment = LinesAlign == AlignVertEnum.Center ? GrapeCity.Documents.Text.ParagraphAlignment.Center : LinesAlign == AlignVertEnum.Top ? GrapeCity.Documents.Text.ParagraphAlignment.Near :
                LinesAlign == AlignVertEnum.Bottom ? GrapeCity.Documents.Text.ParagraphAlignment.Far : GrapeCity.Documents.Text.ParagraphAlignment.Distributed;
            _gcLayout.TextAlignment = TextAlign == AlignHorzEnum.Near ? GrapeCity.Documents.Text.TextAlignment.Leading : TextAlign == AlignHorzEnum.Center ? GrapeCity.Documents.Text.TextAlignment.Center :
                TextAlign == AlignHorzEnum.Far ? GrapeCity.Documents.Text.TextAlignment.Trailing :
                 GrapeCity.Documents.Text.TextAlignment.Justified;

            // Fit options ...
            if (TextFitMode == TextFitMode.AutoCharSpacing)
            {
                _gcLayout.TextAlignment = GrapeCity.Documents.Text.TextAlignment.Distributed;
                _gcLayout.JustifiedTextExtension = 1000;
                _gcLayout.JustifiedSpaceExtension = 0;
            }
            else if (TextFitMode == TextFitMode.AutoEllipsis)
                _gcLayout.Truncate(GrapeCity.Documents.Text.TrimmingGranularity.Character);

            _gcLayout.MinimalLineSpacing = 0; // don't want extra gap after last line
            _gcLayout.PerformLayout();
            Width = _gcLayout.ContentWidthIncludingTrailingWhitespace;
            Height = _gcLayout.ContentHeightIncludingTrailingWhitespace;

            // Font size fitting:
            if (scaleFactor == 1.0 && MaxWidth != null && MaxHeight != null)
            {
                if (TextFitMode == TextFitMode.AutoFontSize ||
                    TextFitMode == TextFitMode.AutoFontShrinkOnly ||
                    TextFitMode == TextFitMode.AutoFontGrowOnly)
                {
                    var scaleFactorW = MaxWidth / Width;
                    var scaleFactorH = MaxHeight / Height;
                    scaleFactor = Math.Min(scaleFactorW.Value, scaleFactorH.Value);
                    if (scaleFactor > 1.0 && TextFitMode == TextFitMode.AutoFontShrinkOnly)
                        return;
                    if (scaleFactor < 1.0 && TextFitMode == TextFitMode.AutoFontGrowOnly)
                        return;
                    if (Math.Abs(scaleFactor - 1.0) < 0.0001)
                        return;
                    if (scaleFactor != 1.0)
                        DoMeasureLayout(scaleFactor);
                }
            }
        }

        public override void MeasureAutoSize() { DoMeasureLayout(); }

        public override void MeasureLayout() { DoMeasureLayout(); }

        protected virtual void DrawSvg(C1Graphics graphics, string svg, RectangleF rect)
        {
            (graphics as C1HtmlGraphics)?.Writer.WriteRaw(svg);
            (graphics as C1PdfGraphics)?.BeginTransform();
            (graphics as C1PdfGraphics)?.RenderContent(svg, rect);
            (graphics as C1PdfGraphics)?.EndTransform();
        }

        public override void Draw(C1Graphics graphics, double x, double y)
        {
            var native = graphics.NativeGraphics;
            GrapeCity.Documents.Svg.GcSvgGraphics svgGraphics = null;
            if (native == null)
                native = svgGraphics = new GrapeCity.Documents.Svg.GcSvgGraphics(0, 0)
                {
                    DrawTextAsPath = !(graphics is C1HtmlGraphics) && !(graphics is C1PdfGraphics),
                };
            if (native != null)
            {
                _gcLayout.Resolution = native.Resolution;
                DoMeasureLayout();
                var transform = native.Transform;
                if (svgGraphics != null)
                {
                    var origin = new PointF((float)x, (float)y);
                    var graphTransform = graphics.GraphicsTransform;
                    if (graphTransform != System.Numerics.Matrix3x2.Identity)
                    {
                        svgGraphics.Transform = graphTransform;
                        origin = graphTransform.Transform((float)x, (float)y);
                    }

                    var margin = Math.Max(Width, Height);
                    // set dsSvgGraphics to proper size, so that SVG image will allow to grow.
                    svgGraphics.Width = (float)(_gcLayout.ContentX + origin.X + margin);
                    svgGraphics.Height = (float)(_gcLayout.ContentY + origin.Y + margin);
                }
                var rotCenter = new System.Numerics.Vector2((float)(_gcLayout.ContentX + x + (Width / 2)), (float)(_gcLayout.ContentY + y + (Height / 2)));
                var textAngle = WritingMode == WritingModeEnum.LeftToRightTopToBottom ? TextAngle : TextAngle - 90f;
                native.Transform *= System.Numerics.Matrix3x2.CreateRotation((float)(-textAngle * Math.PI / 180), rotCenter);
                native.DrawTextLayout(_gcLayout, graphics is C1PdfGraphics ? PointF.Empty : new PointF((float)x, (float)y));
                native.Transform = transform;
                if (svgGraphics != null)
                {
                    var sb = new StringBuilder();
                    using (var svgDoc = svgGraphics.ToSvgDocument())
                    {
                        svgDoc.Save(sb, new System.Xml.XmlWriterSettings() { OmitXmlDeclaration = true });
                    }

                    var svg = sb.ToString();
                    DrawSvg(graphics, svg, new RectangleF((float)x, (float)y, (float)Width, (float)Height));
                }

                var hilight = Highlight;
                if (hilight != null && hilight.Count >= 0)
                {
                    foreach (var attr in hilight)
                    {
                        var range = (C1TextBlockRange)attr.Range;
                        using (var path = graphics.CreatePath())
                        {
                            using (var sink = path.Open())
                            {
                                foreach (C1TextRange r in range)
                                {
                                    foreach (var rect in _gcLayout.GetTextRects(r.StartPosition, r.Length, true, true))
                                    {
                                        sink.BeginFigure(new C1.Interop.Point(rect.Left + x, rect.Top + y), FigureBegin.Filled);
                                        sink.AddLine(new C1.Interop.Point(rect.Right + x, rect.Top + y));
                                        sink.AddLine(new C1.Interop.Point(rect.Right + x, rect.Bottom + y));
                                        sink.AddLine(new C1.Interop.Point(rect.Left + x, rect.Bottom + y));
                                        sink.EndFigure(FigureEnd.Closed);
                                    }
                                }
                                sink.Close();
                                graphics.FillPath(GetTranslucentColor(attr.Attrs.BackColor), path);
                            }
                        }
                    }
                }
            }
            else
            {
                var htmlGr = graphics as C1HtmlGraphics;
                if (htmlGr != null)
                {
                    foreach (var r in TextRanges)
                    {
                        var format = r.Format;
                        htmlGr.DrawText(new C1.Interop.Point((float)x, (float)(_gcLayout.ContentY + y + (Height / 2))),
                                        r.Text, format.FontName, format.FontSize / 0.75f, format.FontWeight,
                                        format.FontStretch, format.FontStyle == C1FontStyle.Italic, format.TextDecoration, format.ForeColor, null, null,
                                        false, 0, 0);
                    }
                }
            }
        }

        public override HitTestInfo HitTest(double x, double y)
        {
            var pt = new PointF((float)x, (float)y);
            var result = new HitTestInfo();
            foreach (var tr in _gcLayout.GetTextRects(0, _gcLayout.CodePointCount - 1, true, true))
            {
                var rect = tr.ToRectangleF();
                if (rect.Contains(pt))
                {
                    result.IsInside = true;
                    result.IsTrailingHit = false;
                    result.TextPosition = tr.CodePointIndex;
                    result.CaretCoordsBefore = new C1CaretCoords(new C1.Interop.Point(tr.X, tr.Y), new C1.Interop.Point(tr.Right, tr.Bottom));
                    return result;
                }
            }
            return new HitTestInfo { TextPosition = 0, IsInside = false, IsTrailingHit = false, Length = 0, CaretCoordsBefore = C1CaretCoords.Zero, CaretCoordsAfter = C1CaretCoords.Zero };
        }

        public override C1CaretCoords GetCaretCoords(int textIndex, bool isTrailing)
        {
            var rects = _gcLayout.GetTextRects(textIndex, 1, true, true);
            if (rects == null || rects.Count == 0)
                return new C1CaretCoords(Utils.ZeroPoint, Utils.ZeroPoint);

            var rect = rects[0];
            return new C1CaretCoords(new C1.Interop.Point(rect.X, rect.Y), new C1.Interop.Point(rect.Right, rect.Bottom));
        }

        public override bool GetSplitPosition(double pos, int minOrphanLines, out SplitPositionInfo spi)
        {
            throw new NotImplementedException();
        }

        public override void BuildSelection(IC1TextSelectionBuilder ctx)
        {
            throw new NotImplementedException();
        }

        public override string GetText()
        {
            return string.Concat(TextRanges.Select(r => r.Text));
        }

        public char GetChar(int charIndex)
        {
            throw new NotImplementedException();
        }

        private Color GetTranslucentColor(Color color)
        {
            // Fully opaque text colors look ugly for hilighting - 50% is fine:
            if (C1.Interop.C1Colors.IsOpaque(color))
                return C1.Interop.C1Colors.FromArgb(128, color.R, color.G, color.B);
            return color;
        }

        internal class ExportTextRange : C1TextLayoutRange
        {
            public ExportTextRange(string text, IC1TextFormat format) : base(text, format) { }
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class C1TextMeasurementContext : IC1TextMeasurementContext, IDisposable
    {
        private C1TextLayout _layout;

        public C1TextMeasurementContext()
        {
            _layout = new C1ExportTextLayout(DpiX);
        }

        public C1TextLayout TextLayout { get { return _layout; } }

        public double DpiX
        {
            get { return 96.0; }
        }
        public double DpiY
        {
            get { return 96.0; }
        }

        public C1TextLayout CreateTextLayout()
        {
            return new C1ExportTextLayout(DpiX);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing && _layout != null)
            {
                _layout.Dispose();
                _layout = null;
            }
        }
    }
}
#endif
