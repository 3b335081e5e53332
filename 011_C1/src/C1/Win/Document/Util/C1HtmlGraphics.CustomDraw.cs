/*
 * Lets the WinForms HTML writer draw EMF image fragments and RTF fragments itself. Each one is
 * rasterized into a GDI+ bitmap that holds its background, border and content, and that bitmap is
 * placed back at the fragment's position as a single image. CustomDraw picks the fragment kind and
 * returns true only when it handled the fragment, so default drawing runs otherwise. Both paths
 * share the same sizing steps and DrawBackground. They work from the pixel rectangles in
 * FragmentDrawParams, rescaled by the ratio of a bitmap graphics' DPI to this object's DpiX and
 * DpiY.
 */
using System;
using C1.Document;
using C1.Document.Util;

namespace C1.Win.Document.Util
{
    partial class C1HtmlGraphics
    {
        #region Rendering

        // Draws only the background and border for RenderImageFragment (EMF images only) and RenderRtfFragment,
        // and rasterizes the fragments to PNG and draws the PNGs.
        // Other fragments are left to the default drawing.
        /// <inheritdoc/>
        public override bool CustomDraw(RenderFragment rf, ref FragmentDrawParams fdp)
        {
            if (rf is RenderImageFragment rif)
            {
                var emfImage = rif.RenderObject.Image as C1Image;
                // Images that are not a C1Image, or not in EMF format, return false so default
                // drawing handles them.
                if (emfImage == null || emfImage.Format != C1ImageFormat.Emf)
                    return false;

                CustomDrawRenderImageFragment(rif, emfImage, ref fdp);
                return true;
            }

            if (rf is RenderRtfFragment rtff)
            {
                CustomDrawRenderRtfFragment(rtff, ref fdp);
                return true;
            }

            return false;
        }

        private void CustomDrawRenderImageFragment(RenderImageFragment rif, C1Image img, ref FragmentDrawParams fdp)
        {
            // Even though fragment's background and border SHOULD draw outside its content bounds, fragment
            // clipping wouldn't allow a vector to correctly draw it. Therefore must rasterize rather than just draw
            // vectors.

            C1.Interop.Size fragSize;
            C1.Interop.Point fragOffset;

            // The background clip rect, when present, bounds the bitmap; otherwise the full
            // background bounds do. fragOffset is the negated top-left corner, so offsetting any
            // rect by it moves it into bitmap coordinates.
            if (fdp.BackgroundClipRectPx.HasValue)
            {
                fragSize = fdp.BackgroundClipRectPx.Value.Size;
                fragOffset = new C1.Interop.Point(-fdp.BackgroundClipRectPx.Value.X, -fdp.BackgroundClipRectPx.Value.Y);
            }
            else
            {
                fragSize = fdp.BackgroundBoundsPx.Size;
                fragOffset = new C1.Interop.Point(-fdp.BackgroundBoundsPx.X, -fdp.BackgroundBoundsPx.Y);
            }

            float logicalDpiX, logicalDpiY;
            // The DPI of a bitmap-backed graphics sets the scale the intermediate GDI+ bitmap is
            // drawn at.
            using (var graphicsHolder = GraphicsHolder.FromBitmap())
            {
                logicalDpiX = graphicsHolder.DpiX;
                logicalDpiY = graphicsHolder.DpiY;
            }

            // Converts the pixel size to bitmap units. For example, a width of 200 px with DpiX
            // 192 and a bitmap DPI of 96 gives 200 / 192 * 96 = 100.
            var intermediateSizeDip = new C1.Interop.Size(
                fragSize.Width / DpiX * logicalDpiX,
                fragSize.Height / DpiY * logicalDpiY);

            // Width and height are rounded to whole pixels; a size that rounds to zero makes the
            // Bitmap constructor throw.
            using (var iimg = new System.Drawing.Bitmap((int)Math.Round(intermediateSizeDip.Width), (int)Math.Round(intermediateSizeDip.Height)))
            {
                using (var iimggr = System.Drawing.Graphics.FromImage(iimg))
                using (var gptx = new C1GdiGraphics(iimggr))
                {
                    // The background and border are painted first so the image lands on top of
                    // them.
                    DrawBackground(gptx, rif, ref fdp, intermediateSizeDip, fragOffset, logicalDpiX, logicalDpiY);

                    // Draw the image to the rasterized fragment.
                    var offsetContentBounds = C1.Interop.Rect.Offset(fdp.ContentBoundsPx, fragOffset);
                    var below = Convert(offsetContentBounds, DpiX, DpiY, logicalDpiX, logicalDpiY);
                    // The image is stretched to fill the content bounds converted to bitmap units.
                    gptx.DrawImage(img, below, null, ImageAlign.StretchImage);
                }

                using (var nimg = new C1Image(iimg))
                {
                    // Undoing the offset puts the bitmap back at the original position and pixel
                    // size of the clip or background rect, which reverses the DPI scaling.
                    var fdpr = new C1.Interop.Rect(-fragOffset.X, -fragOffset.Y, fragSize.Width, fragSize.Height);
                    InternalDrawImage(nimg, fdpr);
                }
            }
        }

        private void CustomDrawRenderRtfFragment(RenderRtfFragment rf, ref FragmentDrawParams fdp)
        {
            C1.Interop.Size fragSize;
            C1.Interop.Point fragOffset;

            if (fdp.BackgroundClipRectPx.HasValue)
            {
                fragSize = fdp.BackgroundClipRectPx.Value.Size;
                fragOffset = new C1.Interop.Point(-fdp.BackgroundClipRectPx.Value.X, -fdp.BackgroundClipRectPx.Value.Y);
            }
            else
            {
                fragSize = fdp.BackgroundBoundsPx.Size;
                fragOffset = new C1.Interop.Point(-fdp.BackgroundBoundsPx.X, -fdp.BackgroundBoundsPx.Y);
            }

            float logicalDpiX, logicalDpiY;
            using (var graphicsHolder = GraphicsHolder.FromBitmap())
            {
                logicalDpiX = graphicsHolder.DpiX;
                logicalDpiY = graphicsHolder.DpiY;
            }

            var intermediateSizeDip = new C1.Interop.Size(
                fragSize.Width / DpiX * logicalDpiX,
                fragSize.Height / DpiY * logicalDpiY);

            using (var iimg = new System.Drawing.Bitmap((int)Math.Round(intermediateSizeDip.Width), (int)Math.Round(intermediateSizeDip.Height)))
            {
                using (var iimggr = System.Drawing.Graphics.FromImage(iimg))
                {
                    // RTF is rendered through a Graphics built on the bitmap's HDC. That Graphics
                    // is disposed at the end of this using scope, before ReleaseHdc frees the
                    // handle.
                    using (var iimggrFromHdc = System.Drawing.Graphics.FromHdc(iimggr.GetHdc()))
                    using (var gptx = new C1GdiGraphics(iimggrFromHdc))
                    {
                        DrawBackground(gptx, rf, ref fdp, intermediateSizeDip, fragOffset, logicalDpiX, logicalDpiY);

                        var offsetContentBounds = C1.Interop.Rect.Offset(fdp.ContentBoundsPx, fragOffset);
                        var below = Convert(offsetContentBounds, DpiX, DpiY, logicalDpiX, logicalDpiY);
                        // The style's background color is passed to DrawRtf as the back color of
                        // the RTF.
                        var backColor = ((IC1Background)rf.RenderObject.Style).GetColor();
                        gptx.DrawRtf(gptx.Graphics, rf.RenderObject.Rtf, rf.FirstCharIndex, rf.Length, below, rf.RenderObject.DetectUrls, backColor);
                    }
                    iimggr.ReleaseHdc();
                }

                using (var nimg = new C1Image(iimg))
                {
                    var fdpr = new C1.Interop.Rect(-fragOffset.X, -fragOffset.Y, fragSize.Width, fragSize.Height);
                    InternalDrawImage(nimg, fdpr);
                }
            }
        }

        /// <summary>
        /// Paints into the bitmap. If the style has a background, it is drawn over the converted
        /// background bounds, clipped to the converted clip rect when one exists. Otherwise the
        /// whole bitmap is filled with the fragment's back color, with transparent replaced by
        /// white.
        /// </summary>
        private void DrawBackground(C1GdiGraphics gptx, RenderFragment rif, ref FragmentDrawParams fdp, C1.Interop.Size intermediateSizeDip, C1.Interop.Point fragOffset, float logicalDpiX, float logicalDpiY)
        {
            // Draw background and border.
            var offsetBackgroundBounds = C1.Interop.Rect.Offset(fdp.BackgroundBoundsPx, fragOffset);
            var below = Convert(offsetBackgroundBounds, DpiX, DpiY, logicalDpiX, logicalDpiY);

            C1.Interop.Rect? background = null;
            if (fdp.BackgroundClipRectPx.HasValue)
            {
                var offsetBgClip = C1.Interop.Rect.Offset(fdp.BackgroundClipRectPx.Value, fragOffset);
                var bgClipRectDip = Convert(offsetBgClip, DpiX, DpiY, logicalDpiX, logicalDpiY);
                background = bgClipRectDip;
            }

            if (rif.RenderObject.Style.HasBackground())
                gptx.DrawBackground(below, background, rif.RenderObject.Style);
            else // even a transparent background fragment must paint white for html output
            {
                var backColor = GetBackColor(rif);
                if (C1.Interop.C1Colors.IsTransparent(backColor))
                    backColor = C1.Interop.C1Colors.White; // opaque white for HTML
                gptx.FillRectangle(backColor, new C1.Interop.Rect(0, 0, intermediateSizeDip.Width, intermediateSizeDip.Height));
            }
        }
        #endregion
    }
}
