/*
 * Shared helpers for export filters that write structured formats. RenderToImage rasterizes a
 * render fragment into a bitmap at a given resolution. CreateFont and MeasureText turn a document
 * Style into a font and measure text with it. The remaining helpers classify colors and reduce a
 * brush to one representative color. Only RenderToImage uses instance state, the Document's
 * measurement units; the others are static and independent.
 */
using System;
using GrapeCity.Documents.Drawing;
using GrapeCity.Documents.Imaging;
using GrapeCity.Documents.Text;
using C1.Interop;
using C1.Document.Util;
using DrawingColor = System.Drawing.Color;
using C1.Document.Excel;

namespace C1.Document.Export
{
    /// <summary>
    /// Base class for filters that export documents into structured formats.
    /// </summary>
    public abstract class StructureFilter : ExportFilter
    {
        internal const string MismatchMessage = "Mismatch objects.";

        internal IImage RenderToImage(RenderFragment fragment, Point ppi)
        {
            // A fragment with zero width or height yields null, so callers must handle a missing
            // image.
            Rect rect = fragment.Bounds;
            if (rect.Width == 0 || rect.Height == 0)
                return null;
            // Converts the fragment size from document units to pixels, separately per axis using
            // the horizontal and vertical ppi.
            Rect extent = new Rect(0, 0, Unit.Convert(rect.Width, Document.MeasurementUnits, ppi.X), Unit.Convert(rect.Height, Document.MeasurementUnits, ppi.Y));
            Rect dirtyRect;
            // For shapes the drawing area is inset one pixel on every side and clamped at zero,
            // e.g. a 100x50 extent draws into (1,1,98,48), while a 1-pixel-wide extent gets width
            // 0.
            if (fragment is RenderShapeFragment) // antialias line at border
                dirtyRect = new Rect(1, 1, Math.Max(0, extent.Width - 2), Math.Max(0, extent.Height - 2));
            else
                dirtyRect = new Rect(0, 0, extent.Width, extent.Height);
            // The casts truncate fractional pixel sizes, so 99.7 becomes 99.
            GcBitmap img = new GcBitmap((int)extent.Width, (int)extent.Height, false, (float)ppi.X, (float)ppi.Y, false);
            using (var gx = img.CreateGraphics())
            {
                using (var graphics2d = new C1ExportGraphics(gx))
                {
                    img.Clear(0xFFFFFFu);
                    fragment.Draw(graphics2d, dirtyRect);
                }

            }
            return img;
        }
        internal static C1.Util.Font CreateFont(Style style)
        {
            C1.Util.FontStyle fontstyle = 0;
            // Only Bold, ExtraBold and DemiBold weights set the bold flag; any other weight is
            // drawn regular.
            if (style.FontWeight == C1FontWeight.Bold || style.FontWeight == C1FontWeight.ExtraBold || style.FontWeight == C1FontWeight.DemiBold)
                fontstyle |= C1.Util.FontStyle.Bold;
            if (style.FontStyle == C1FontStyle.Italic)
                fontstyle |= C1.Util.FontStyle.Italic;

            C1TextDecoration decoration = style.TextDecoration;
            if ((decoration & C1TextDecoration.Strikeout) != 0)
                fontstyle |= C1.Util.FontStyle.Strikeout;
            if ((decoration & C1TextDecoration.Underline) != 0)
                fontstyle |= C1.Util.FontStyle.Underline;

            return new C1.Util.Font(style.FontName, style.FontSize, fontstyle);
        }

        internal static System.Drawing.SizeF MeasureText(string text, C1.Util.Font font)
        {
            // Layout runs at 96 dpi, so the returned size is in units of that resolution.
            TextLayout textLayout = new TextLayout(96.0f);
            TextFormat textFormat = new TextFormat()
            {
                FontName = font.Name,
                FontSize = font.Size,
                FontBold = font.Bold,
                FontItalic = font.Italic,
                Underline = font.Underline,
                Strikethrough = font.Strikeout,
                LineGap = 0
            };

            textLayout.Append(text, textFormat);
            textLayout.PerformLayout(false);


            // Trailing whitespace counts, so "ab  " measures wider than "ab".
            return new System.Drawing.SizeF(textLayout.ContentWidthIncludingTrailingWhitespace, textLayout.ContentHeightIncludingTrailingWhitespace);
        }

        internal static bool IsTransparent(DrawingColor color)
        {
            return color.A == 0;
        }
        internal static bool IsTransparentBlack(DrawingColor color)
        {
            return color.A == 0 && color.R == 0 && color.G == 0 && color.B == 0;
        }
        internal static bool IsOpaqueBlack(DrawingColor color)
        {
            return color.A == 255 && color.R == 0 && color.G == 0 && color.B == 0;
        }
        internal static bool IsOpaqueWhite(DrawingColor color)
        {
            return color.A == 255 && color.R == 255 && color.G == 255 && color.B == 255;
        }
        /// <summary>
        /// A null brush or any type other than the three listed falls through to opaque white.
        /// </summary>
        internal static DrawingColor GetBrushColor(C1Brush brush)
        {
            if (brush is C1SolidBrush)
            {
                return ((C1SolidBrush)brush).Color;
            }
            else if (brush is C1GradientBrush)
            {
                return AverageColor(((C1GradientBrush)brush).Color1, ((C1GradientBrush)brush).Color2);
            }
            else if (brush is C1LinearBrush)
            {
                return AverageColor(((C1LinearBrush)brush).Color1, ((C1LinearBrush)brush).Color2);
            }
            return DrawingColor.FromArgb(255, 255, 255, 255);
        }
        internal static DrawingColor AverageColor(DrawingColor color1, DrawingColor color2)
        {
            // The sum of two bytes always fits in int, and integer division truncates, e.g. alpha
            // 255 and 0 averages to 127.
            return DrawingColor.FromArgb((byte)((int)(color1.A + color2.A) / 2), (byte)((int)(color1.R + color2.R) / 2), (byte)((int)(color1.G + color2.G) / 2), (byte)((int)(color1.B + color2.B) / 2));
        }
    }
}
