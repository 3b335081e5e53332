/*
 * Paints grid cells that carry a conditional-formatting item style, and exposes column names and
 * per-cell display values to that formatting. PaintCell fills the background on the full cell,
 * then shrinks the rectangle by the style's Margins, Border and Padding before drawing border,
 * histogram, icon and content, so each layer sits inside the previous one. CreateStringFormat and
 * LayoutIcon are shared by measuring and painting, so the width MeasureIconWidth reports matches
 * what DrawCellIcon draws. Anything the item style leaves unset goes back to the grid's own
 * painting through e.DrawCell with the matching flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using C1.Win.CoditionalFormatting;
using C1.Win.Drawing;
using C1.Win.FlexGrid;
using C1.Win.FlexGrid.Util;
using C1.Win.FlexGrid.Util.Styles;
using BaseScrollableControl = C1.Win.FlexGrid.Util.BaseControls.ScrollableControl;

internal class CellRenderer
{
    /// <summary>
    /// Supplies the column and row collections, the merge test, display values and the grid control
    /// used for right-to-left and row-size queries.
    /// </summary>
    private GridChangeNotifier Owner;

    public CellRenderer(GridChangeNotifier owner)
    {
        Owner = owner;
    }

    /// <summary>
    /// Collects the non-empty Name of each column, starting from the lower of 0 and the fixed count
    /// so fixed columns are included; unnamed columns are skipped, and a null owner yields null
    /// rather than an empty list.
    /// </summary>
    public IEnumerable<string> GetColumnNames()
    {
        if (Owner == null)
            return null;
        int i = Math.Min(0, Owner._cols.Fixed);
        List<string> l = new List<string>();
        for (; i < Owner._cols.Count; i++)
        {
            string bandName = Owner._cols[i].Name;
            if (string.IsNullOrEmpty(bandName))
                continue;
            l.Add(bandName);
        }
        return l;
    }

    public object GetCellByColumnName(int row, string colName)
    {
        // An unknown name gives -1 and null is returned, as it is for a cell that
        // MergeOfRowAndColumn flags, so only unflagged cells report their display value.
        int col = Owner._cols.IndexOf(colName);
        if (col < 0)
            return null;
        if (Owner.MergeOfRowAndColumn(row, col))
            return null;
        return Owner.GetDataDisplay(row, col);
    }

    public bool CanEditCell(int row, int col)
    {
        // Rows outside 0..Count-1 are not editable; inside that range editing depends only on the
        // merge test.
        if (row < 0 || row >= Owner._rows.Count)
            return false;
        Row r = Owner._rows[row];
        return !Owner.MergeOfRowAndColumn(row, col);
    }

    /// <summary>
    /// Returns the pixel width the style's icon would take in bounds, using the same line alignment
    /// and LayoutIcon sizing as DrawCellIcon; with no icon or an empty rectangle it returns 0.
    /// </summary>
    internal int MeasureIconWidth(ItemFormattingEventArgs e, Style style, Rectangle bounds)
    {
        System.Drawing.Image icon = e.Style?.Icon;
        if (icon != null && bounds.Width > 0 && bounds.Height > 0)
        {
            StringAlignment align = CreateStringFormat(style, e.Style, null, false).LineAlignment;

            Rectangle dest;
            Rectangle src;
            LayoutIcon(icon, bounds, align, out dest, out src);

            return dest.Width;
        }

        return 0;
    }

    internal void PaintCell(OwnerDrawCellEventArgs e, ItemFormattingEventArgs args)
    {
        // Without an item style nothing is painted and Handled stays false, so the grid draws the
        // cell itself.
        if (args.Style == null)
            return;

        IItemStyle itemStyle = args.Style;
        Style style = e.StyleDisplay;
        // A display style named Highlight makes DrawCellBackground leave the background to the
        // grid instead of the conditional back color.
        bool isHighlight = style.GetName() == "Highlight";
        Rectangle bounds = e.Bounds;

        DrawCellBackground(e, bounds, itemStyle.BackColor, isHighlight);

        // Margins are removed after the background fill but before the border, so the fill covers
        // the whole cell while the border outlines the inset area; if nothing remains the method
        // returns with Handled still false.
        Margins margins = (Margins)style.GetAttribute("Margins");
        bounds = StyleContext.InnerRect(bounds, margins, ((BaseScrollableControl)Owner.Grid).RightToLeftDisplay);
        if (bounds.Width <= 0 || bounds.Height <= 0)
            return;

        DrawCellBorder(e, bounds, itemStyle.BorderColor);
        BorderInsets border = (BorderInsets)style.GetAttribute("Border");
        bounds = border.GetBorder(bounds, ((BaseScrollableControl)Owner.Grid).RightToLeftDisplay);

        margins = (Margins)style.GetAttribute("Padding");
        bounds = StyleContext.InnerRect(bounds, margins, ((BaseScrollableControl)Owner.Grid).RightToLeftDisplay);

        DrawCellHistogram(e, itemStyle, bounds);
        // bounds is passed by reference so the space the icon takes is removed before the content
        // is laid out.
        DrawCellIcon(e, itemStyle, ref bounds);
        DrawItemContent(e, style, itemStyle, bounds, isHighlight);
        e.Handled = true;
    }

    void DrawCellBackground(OwnerDrawCellEventArgs e, Rectangle rect, Color background, bool isHighlight)
    {
        // The grid paints the background itself when the item has no back color, for Highlight
        // cells and while search indicators exist; otherwise the item back color fills rect.
        if (background.IsEmpty ||
            isHighlight || (e.SearchIndicators != null && e.SearchIndicators.Count > 0))
        {
            e.DrawCell(DrawCellFlags.Background);
        }
        else
        {
            using (Brush brush = new SolidBrush(background))
            {
                e.Graphics.FillRectangle(brush, rect);
            }
        }
    }

    void DrawCellBorder(OwnerDrawCellEventArgs e, Rectangle rect, Color border)
    {
        if (!border.IsEmpty)
        {
            // The outline is moved one pixel up and left unless that coordinate is already 0.
            Rectangle paintBorderRect = rect;
            if (paintBorderRect.X > 0)
                paintBorderRect.X -= 1;
            if (paintBorderRect.Y > 0)
                paintBorderRect.Y -= 1;
            using (Pen pen = new Pen(border))
            {
                e.Graphics.DrawRectangle(pen, paintBorderRect);
            }
        }
        else
        {
            e.DrawCell(DrawCellFlags.Border);
        }
    }

    void DrawCellHistogram(OwnerDrawCellEventArgs e, IItemStyle itemStyle, Rectangle bounds)
    {
        // The item style builds an image for bounds; it is drawn scaled to the content area and
        // disposed right after.
        Image img = itemStyle.GetHistogramImage(bounds);
        if (img != null)
        {
            e.Graphics.DrawImage(img, bounds);
            img.Dispose();
        }
    }

    void DrawCellIcon(OwnerDrawCellEventArgs e, IItemStyle itemStyle, ref Rectangle bounds)
    {
        // The icon goes at the left edge of bounds with the text's vertical alignment. Then the
        // width shrinks by the icon width; in left-to-right display X also moves past the icon, in
        // right-to-left only the width changes.
        System.Drawing.Image icon = itemStyle.Icon;
        if (icon != null)
        {
            Rectangle dest;
            Rectangle src;
            StringAlignment align = CreateStringFormat(e.StyleDisplay, itemStyle, e.Text, false).LineAlignment;

            LayoutIcon(icon, bounds, align, out dest, out src);
            e.Graphics.DrawImage(icon, dest, src, GraphicsUnit.Pixel);

            bounds.Width -= dest.Width;
            if (!((BaseScrollableControl)Owner.Grid).RightToLeftDisplay)
                bounds.X += dest.Width;
        }
    }

    internal void LayoutIcon(System.Drawing.Image image, Rectangle bounds, StringAlignment align, out Rectangle dest, out Rectangle src)
    {
        // Icons are scaled down to at most the grid's default row height, never up. Example: row
        // height 20, a 40x40 icon and bounds 100x30 give scale 0.5, dest 20x20 and src the full
        // 40x40; with Center alignment dest.Y moves down (30-20)*0.5 = 5 and src.Y stays 0.
        int maxRowHeight = Math.Min(Owner.Grid.Rows.DefaultSizeDisplay, image.Height);

        float imageResize = maxRowHeight == image.Height
            ? 1f
            : (float)maxRowHeight / image.Height;

        int wDest = Math.Min((int)Math.Round(image.Width * imageResize), bounds.Width);
        int hDest = Math.Min((int)maxRowHeight, bounds.Height);

        // The source is the part of the image that fits bounds at the same scale, so an icon
        // taller than the cell is cropped rather than squeezed further.
        int wSrc = Math.Min(image.Width, (int)Math.Round(bounds.Width / imageResize));
        int hSrc = Math.Min(image.Height, (int)Math.Round(bounds.Height / imageResize));

        dest = new Rectangle(bounds.X, bounds.Y, wDest, hDest);
        src = new Rectangle(0, 0, wSrc, hSrc);

        // Near keeps top edges; Center and Far move dest down within bounds and take the middle or
        // bottom slice of the source, so cropping follows the text's vertical alignment.
        switch (align)
        {
            case StringAlignment.Center:
                dest.Y += (int)((bounds.Height - (float)hDest) * 0.5f);
                src.Y = (int)((image.Height - (float)hSrc) * 0.5f);
                break;
            case StringAlignment.Far:
                dest.Y += bounds.Height - hDest;
                src.Y = image.Height - hSrc;
                break;
        }
    }

    void DrawItemContent(OwnerDrawCellEventArgs e, Style style, IItemStyle itemStyle,
        Rectangle bounds, bool isHighlight)
    {
        // Custom drawing runs only without custom content and when the item style changes font
        // style or fore color, sets an alignment or has an icon; every other case falls through to
        // the grid's own content drawing.
        if (e.CustomContent == null &&
            (itemStyle.FontStyle != FontStyle.Regular || (!itemStyle.ForeColor.IsEmpty || itemStyle.TextAlignment != 0 || itemStyle.Icon != null)))
        {
            Image img = e.Image;
            string text = e.Text;

            Image iconAlignImage = e.ImageAlign;

            // Display decides which of image and text are kept; None returns before any drawing,
            // including the grid's content pass.
            DisplayEnum disp = (DisplayEnum)style.GetAttribute("Display");
            switch (disp)
            {
                case DisplayEnum.ImageOnly:
                    text = null;
                    break;
                case DisplayEnum.TextOnly:
                    img = null;
                    break;
                case DisplayEnum.None:
                    return;
            }

            // e.ImageAlign is drawn first at the AlignImage position; when present, the cell image
            // is then placed by DrawAlignedImage so both are arranged together.
            if (iconAlignImage != null)
            {
                CellImageHelper.DrawImageContent(style, e.Graphics, bounds, iconAlignImage,
                    (ImageAlignment)style.GetAttribute("AlignImage"), ((BaseScrollableControl)Owner.Grid).RightToLeftDisplay);
            }

            bool hasImage = img != null;
            bool hasText = text != null && text.Length > 0;
            if (!hasImage && !hasText)
                return;

            if (hasImage && iconAlignImage == null)
                CellImageHelper.DrawImageContent(style, e.Graphics, bounds, e.Image,
                    (ImageAlignment)style.GetAttribute("AlignImage"), ((BaseScrollableControl)Owner.Grid).RightToLeftDisplay);
            else if (hasImage && iconAlignImage != null)
                CellImageHelper.DrawAlignedImage(style, e.Graphics, bounds, e.Image,
                   (ImageAlignment)style.GetAttribute("AlignImage"), ((BaseScrollableControl)Owner.Grid).RightToLeftDisplay, iconAlignImage);

            if ((hasImage || iconAlignImage != null) && hasText && disp == DisplayEnum.Stack)
                bounds = CellImageHelper.GetTextRectangle(style, bounds, img, ((BaseScrollableControl)Owner.Grid).RightToLeftDisplay, iconAlignImage);

            if (hasText)
                DrawCellText(e, style, itemStyle, bounds, isHighlight);
            return;
        }

        e.DrawCell(DrawCellFlags.Content);
    }

    void DrawCellText(OwnerDrawCellEventArgs e, Style style, IItemStyle itemStyle,
        Rectangle bounds, bool isHighlight)
    {
        // Nothing is drawn for empty text or an empty rectangle; text longer than 32000 characters
        // is cut to its first 32000.
        string text = e.Text;
        if (text == null || text.Length == 0 || bounds.Width <= 0 || bounds.Height <= 0)
            return;

        if (text.Length > 32000)
            text = text.Substring(0, 32000);

        Font font = (Font)style.GetAttribute("Font");
        // A new Font is made only when the item changes font style, and the same condition
        // disposes it at the end, so the style's own Font is never disposed here.
        if (itemStyle.FontStyle != FontStyle.Regular)
            font = new Font(font, itemStyle.FontStyle);

        // The item fore color wins when set; otherwise the style's ForeColor brush color is used.
        Color foreColor = itemStyle.ForeColor.IsEmpty ? ((SolidBrush)style.GetAttribute("ForeColor")).Color : itemStyle.ForeColor;
        Brush searchBackBrush = (Brush)style.GetAttribute("SearchBackColor");
        TextEffectEnum textEffect = (TextEffectEnum)style.GetAttribute("TextEffect");
        CharCode textDirection = (CharCode)style.GetAttribute("Direction");

        // The text is rendered with GDI
        if (CellImageHelper.IsSpecialText(text, textDirection, !Owner.Grid.UseCompatibleTextRendering))
        {
            // On this path TextRenderer draws with format flags built from the style, item and
            // reading direction, and search matches are highlighted with the search back color.
            Color SearchBackColor = ((SolidBrush)searchBackBrush).Color;
            TextFormatFlags FormatFlags = CellImageHelper.GetTextFormatFlags(style, itemStyle, text, ((BaseScrollableControl)Owner.Grid).RightToLeftDisplay);

            // Raised and sunken effects first draw a copy in the effect color shifted (+1,+1) or
            // (-1,-1), then restore bounds so the main text lands on its original place on top.
            if (textEffect != TextEffectEnum.Flat)
            {
                int d = textEffect == TextEffectEnum.Raised ? 1 : -1;

                SolidBrush s = textEffect == TextEffectEnum.Raised ? StyleContext.HighligthedTextColorRaysed : StyleContext.HighligthedTextColorSunken;
                bounds.Offset(d, d);
                TextRenderer.DrawText(e.Graphics, text, font,
                    bounds, s.Color, FormatFlags);
                bounds.Offset(-d, -d);
            }

            StringRendererGDI.HighlightSubstring(e.Graphics, font, FormatFlags, foreColor,
               bounds, text, SearchBackColor, e.SearchIndicators);
        }
        else // The text is rendered with GDI+
        {
            // try to preserve some meaningfull layout info (vert align property like Center or Bottom) on small cell heights when text is rotated
            bool isBoundsTooSmallForNotRotatedText = bounds.Height <= e.Graphics.MeasureString("A", font).Height;

            // PrepareGraphicsForDrawString may add vertical flags to this format and, for upward
            // text, replace the Graphics transform; gs is only set in that case, and the saved
            // state is restored before the matrix is disposed.
            using (StringFormat format = CreateStringFormat(style, itemStyle, text, isBoundsTooSmallForNotRotatedText))
            {
                Matrix matrix = null;
                GraphicsState gs = null;
                PrepareGraphicsForDrawString(e.Graphics, bounds, textDirection, text, format, out matrix, out gs);

                if (textEffect != TextEffectEnum.Flat)
                {
                    int d = textEffect == TextEffectEnum.Raised ? 1 : -1;

                    SolidBrush s = textEffect == TextEffectEnum.Raised ? StyleContext.HighligthedTextColorRaysed : StyleContext.HighligthedTextColorSunken;
                    bounds.Offset(d, d);
                    e.Graphics.DrawString(text, font, s, bounds, format);
                    bounds.Offset(-d, -d);
                }

                using (SolidBrush foreBrush = new SolidBrush(foreColor))
                {
                    StringRendererGDIPlus.HighlightSubstring(e.Graphics, font, format, foreBrush, bounds, text, searchBackBrush, e.SearchIndicators);
                }

                if (gs != null)
                {
                    e.Graphics.Restore(gs);
                    matrix.Dispose();
                }
            }
        }

        if (itemStyle.FontStyle != FontStyle.Regular)
            font.Dispose();
    }

    /// <summary>
    /// Builds a new StringFormat on each call for laying out cell text, or returns null once the
    /// grid is disposed.
    /// </summary>
    internal StringFormat CreateStringFormat(Style style, IItemStyle itemStyle, string text, bool isBoundsTooSmallForNotRotatedText)
    {
        if (Owner.Grid.IsDisposed) return null;

        if (text == null)
            text = string.Empty;
        bool isRightToLeft = ((BaseScrollableControl)Owner.Grid).RightToLeftDisplay;

        // Flags and trimming start from the style; NoWrap is set exactly when Wrap is false.
        StringFormat format = new StringFormat(style.GetStringFormatFlags());
        format.Trimming = (StringTrimming)style.GetAttribute("Trimming");

        bool wrap = (bool)style.GetAttribute("Wrap");
        SetStringFormatFlags(format, StringFormatFlags.NoWrap, !wrap);

        // A non-zero item alignment overrides the style: the row part of the ContentAlignment sets
        // LineAlignment and the column part sets Alignment, e.g. BottomCenter gives Far and
        // Center.
        if (itemStyle.TextAlignment != 0)
        {
            // Alignment from Conditional Formatting
            switch (itemStyle.TextAlignment)
            {
                case ContentAlignment.TopLeft:
                    format.LineAlignment = StringAlignment.Near;
                    format.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.TopCenter:
                    format.LineAlignment = StringAlignment.Near;
                    format.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopRight:
                    format.LineAlignment = StringAlignment.Near;
                    format.Alignment = StringAlignment.Far;
                    break;
                case ContentAlignment.MiddleLeft:
                    format.LineAlignment = StringAlignment.Center;
                    format.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.MiddleCenter:
                    format.LineAlignment = StringAlignment.Center;
                    format.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleRight:
                    format.LineAlignment = StringAlignment.Center;
                    format.Alignment = StringAlignment.Far;
                    break;
                case ContentAlignment.BottomLeft:
                    format.LineAlignment = StringAlignment.Far;
                    format.Alignment = StringAlignment.Near;
                    break;
                case ContentAlignment.BottomCenter:
                    format.LineAlignment = StringAlignment.Far;
                    format.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomRight:
                    format.LineAlignment = StringAlignment.Far;
                    format.Alignment = StringAlignment.Far;
                    break;
            }
        }
        else
        {
            HorizontalAlignment contentHorzAlign = (HorizontalAlignment)style.GetAttribute("AlignHorz");
            switch (contentHorzAlign)
            {
                case HorizontalAlignment.Left:
                case HorizontalAlignment.General:
                    format.Alignment = StringAlignment.Near;
                    break;
                case HorizontalAlignment.Right:
                    format.Alignment = StringAlignment.Far;
                    break;
                // Auto aligns numeric text Far in left-to-right display and everything Near in
                // right-to-left; the numeric right-to-left case is mirrored again below.
                case HorizontalAlignment.Auto:
                    format.Alignment = isRightToLeft
                        ? StringAlignment.Near
                        : (Types.IsNumeric(text) ? StringAlignment.Far : StringAlignment.Near);
                    break;
                case HorizontalAlignment.Center:
                    format.Alignment = StringAlignment.Center;
                    break;
            }

            VerticalAlignment contectVertAlign = (VerticalAlignment)style.GetAttribute("AlignVert");
            switch (contectVertAlign)
            {
                case VerticalAlignment.Top:
                    format.LineAlignment = StringAlignment.Near;
                    break;
                case VerticalAlignment.Center:
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case VerticalAlignment.Bottom:
                    format.LineAlignment = StringAlignment.Far;
                    break;
            }
        }

        // When DrawCellText finds the cell no taller than one line, LineLimit and NoClip are
        // turned off and top alignment forced, so partly visible lines are still drawn and
        // clipped. Otherwise only whole lines are drawn, and NoClip is on whenever trimming is not
        // None.
        if (isBoundsTooSmallForNotRotatedText)
        {
            SetStringFormatFlags(format, StringFormatFlags.LineLimit, false);
            SetStringFormatFlags(format, StringFormatFlags.NoClip, false);
            format.LineAlignment = StringAlignment.Near;
        }
        else
        {
            SetStringFormatFlags(format, StringFormatFlags.LineLimit, true);
            SetStringFormatFlags(format, StringFormatFlags.NoClip, format.Trimming != StringTrimming.None);
        }

        // Trailing spaces count only at the aligned edge: text ending in a space and aligned Far
        // in left-to-right or Near in right-to-left keeps them, pushing visible text off that
        // edge; otherwise the flag is cleared.
        if (text.EndsWith(" ") &&
            ((format.Alignment == StringAlignment.Far && !isRightToLeft) ||
             (format.Alignment == StringAlignment.Near && isRightToLeft)))
        {
            SetStringFormatFlags(format, StringFormatFlags.MeasureTrailingSpaces, true);
        }
        else
        {
            if ((format.FormatFlags & StringFormatFlags.MeasureTrailingSpaces) != 0)
            {
                SetStringFormatFlags(format, StringFormatFlags.MeasureTrailingSpaces, false);
            }
        }

        // Numeric text in right-to-left display is laid out left to right with Near and Far
        // swapped. Example: Auto gives Near in right-to-left, which becomes Far without the
        // right-to-left flag, so the number still sits on the right.
        if (isRightToLeft && Types.IsNumeric(text))
        {
            SetStringFormatFlags(format, StringFormatFlags.DirectionRightToLeft, false);
            switch (format.Alignment)
            {
                case StringAlignment.Near:
                    format.Alignment = StringAlignment.Far;
                    break;
                case StringAlignment.Far:
                    format.Alignment = StringAlignment.Near;
                    break;
            }
        }
        else
            SetStringFormatFlags(format, StringFormatFlags.DirectionRightToLeft, isRightToLeft);

        // Vertical layout is always cleared here; PrepareGraphicsForDrawString turns it back on
        // for rotated text.
        SetStringFormatFlags(format, StringFormatFlags.DirectionVertical, false);
        return format;
    }

    void SetStringFormatFlags(StringFormat format, StringFormatFlags flag, bool add)
    {
        if (Owner.Grid.IsDisposed) return;

        format.FormatFlags = add ? format.FormatFlags | flag : format.FormatFlags & ~flag;
    }

    void PrepareGraphicsForDrawString(Graphics g, Rectangle bounds, CharCode direction,
        string text, StringFormat format, out Matrix matrix, out GraphicsState gs)
    {
        matrix = null;
        gs = null;

        // Horizontal text leaves format and Graphics untouched and both outputs null.
        if (direction != CharCode.Horizontal)
        {
            bool hasCJKCharacter = false;
            string str = text;
            for (int i = 0; i < str.Length; ++i)
            {
                char c = str[i];
                // ● fullwidth Forms   FF00-FFEF    Rows F
                // ● Hiragana  3040-309F    Row 30  3040-3096
                // ● Katakana  30A0-30FF    Row 30  30A1-30FB
                // ● CJK Unified Ideographs - Common and Uncommon CJK Characters   4E00-9FBF    Row 4E to Row 9F
                if ((c >= 0x3000 && c <= 0x303F) || (c >= 0x3040 && c <= 0x309F) || (c >= 0x30A0 && c <= 0x30FF) || (c >= 0xFF00 && c <= 0xFFEF) || (c >= 0x4E00 && c <= 0x9FBF))
                {
                    hasCJKCharacter = true;
                    break;
                }
            }

            // Text containing any listed character is not rotated upward; RotateUp becomes
            // RotateDown for it.
            if (hasCJKCharacter && direction == CharCode.RotateUp)
            {
                direction = CharCode.RotateDown;
            }

            switch (direction)
            {
                // Upward text uses vertical layout plus a 180-degree turn around the center of
                // bounds, flipping it to read bottom to top; the prior Graphics state is saved for
                // the caller, and the matrix replaces any existing transform instead of combining
                // with it.
                case CharCode.RotateUp:
                    SetStringFormatFlags(format, StringFormatFlags.DirectionVertical, true);
                    SetStringFormatFlags(format, StringFormatFlags.DirectionRightToLeft, true);

                    gs = g.Save();
                    matrix = new Matrix();
                    matrix.RotateAt(180, new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2));
                    g.Transform = matrix;
                    break;
                case CharCode.RotateDown:
                    SetStringFormatFlags(format, StringFormatFlags.DirectionVertical, true);
                    SetStringFormatFlags(format, StringFormatFlags.DirectionRightToLeft, true);
                    break;
            }
        }
    }
}
