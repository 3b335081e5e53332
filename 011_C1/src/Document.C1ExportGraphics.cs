/*
 * Renders an RTF range to an image and draws it into any C1Graphics target. C1RichText is asked
 * for a metafile first. If that fails with an ExternalException, it falls back to raw image bytes.
 * The result is then stretched into bounds, with width and height scaled by the system resolution
 * factors.
 */
#pragma warning disable 1591

[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
internal class RtfDrawHelper : C1.Document.Util.C1ExportGraphics
{
    #region DrawRtf

    /// <summary>
    /// actualSize receives the rendered size on both paths, taken from the metafile or from
    /// GetRtfImageBytes.
    /// </summary>
    internal static GrapeCity.Documents.Drawing.IImage CreateRtfImage(System.Drawing.Graphics g, string rtf, int firstCharIndex, int length,
        C1.Interop.Rect bounds, bool detectUrls, out C1.Interop.Size actualSize)
    {
        try
        {
            var mf = C1.Win.Document.Util.C1RichText.GetRtfMetafile(g, rtf, firstCharIndex, length, bounds, detectUrls);
            actualSize = (C1.Interop.Size)mf.Size;
            return new C1.Win.Document.C1Image(mf);
        }
        catch (System.Runtime.InteropServices.ExternalException)
        {
            // Metafile rendering failed: try another approach
            var bytes = C1.Win.Document.Util.C1RichText.GetRtfImageBytes(g, rtf, firstCharIndex, length, bounds, detectUrls, out actualSize);
            // Null bytes from the fallback yield a null image, and DrawRtfImage then draws
            // nothing.
            return bytes == null ? null : GrapeCity.Documents.Drawing.Image.FromBytes(bytes);
        }
    }

    internal static void DrawRtfImage(C1.Document.Util.C1Graphics dest, System.Drawing.Graphics g, string rtf, int firstCharIndex, int length,
        C1.Interop.Rect bounds, bool detectUrls, System.Drawing.Color backColor)
    {
        var img = CreateRtfImage(g, rtf, firstCharIndex, length, bounds, detectUrls, out var actualSize);

        // Only the size is replaced; the X and Y of the requested bounds are kept as the origin.
        bounds.Size = actualSize;
        if (img != null)
        {
            C1.Win.Document.Utils.GetSystemResolutionScaleFactors(out var scaleX, out var scaleY);
            // Example: with scale factors of 1.5 and an actual size of 100×40, the image is
            // stretched into a 150×60 rectangle at the same X and Y.
            var unscaledBounds = new C1.Interop.Rect(bounds.X, bounds.Y, bounds.Width * scaleX, bounds.Height * scaleY);

            dest.DrawImage(img, unscaledBounds, null, C1.Document.ImageAlign.StretchImage);
        }
    }

    /// <summary>
    /// Lets this helper itself act as a C1ExportGraphics target for RTF drawing.
    /// </summary>
    public override void DrawRtf(object measurementGraphics, string rtf, int firstCharIndex, int length, C1.Interop.Rect bounds, bool detectUrls, System.Drawing.Color backColor)
    {
        DrawRtfImage(this, (System.Drawing.Graphics)measurementGraphics, rtf, firstCharIndex, length, bounds, detectUrls, backColor);
    }
    #endregion

    /// <summary>
    /// The base class gets a null GcGraphics.
    /// </summary>
    public RtfDrawHelper() : base((GrapeCity.Documents.Drawing.GcGraphics)null)
    {
    }
}
