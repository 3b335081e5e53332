/*
 * Lays out and draws text directly into a C1PdfDocument through an XLTextLayout built from the C1
 * text ranges. UpdateLayout maps alignment, writing mode, angle and per-range fonts to XL types,
 * measures against the document, sets Width and Height, and may run one auto font fitting pass.
 * The built layout is cached until Clear, so MeasureAutoSize, MeasureLayout and Draw reuse it.
 * Ranges are created as ExportTextRange.
 */
using System;
using GrapeCity.Documents.Drawing;
using C1.Interop;
using C1.Pdf;
using C1.Document.Util;

#region TextLayout
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
internal class PdfTextLayout : C1TextLayout
{
    /// <summary>
    /// Set once a layout has been built; while true, calls with ratio 1 reuse it, and Clear resets
    /// it.
    /// </summary>
    private bool fontMetricsCalculated = false;
    private C1.Pdf.C1PdfDocument document;
    GrapeCity.Documents.Text.TextLayout m_text;
    C1.Util.XLTextLayout m_textLayout;

    // ctor.
    internal PdfTextLayout(C1.Pdf.C1PdfDocument document)
    {
        this.document = document;
        m_text = new GrapeCity.Documents.Text.TextLayout(96);
        m_textLayout = new C1.Util.XLTextLayout();
    }

    //---------------------------------------------------------------------------------
    // interface

    private void UpdateLayout(double ratio = 1)
    {
        base.m_a();
        // Setting state after the first build does not rebuild the layout until Clear is called; a
        // refit call with another ratio always rebuilds.
        if (fontMetricsCalculated && ratio == 1)
            return;
        fontMetricsCalculated = true;
        // Left and any unlisted value stay Left; both Justify and JustifyChars map to Justify.
        // Vertically, Top and unlisted values stay Top.
        var ha = C1.Util.TextAlignType.Left;
        switch (this.TextAlign)
        {
            case C1.Document.AlignHorzEnum.Center:
                ha = C1.Util.TextAlignType.Center;
                break;
            case C1.Document.AlignHorzEnum.Far:
                ha = C1.Util.TextAlignType.Right;
                break;
            case C1.Document.AlignHorzEnum.Justify:
            case C1.Document.AlignHorzEnum.JustifyChars:
                ha = C1.Util.TextAlignType.Justify;
                break;
        }
        var va = C1.Util.TextAlignType.Top;
        switch (this.LinesAlign)
        {
            case C1.Document.AlignVertEnum.Center:
                va = C1.Util.TextAlignType.Center;
                break;
            case C1.Document.AlignVertEnum.Bottom:
                va = C1.Util.TextAlignType.Bottom;
                break;
            case C1.Document.AlignVertEnum.Justify:
                va = C1.Util.TextAlignType.Justify;
                break;
        }
        // The angle is negated when passed to the layout. VerticalRightToLeft turns on both
        // vertical lines and right-to-left.
        float angle = this.TextAngle;
        bool verticalLines = false;
        bool rtl = false;
        if (this.WritingMode == C1.Document.WritingMode.VerticalLeftToRight)
            verticalLines = true;
        else if (this.WritingMode == C1.Document.WritingMode.VerticalRightToLeft)
            rtl = verticalLines = true;

        // layout holds all text fragments
        m_textLayout = new C1.Util.XLTextLayout
        {
            HorizAlign = ha,
            VertAlign = va,
            WordWrap = this.WordWrap,
            Angle = -angle,
            Height = (MaxHeight.HasValue
                        ? (float)MaxHeight.Value
                        : float.MaxValue),
            Width = (MaxWidth.HasValue
                        ? (float)MaxWidth.Value
                        : float.MaxValue),
            LineSpacingScaling = (float)this.LineSpacing
        };

        // Every range becomes one XL range carrying its own font, so formats may change within a
        // line.
        for (int i = 0; i < TextRanges.Count; i++)
        {
            var range = TextRanges[i];
            // Bold means a weight above 500, so 600 counts as bold and 500 does not.
            var format = range.Format;
            // create font
            bool bold = (int)format.FontWeight > 500;
            bool italic = (format.FontStyle & C1.Document.C1FontStyle.Italic) == C1.Document.C1FontStyle.Italic;
            bool strike = (format.TextDecoration & C1.Document.C1TextDecoration.Strikeout) == C1.Document.C1TextDecoration.Strikeout;
            // Once one range asks for right-to-left, rtl stays on for it and every later range;
            // earlier ranges keep their setting.
            if (!rtl)
            {
                if (format.RightToLeft.HasValue)
                {
                    if (format.RightToLeft.Value)
                        rtl = true;
                }
            }

            // The VerticalLines property does not depend on the range, so when true it turns
            // vertical lines on from the first range.
            if (!verticalLines && this.VerticalLines != null && (this.VerticalLines.HasValue && this.VerticalLines.Value))
                verticalLines = true;

            C1.Excel.XLUnderlineStyle underline =
                (format.TextDecoration & C1.Document.C1TextDecoration.Underline) == C1.Document.C1TextDecoration.Underline
                    ? C1.Excel.XLUnderlineStyle.Single
                    : C1.Excel.XLUnderlineStyle.None;
            C1.Excel.XLFontScript script = C1.Excel.XLFontScript.None;
            // Point size becomes pixels at 96 DPI and is then scaled by the fit ratio. Example:
            // 12pt gives 96 * 12 / 72 = 16, and at ratio 0.8 gives 12.8.
            float sz = 96 * format.FontSize / 72 * (float)ratio;
            // For vertical lines the font name gets an "@" prefix.
            var xlFont = new C1.Excel.XLFont(
                verticalLines ? "@" + format.FontName : format.FontName,
                sz, bold, italic, strike, script, underline, format.ForeColor)
            {
                RightToLeft = rtl,
                Background = format.BackColor
            };
            m_textLayout.Ranges.Add(new C1.Util.XLTextRange
            {
                Font = xlFont,
                Text = range.Text
            });
        }
        // Measured against the document, so the result depends on that document's font handling.
        var size = m_textLayout.Measure(document);
        this.Width = size.Width;
        this.Height = size.Height;

        // super shrink
        if (ratio == 1
            && this.MaxWidth.HasValue
            && this.MaxHeight.HasValue
            && (this.TextFitMode == C1.Document.TextFitMode.AutoFontSize
                || this.TextFitMode == C1.Document.TextFitMode.AutoFontShrinkOnly
                || this.TextFitMode == C1.Document.TextFitMode.AutoFontGrowOnly))
        {
            // Width and height ratios are compared and the smaller wins, so the refit text fits
            // both ways.
            double r1 = this.MaxWidth.Value / Width;
            double r2 = this.MaxHeight.Value / Height;
            ratio = Math.Min(r1, r2);

            //NOTE: When ratio < 1, it means after first textlayout,
            //      text extent is lager than the parent. OR,
            //      ratio > 1, it means after first textlayout, text
            //      extent is smaller than the parent.
            ratio -= 0.0001;
            // ShrinkOnly never enlarges and GrowOnly never reduces; the first layout is kept then.
            if ((ratio > 1) && (this.TextFitMode == C1.Document.TextFitMode.AutoFontShrinkOnly))
                return;
            if ((ratio < 1) && (this.TextFitMode == C1.Document.TextFitMode.AutoFontGrowOnly))
                return;

            // when ratio is bigger than 0.9999, we think it as equal to 1.
            if (Math.Abs(ratio - 1) < 0.0001)
            {
                return;
            }
            // The refit is always slightly smaller than the exact ratio because 0.0001 was taken
            // off. Example: 0.8 becomes 0.7999.
            if (ratio != 1)
                UpdateLayout(ratio);
        }
    }

    public override void Clear()
    {
        base.Clear();
        // Forces the next layout call to rebuild from the current ranges and settings.
        this.fontMetricsCalculated = false;
    }

    public override void Draw(C1.Document.Util.C1Graphics g, double x, double y)
    {
        // Uses the cached layout if one exists, so settings changed since then are not applied.
        UpdateLayout(1);

        System.Drawing.PointF pt = new System.Drawing.PointF((float)x, (float)y);
        (g as C1.Document.Util.C1PdfGraphics)?.BeginTransform();
        // Text goes straight to the document, not through g; only a C1PdfGraphics target has the
        // drawing wrapped in its BeginTransform/EndTransform.
        m_textLayout.Draw(document, pt);
        (g as C1.Document.Util.C1PdfGraphics)?.EndTransform();
    }

    public override void MeasureAutoSize()
    {
        UpdateLayout(1);
    }

    public override void MeasureLayout()
    {
        UpdateLayout(1);
    }

    protected override C1TextLayoutRange CreateTextRange(string text, C1.Document.Util.IC1TextFormat format)
    {
        // Null text becomes an empty string, matching the export layout's ranges.
        return new C1.Document.Util.C1ExportTextLayout.ExportTextRange(text == null ? String.Empty : text, format);
    }
}
#endregion TextLayout
