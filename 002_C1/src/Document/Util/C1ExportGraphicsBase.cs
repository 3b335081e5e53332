/*
 * Supplies a base drawing surface for export providers that works at a fixed 96 DPI on both axes.
 * The constructor builds the text layout through the overridable CreateTextLayout. Every image
 * wrapper this class creates is kept in a list and released when the instance is disposed. DrawRtf
 * parses RTF into a Word document, records its rendering as SVG and draws that over a background
 * fill, or goes through an offscreen bitmap when no GcGraphics is available.
 */
using C1.Interop;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using C1.Pdf;

using GrapeCity.Documents.Drawing;
using GrapeCity.Documents.Imaging;

using C1.Util;

namespace C1.Document.Util
{
    /// <summary>
    /// Provides base implementation for creating native graphics abstraction layer from export providers.
    /// </summary>
    /// <remarks>
    /// This type is for internal use.
    /// </remarks>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class C1ExportGraphicsBase: C1Graphics
    {
        /// <summary>
        /// Holds each wrapper made by InternalCreateImage so that Dispose can release it.
        /// </summary>
        private List<INativeImage> _imageCache = new List<INativeImage>();

        /// <summary>
        /// Initializes a new instance of the <see cref="C1ExportGraphicsBase"/> class.
        /// </summary>
        public C1ExportGraphicsBase()
        {
            // CreateTextLayout is virtual and runs from this constructor, so a derived override of
            // it, or of DpiX, runs before the derived constructor body.
            m_TextLayout = CreateTextLayout();
        }

        protected Rect Convert(Rect value, double fromDpiX, double fromDpiY, double toDpiX, double toDpiY)
        {
            // Each coordinate is divided by the source DPI and multiplied by the target DPI; for
            // example, X = 96 at 96 DPI becomes 72 at 72 DPI.
            return new Rect(value.X / fromDpiX * toDpiX, value.Y / fromDpiY * toDpiY, value.Width / fromDpiX * toDpiX, value.Height / fromDpiY * toDpiY);
        }

        protected System.Drawing.Color GetBackColor(RenderFragment rf)
        {
            // The loop walks ancestors only, starting at the parent, and returns the first
            // non-transparent BackColor or solid brush color it finds.
            while (rf.ParentFragment != null)
            {
                rf = rf.ParentFragment;
                var style = rf.RenderObject.Style;
                var backColor = style.BackColor;
                if (!C1Colors.IsTransparent(backColor))
                    return backColor;
                var brush = style.Brush;
                if (brush != null)
                {
                    var solidBrush = brush as C1SolidBrush;
                    // Any brush that is not solid ends the search with Transparent, even if a
                    // higher ancestor has a color.
                    if (solidBrush == null)
                        return C1Colors.Transparent;

                    if (!C1Colors.IsTransparent(solidBrush.Color))
                        return solidBrush.Color;
                }
            }
            return C1Colors.Transparent;
        }

        [CLSCompliant(false)]
        protected GrapeCity.Documents.Drawing.IImage GetBrushImage(C1Brush brush, C1.Interop.Point dpi, Size size)
        {
            // Any brush type other than the three checked below leaves gcBrush null.
            GrapeCity.Documents.Drawing.Brush gcBrush = null;
            var solidBrush = brush as C1SolidBrush;
            if (solidBrush != null)
            {
                gcBrush = new GrapeCity.Documents.Drawing.SolidBrush(solidBrush.Color);
            } else
            {
                var gradientBrush = brush as C1GradientBrush;
                if (gradientBrush != null)
                {
                    // This brush type is built from its two colors only, without start or end
                    // points.
                    gcBrush = new LinearGradientBrush(gradientBrush.Color1, gradientBrush.Color2);
                } else
                {
                    var linearBrush = brush as C1LinearBrush;
                    if (linearBrush != null)
                    {
                        gcBrush = new LinearGradientBrush(linearBrush.StartColor, linearBrush.StartPoint.ToPointF(), linearBrush.EndColor, linearBrush.EndPoint.ToPointF());
                    }
                }
            }

            // The size is truncated to whole pixels, so a width of 10.7 gives a 10-pixel bitmap.
            var result = new GcBitmap((int)size.Width, (int)size.Height, false, 96, 96);
            using (var g = result.CreateGraphics(System.Drawing.Color.Transparent))
                g.FillRectangle(new Rect(Utils.ZeroPoint, size).ToRectangle(), brush: gcBrush);
            return result;
        }

        [CLSCompliant(false)]
        protected override INativeImage InternalCreateImage(IImage image)
        {
            var result = new IImageWrapper(image);
            // The wrapper stays referenced until Dispose, so the cache grows with each image
            // created.
            _imageCache.Add(result);
            return result;
        }

        [CLSCompliant(false)]
        protected override INativeImage InternalCreateImage(GcBitmap image)
        {
            // A GcBitmap takes the same path as any IImage and lands in the same cache.
            return InternalCreateImage((IImage)image);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
            {
                // The loop casts to IImageWrapper, which holds because the cache is only filled by
                // InternalCreateImage.
                foreach (IImageWrapper image in _imageCache)
                {
                    if (image != null)
                        image.Release();
                }
                _imageCache.Clear();
            }
        }

        public override void DrawRtf(object measurementGraphics, string rtf, int firstCharIndex, int length, Rect bounds, bool detectUrls, System.Drawing.Color backColor)
        {
            // The current NativeGraphics is preferred, and the measurement graphics is used only
            // if it is a GcGraphics.
            var nativeGraphics = NativeGraphics;
            var measurementGcGraphics = measurementGraphics as GcGraphics;
            if (nativeGraphics == null)
                nativeGraphics = measurementGcGraphics;

            if (nativeGraphics != null)
            {
                var graphics = new C1.Util.SvgGraphicsRendering((float)bounds.Width, (float)bounds.Height);

                var wdoc = new C1.Word.C1WordDocument();
                wdoc.ParseRtfText(rtf);

                float height = 0;
                var layoutRect = new System.Drawing.RectangleF(0, 0, (float)bounds.Width, (float)bounds.Height);
                height = wdoc.Render(graphics, layoutRect, height);

                var svgDoc = graphics.ToDocument();
                // The background is filled before the SVG is drawn, so the RTF content sits on top
                // of the back color.
                nativeGraphics.FillRectangle(bounds.ToRectangleF(), backColor);
                nativeGraphics.DrawSvg(svgDoc, bounds.ToRectangleF(), 1);
            }
            else
            {
                // In this branch both graphics are unavailable. The recursive call passes the
                // bitmap's GcGraphics, so it takes the SVG branch and draws at the bitmap origin.
                // A transparent back color is replaced with white, and the bitmap is then drawn at
                // bounds.
                using (var bitmap = new GcBitmap((int)bounds.Width, (int)bounds.Height, false, 96, 96))
                    {
                        DrawRtf(bitmap.CreateGraphics(), rtf, firstCharIndex, length, new Rect(0, 0, bounds.Width, bounds.Height), detectUrls, backColor == System.Drawing.Color.Transparent ? System.Drawing.Color.White : backColor);
                        DrawImage(bitmap, bounds);
                    }
            }
        }

        public override C1TextLayout CreateTextLayout()
        {
            // The layout receives DpiX, which is 96 here unless a subclass overrides it.
            return new C1ExportTextLayout(DpiX);
        }

        /// <summary>
        /// Gets horizontal resolution.
        /// </summary>
        public override double DpiX => 96;

        /// <summary>
        /// Gets vertical resolution.
        /// </summary>
        public override double DpiY => 96;
    }
}
