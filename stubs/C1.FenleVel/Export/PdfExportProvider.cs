// Stand-in for the print document's export (outside code, no part holds it): ExportProvider, the format an
// export writes, and PdfExportProvider, which hands the generated pages to PDFsharp: each page is drawn again
// through PDFsharp's XGraphics, with the text, lines, fills and pictures the layout placed on it.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace C1.FenleVel.Export
{
    public abstract class ExportProvider
    {
        /// <summary>The name the preview knows the format by.</summary>
        public abstract string FormatKey { get; }

        internal abstract void Export(C1PrintDocument document, string fileName, OutputRange range);
    }

    public class PdfExportProvider : ExportProvider
    {
        public override string FormatKey => "PdfExportProvider";

        internal override void Export(C1PrintDocument document, string fileName, OutputRange range)
        {
            if (GlobalFontSettings.FontResolver == null && Environment.OSVersion.Platform == PlatformID.Unix)
                GlobalFontSettings.FontResolver = new SystemFontResolver();
            using (var pdf = new PdfDocument())
            {
                // Under Mono the deflate streams PDFsharp writes lack their end (readers warn of a bad check):
                // there the pages are written uncompressed.
                bool mono = Type.GetType("Mono.Runtime") != null;
                pdf.Options.NoCompression = mono;
                pdf.Options.CompressContentStreams = !mono;
                pdf.Info.Creator = document.DocumentInfo.Creator ?? "";
                for (int i = Math.Max(1, range.FromPage); i <= Math.Min(range.ToPage, document.Pages.Count); i++)
                {
                    var page = document.Pages[i - 1];
                    var pdfPage = pdf.AddPage();
                    pdfPage.Width = XUnit.FromPoint(page.SizeInPoints.Width);
                    pdfPage.Height = XUnit.FromPoint(page.SizeInPoints.Height);
                    using (var gfx = XGraphics.FromPdfPage(pdfPage))
                        page.Draw(new PdfCanvas(gfx));
                }
                pdf.Save(fileName);
            }
        }

        /// <summary>A PDF page's surface (PDFsharp's unit is the point too).</summary>
        private class PdfCanvas : IPageCanvas
        {
            private readonly XGraphics _gfx;
            private readonly Dictionary<string, XFont> _fonts = new Dictionary<string, XFont>();

            public PdfCanvas(XGraphics gfx)
            {
                _gfx = gfx;
            }

            private XFont Font(TextProps p, float scale)
            {
                string key = p.Family + "|" + p.Size * scale + "|" + p.FontStyle;
                if (!_fonts.TryGetValue(key, out XFont font))
                {
                    var style = (p.Bold ? XFontStyleEx.Bold : 0) | (p.Italic ? XFontStyleEx.Italic : 0) | (p.Underline ? XFontStyleEx.Underline : 0);
                    _fonts[key] = font = new XFont(p.Family, p.Size * scale, style);
                }
                return font;
            }

            public float MeasureWidth(string text, TextProps props, float scale) =>
                (float)_gfx.MeasureString(text, Font(props, scale)).Width;

            public void DrawText(string text, TextProps props, float scale, float x, float y)
            {
                if (text.Length > 0)
                    _gfx.DrawString(text, Font(props, scale), new XSolidBrush(XColor.FromArgb(props.Color.ToArgb())), x, y, XStringFormats.TopLeft);
            }

            public void DrawLine(Color color, float width, float x1, float y1, float x2, float y2) =>
                _gfx.DrawLine(new XPen(XColor.FromArgb(color.ToArgb()), width), x1, y1, x2, y2);

            public void Fill(Color color, RectangleF rect) =>
                _gfx.DrawRectangle(new XSolidBrush(XColor.FromArgb(color.ToArgb())), rect.X, rect.Y, rect.Width, rect.Height);

            public void DrawImage(Image image, RectangleF rect)
            {
                // The picture goes in as PNG, drawn at 150 dpi of its size on the page.
                int w = Math.Max(1, (int)(rect.Width * 150 / 72)), h = Math.Max(1, (int)(rect.Height * 150 / 72));
                using (var bmp = new Bitmap(w, h))
                using (var stream = new MemoryStream())
                {
                    using (var g = Graphics.FromImage(bmp))
                        g.DrawImage(image, 0, 0, w, h);
                    bmp.Save(stream, ImageFormat.Png);
                    stream.Position = 0;
                    using (var ximage = XImage.FromStream(stream))
                        _gfx.DrawImage(ximage, rect.X, rect.Y, rect.Width, rect.Height);
                }
            }
        }

        /// <summary>
        /// Finds a font's file through fontconfig (PDFsharp has no font lookup off Windows): the one GDI+ measured
        /// with when it is TrueType, else the nearest TrueType font (PDFsharp reads no other outlines).
        /// </summary>
        private class SystemFontResolver : IFontResolver
        {
            public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
            {
                string pattern = familyName + (isBold ? ":bold" : "") + (isItalic ? ":italic" : "");
                string file = Match(pattern);
                if (!file.EndsWith(".ttf", StringComparison.OrdinalIgnoreCase))
                    file = Match(pattern + ":fontformat=TrueType");
                return File.Exists(file) ? new FontResolverInfo(file) : null;
            }

            private static string Match(string pattern)
            {
                var start = new ProcessStartInfo("fc-match", "-f \"%{file}\" \"" + pattern + "\"")
                {
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                };
                using (var process = Process.Start(start))
                {
                    string file = process.StandardOutput.ReadToEnd().Trim();
                    process.WaitForExit();
                    return file;
                }
            }

            public byte[] GetFont(string faceName) => File.ReadAllBytes(faceName);
        }
    }
}
