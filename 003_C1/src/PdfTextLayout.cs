/*
 * Lays out styled text runs and draws them into a PDF document by turning each run's format into
 * an Excel font and handing the runs to an XLTextLayout, which measures and renders against the
 * PDF document. DoMeasureLayout caches its result, and only Clear resets that cache. Draw,
 * MeasureLayout and MeasureAutoSize all go through DoMeasureLayout first. When a font-fitting mode
 * is set and both maximum sizes are given, the first measurement computes a scale factor and lays
 * the runs out once more with scaled fonts.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using C1.Document;
using C1.Document.Util;

[EditorBrowsable(EditorBrowsableState.Never)]
internal class PdfTextLayout : C1TextLayout
{
    /// <summary>
    /// Set once a natural-size layout has been built and cleared only by Clear, so property changes
    /// made without calling Clear are not picked up by the next measurement.
    /// </summary>
    bool _layoutValid;

    private C1.Pdf.C1PdfDocument _pdfDocument;
    private GrapeCity.Documents.Text.TextLayout _gcLayout;
    private C1.Util.XLTextLayout _xlLayout;

    internal PdfTextLayout(C1.Pdf.C1PdfDocument pdfDocument)
    {
        _pdfDocument = pdfDocument;
        _gcLayout = new GrapeCity.Documents.Text.TextLayout(96f);
        _xlLayout = new C1.Util.XLTextLayout();
    }

    private void DoMeasureLayout(double scaleFactor = 1.0)
    {
        // Scaled passes always rebuild, because they come from the fitting step below and must
        // replace the natural-size layout just measured.
        if (_layoutValid && scaleFactor == 1.0)
            return;
        _layoutValid = true;
        var align = C1.Util.TextAlignType.Default;
        switch (TextAlign)
        {
            case AlignHorzEnum.Center:
                align = C1.Util.TextAlignType.Center;
                break;
            case AlignHorzEnum.Far:
                align = C1.Util.TextAlignType.Far;
                break;
            case AlignHorzEnum.Justify:
            case AlignHorzEnum.JustifyChars:
                align = C1.Util.TextAlignType.Justify;
                break;
        }
        var linesAlign = C1.Util.TextAlignType.Default;
        switch (LinesAlign)
        {
            case AlignVertEnum.Center:
                linesAlign = C1.Util.TextAlignType.Center;
                break;
            case AlignVertEnum.Bottom:
                linesAlign = C1.Util.TextAlignType.Far;
                break;
            case AlignVertEnum.Justify:
                linesAlign = C1.Util.TextAlignType.Justify;
                break;
        }

        // Vertical writing mode is drawn as text turned a further 90 degrees, and the angle is
        // negated for XLTextLayout; e.g. TextAngle 30 in vertical mode gives angle -60 and Angle
        // 60.
        var angle = WritingMode == WritingModeEnum.LeftToRightTopToBottom ? TextAngle : TextAngle - 90f;
        // A new layout replaces the old one on each rebuild, so runs are never appended twice; a
        // missing limit becomes float.MaxValue, meaning unbounded.
        _xlLayout = new C1.Util.XLTextLayout
        {
            HorizAlign = align,
            VertAlign = linesAlign,
            WordWrap = WordWrap,
            Angle = -angle,
            Height = MaxHeight == null ? float.MaxValue : (float)MaxHeight.Value,
            Width = MaxWidth == null ? float.MaxValue : (float)MaxWidth.Value
        };

        for (int i = 0; i < TextRanges.Count; i++)
        {
            var txtRange = TextRanges[i];
            var format = txtRange.Format;
            var mode = C1.Util.FontStyle.Regular;
            if ((format.FontWeight & C1FontWeight.Bold) == C1FontWeight.Bold)
                mode |= C1.Util.FontStyle.Bold;
            if ((format.FontStyle & C1FontStyle.Italic) == C1FontStyle.Italic)
                mode |= C1.Util.FontStyle.Italic;
            if ((format.TextDecoration & C1TextDecoration.Strikeout) == C1TextDecoration.Strikeout)
                mode |= C1.Util.FontStyle.StrikeThrough;
            if ((format.TextDecoration & C1TextDecoration.Underline) == C1TextDecoration.Underline)
                mode |= C1.Util.FontStyle.Underline;
            var isBold = format.FontWeight > C1FontWeight.Medium;
            var isItalic = (format.FontStyle & C1FontStyle.Italic) == C1FontStyle.Italic;
            var isUnderline = (format.TextDecoration & C1TextDecoration.Strikeout) == C1TextDecoration.Strikeout;
            var rtl = format.RightToLeft ?? false;
            var vertical = VerticalLines ?? false;
            var underline = (format.TextDecoration & C1TextDecoration.Underline) == C1TextDecoration.Underline;
            var fontScript = C1.Excel.XLFontScript.None;
            // Points are converted to pixels at 96 DPI: 12 pt at scale 1 gives 16, and at scale
            // 0.5 gives 8.
            var fontSize = 96f * format.FontSize / 72f * (float)scaleFactor;
            var font = new C1.Excel.XLFont(format.FontName, fontSize, isBold, isItalic,
                isUnderline, fontScript, underline ? C1.Excel.XLUnderlineStyle.Single : C1.Excel.XLUnderlineStyle.None,
                format.ForeColor, 0);
            _xlLayout.Ranges.Add(new C1.Util.XLTextRange()
            {
                Font = font,
                Text = txtRange.Text
            });
        }

        // The measured size becomes this layout's Width and Height and is the base for the fitting
        // ratios below.
        var size = _xlLayout.Measure(_pdfDocument);
        Width = size.Width;
        Height = size.Height;

        // Font size fitting:
        if (scaleFactor == 1.0 && MaxWidth != null && MaxHeight != null)
        {
            if (TextFitMode == TextFitMode.AutoFontSize ||
                TextFitMode == TextFitMode.AutoFontShrinkOnly ||
                TextFitMode == TextFitMode.AutoFontGrowOnly)
            {
                // Example: MaxWidth 200 over Width 100 gives 2, and MaxHeight 50 over Height 40
                // gives 1.25. The minimum, 1.25, less 0.0001 is 1.2499, so the fonts grow by about
                // 25% unless the mode is shrink-only, and the result measures just inside the
                // limits.
                var scaleFactorW = MaxWidth / Width;
                var scaleFactorH = MaxHeight / Height;
                scaleFactor = Math.Min(scaleFactorW.Value, scaleFactorH.Value);
                scaleFactor -= 0.0001; // slightly downscale
                if (scaleFactor > 1.0 && TextFitMode == TextFitMode.AutoFontShrinkOnly)
                    return;
                if (scaleFactor < 1.0 && TextFitMode == TextFitMode.AutoFontGrowOnly)
                    return;
                if (Math.Abs(scaleFactor - 1.0) < 0.0001)
                    return;
                // The recursive call passes a scale other than 1, so it bypasses both the cache
                // and this fitting block; fitting happens once and is not iterated.
                if (scaleFactor != 1.0)
                    DoMeasureLayout(scaleFactor);
            }
        }
    }

    public override void Clear()
    {
        base.Clear();
        _layoutValid = false;
    }

    public override void BuildSelection(IC1TextSelectionBuilder ctx)
    {
        throw new NotImplementedException();
    }

    /// <summary>
    /// Measures first, which does nothing when cached, then renders at (x, y); for PDF graphics the
    /// drawing sits inside that graphics' begin/end transform pair.
    /// </summary>
    public override void Draw(C1Graphics graphics, double x, double y)
    {
        DoMeasureLayout();
        PointF point = new PointF((float)x, (float)y);
        (graphics as C1PdfGraphics)?.BeginTransform();
        _xlLayout.Draw(_pdfDocument, point);
        (graphics as C1PdfGraphics)?.EndTransform();
    }

    public override C1CaretCoords GetCaretCoords(int textIndex, bool isTrailing)
    {
        throw new NotImplementedException();
    }

    public override bool GetSplitPosition(double pos, int minOrphanLines, out SplitPositionInfo spi)
    {
        throw new NotImplementedException();
    }

    public override string GetText()
    {
        throw new NotImplementedException();
    }

    public override HitTestInfo HitTest(double x, double y)
    {
        throw new NotImplementedException();
    }

    public override void MeasureAutoSize()
    {
        DoMeasureLayout();
    }

    public override void MeasureLayout()
    {
        DoMeasureLayout();
    }

    /// <summary>
    /// Null text becomes an empty string, so each range always carries a string for measurement.
    /// </summary>
    protected override C1TextLayoutRange CreateTextRange(string text, IC1TextFormat format)
    {
        return new C1ExportTextLayout.ExportTextRange(text == null ? string.Empty : text, format);
    }
}
