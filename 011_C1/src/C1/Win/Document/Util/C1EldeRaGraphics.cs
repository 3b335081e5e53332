using System;
using System.Drawing;
using GrapeCity.Documents.Drawing;
using GrapeCity.Documents.Pdf;
using C1.Document;
using C1.Document.Util;
using C1.Interop;
using C1.Pdf;
using C1.Util;
using GcGraphics = GrapeCity.Documents.Drawing.GcGraphics;

namespace C1.Win.Document.Util
{
    /// <summary>
    /// <see cref="C1EldeRaGraphics"/> is identical to its parent <see cref="C1.Document.Util.C1EldeRaGraphics"/> except
    /// <see cref="DrawRtf"/> uses WinForms/GDI+ to render richtext.
    /// </summary>
    public class C1EldeRaGraphics : C1.Document.Util.C1EldeRaGraphics
    {
        /// <summary>
        /// Initializes a new instance of <see cref="C1EldeRaGraphics"/>
        /// </summary>
        [CLSCompliant(false)]
        public C1EldeRaGraphics(GcGraphics g) : base(g) { }

        /// <summary>
        /// Renders RTF.
        /// This version of the DrawRtf method uses WinForms/GDI+ to actually render the RTF string.
        /// </summary>
        /// <param name="measurementGraphics">A <see cref="System.Drawing.Graphics"/> used to render the RTF.</param>
        /// <param name="rtf">An RTF-format string.</param>
        /// <param name="firstCharIndex">Index of the first character to layout.</param>
        /// <param name="length">Number of characters to layout.</param>
        /// <param name="bounds">The rectangle in which text is drawn.</param>
        /// <param name="detectUrls">Find and highlight URLs in the text.</param>
        /// <param name="backColor">Back color to draw the RTF with.</param>
        public override void DrawRtf(object measurementGraphics, string rtf, int firstCharIndex, int length, C1.Interop.Rect bounds, bool detectUrls, Color backColor)
        {
            // The cast throws InvalidCastException when measurementGraphics is not a
            // System.Drawing.Graphics.
            RtfDrawHelper.DrawRtf(this, (System.Drawing.Graphics)measurementGraphics, rtf, firstCharIndex, length, bounds, detectUrls, backColor);
        }
    }
}
