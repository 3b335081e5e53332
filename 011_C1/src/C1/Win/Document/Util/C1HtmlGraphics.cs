using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using C1.Document;
using C1.Document.Util;
using C1.Util;

namespace C1.Win.Document.Util
{
    /// <summary>
    /// Creates HTML from <see cref="C1Page"/>.
    /// </summary>
    public partial class C1HtmlGraphics : C1.Document.Util.C1HtmlGraphics
    {
        private protected C1DXGraphics m_DXGraphics;

        /// <summary>
        /// Overloaded constructor.
        /// </summary>
        /// <param name="doc">
        /// XmlWriter for writing HTML to.
        /// </param>
        /// <param name="page">
        /// Page to layout.  The whole page will be laid out, even the part NOT visible in the viewport.
        /// </param>
        /// <param name="imageFolder">
        /// Folder in which images will be saved.
        /// This can be the "file url" of the output file's owning folder,
        /// even if the output file is a zip with an uncommitted folder layout.
        /// Or, it can be a folder on disk that has not been committed from an IVirtualFolder.
        /// Or, it can be null if singleFile is true.
        /// </param>
        /// <param name="singleFile">
        /// Output as a single file using base64 encoded image data URLs.
        /// </param>
        /// <param name="drawSpecialSymbols">
        /// Whether to show tabs, spaces, etc.
        /// </param>
        /// <param name="svgGlyphs">
        /// Determines whether to use SVG glyphs to draw text. Depending on the HTML code is output to, it might help
        /// to avoid usage of fonts that cannot be converted correctly by the client's OS. Not drawing special symbols
        /// is the case in which SVG glyphs might be a better solution.
        /// </param>
        public C1HtmlGraphics(XmlWriter doc, C1Page page, string imageFolder, bool singleFile, bool drawSpecialSymbols = false, bool svgGlyphs = false) 
            : base(doc, page, imageFolder, singleFile, drawSpecialSymbols, svgGlyphs)
        {
        }

        /// <inheritdoc/>
        public override C1TextLayout CreateTextLayout()
        {
            // The DirectWrite graphics object is created on first use and reused; Dispose releases
            // it.
            if (m_DXGraphics == null)
            {
                m_DXGraphics = new C1DXGraphics();
                m_TextLayout = m_DXGraphics.TextLayout;
            }

            return m_TextLayout;
        }

        /// <inheritdoc/>
        public override void DrawGlyphRun(double baselineOriginX, double baselineOriginY, int glyphCount,
            IntPtr glyphIndices, IntPtr glyphAdvances, IntPtr glyphOffsets, IntPtr clusterMap,
            Color foreColor, IC1TextRangeBase format, C1TextLayout textLayout, string text)
        {
            var font = DirectWriteFontSubSet.GetFontSubSet((format as TextRangeFormat).GetFontFace(), false);
            // Oblique is treated as italic.
            var italic = format.DWFontStyle is C1FontStyle.Italic or C1FontStyle.Oblique;
            var bold = false;
            // Medium and heavier weights are treated as bold; lighter weights keep bold false.
            switch (format.DWFontWeight)
            {
                case C1FontWeight.Medium:
                case C1FontWeight.SemiBold:
                case C1FontWeight.Bold:
                case C1FontWeight.ExtraBold:
                    bold = true;
                    break;

                default:
                    break;
            }

            // se font properties if needed
            if (italic != font.FontItalic || bold != font.FontBold)
                font.FontKey = new FontKey(font.FontName, bold, italic);


            float[] advances = new float[glyphCount];
            // The native advances buffer must hold at least glyphCount floats.
            Marshal.Copy(glyphAdvances, advances, 0, glyphCount);

            C1.Interop.Point origin = new C1.Interop.Point(baselineOriginX, baselineOriginY);

            C1TextDecoration decoration = new C1TextDecoration();
            string familyName = font.FontFamilyName;
            float size = format.FontEmSize;
            C1FontWeight fontWeight = format.DWFontWeight;
            C1FontStretch fontStretch = format.DWFontStretch;
            bool isItalic = font.FontItalic || font.CoreFontItalic;
            byte[] pSenose = font.Panose;
            bool isSideways = format.IsSideways;

            DrawText(
                origin, text, familyName, size, fontWeight, fontStretch, isItalic, 
                decoration, foreColor, advances, pSenose, isSideways, (int)format.BidiLevel, 0);
        }

        /// <inheritdoc/>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                if (m_DXGraphics != null)
                {
                    m_DXGraphics.Dispose();
                    m_DXGraphics = null;
                }
            }
        }

        /// <inheritdoc/>
        protected override string GetHtmlColor(Color color)
        {
            // Color.Empty becomes "none" instead of a hex colour.
            if (color != Color.Empty)
                return ColorTranslator.ToHtml(color);
            return "none";
        }

        /// <inheritdoc/>
        protected override string SaveImage(INativeImage img, string folder, int pageNo, int ordinal, bool singleFile)
        {
            // Only C1Image is handled here; other image types use the base implementation.
            var c1Image = img as C1Image;
            if (c1Image != null)
            {
                // Single-file output embeds the image as a PNG data URL, so no folder is needed.
                if (singleFile)
                    return "data:image/png;base64," + System.Convert.ToBase64String(c1Image.ToPngBytes());
                else
                {
                    var sysImg = Utils.ToSysImage(c1Image);
                    // The ordinal is padded to 3 digits, e.g. page 2, ordinal 7 gives
                    // "image_p2_007.png" for an EMF.
                    var imgFn = $"image_p{pageNo}_{ordinal:D3}.{getFileExt(c1Image)}";
                    var fullFn = $"{folder}\\{imgFn}";
                    if (!Directory.Exists(folder))
                        Directory.CreateDirectory(folder);
                    sysImg.Save(fullFn);
                    // The returned path is relative: the folder's last name segment plus the file
                    // name.
                    return $"{System.IO.Path.GetFileName(folder)}/{imgFn}";
                }
            }

            return base.SaveImage(img, folder, pageNo, ordinal, singleFile);
        }

        private string getFileExt(C1Image img)
        {
            // EMF images are saved with a .png extension; other formats use their enum name.
            return img.Format == C1ImageFormat.Emf ? "png" : img.Format.ToString();
        }

        /// <inheritdoc/>
        [CLSCompliant(false)]
        protected override INativeImage InternalCreateImage(GrapeCity.Documents.Drawing.IImage image)
        {
            return new C1Image(image);
        }
    }
}
