using C1.Interop;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using PointF = System.Drawing.PointF;
using RectangleF = System.Drawing.RectangleF;
using Size = C1.Interop.Size;
using Point = C1.Interop.Point;
using Color = System.Drawing.Color;
using GrapeCity.Documents.Imaging;
using GrapeCity.Documents.Drawing;
using SB = GrapeCity.Documents.Drawing.SolidBrush;
using Brush = GrapeCity.Documents.Drawing.Brush;
using System.Numerics;

namespace C1.Document.Util
{
    /// <summary>
    /// Base class for concrete classes (e.g. APdf and FlexChart) used to export C1Graphics content.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class C1ExportGraphicsBase : C1Graphics
    {
        private List<INativeImage> _imageList;

        /// <summary>
        /// Initializes a new instance of the C1ExportGraphicsBase class
        /// </summary>
        public C1ExportGraphicsBase()
        {
            _imageList = new List<INativeImage>();
            // CreateTextLayout is virtual and called from the constructor, so a derived override
            // runs before the derived constructor body.
            m_TextLayout = CreateTextLayout();
        }

        /// <summary>
        /// Converts the given rectangle from the speified DPI to corresponding DPI.
        /// </summary>
        /// <param name="value">The rectangle to be converted.</param>
        /// <param name="fromDpiX">The source horizontal DPI.</param>
        /// <param name="fromDpiY">The source vertical DPI.</param>
        /// <param name="toDpiX">The target horizontal DPI.</param>
        /// <param name="toDpiY">The target vertical DPI.</param>
        /// <returns>The converted rectangle.</returns>
        protected Rect Convert(Rect value, double fromDpiX, double fromDpiY, double toDpiX, double toDpiY)
        {
            // Each axis is scaled by its own DPI ratio. For example, X = 192 at 96 DPI becomes 192
            // / 96 * 72 = 144 at 72 DPI. A zero source DPI yields infinity or NaN.
            return new Rect(
                value.X / fromDpiX * toDpiX,
                value.Y / fromDpiY * toDpiY,
                value.Width / fromDpiX * toDpiX,
                value.Height / fromDpiY * toDpiY);
        }

        /// <summary>
        /// Gets the back color from backgound behind the given render fragment.
        /// </summary>
        /// <param name="rf">The render fragment to work with.</param>
        /// <returns>The back color as a <see cref="Color"/> object.</returns>
        protected Color GetBackColor(RenderFragment rf)
        {
            // Walks up from the parent, so the fragment's own style is never checked. The first
            // ancestor with a non-transparent BackColor or solid brush colour wins, and BackColor
            // is checked before Brush at each level. A non-solid brush ends the search with
            // Transparent, because it has no single colour. Reaching the root also gives
            // Transparent.
            while (rf.ParentFragment != null)
            {
                rf = rf.ParentFragment;
                var style = rf.RenderObject.Style;
                Color color = style.BackColor;
                if (!C1Colors.IsTransparent(color))
                    return color;
                var brush = style.Brush;
                if (brush != null)
                {
                    var solid = brush as C1SolidBrush;
                    if (solid == null)
                        return C1Colors.Transparent;
                    color = solid.Color;
                    if (!C1Colors.IsTransparent(color))
                        return color;
                }
            }
            return C1Colors.Transparent;
        }

        /// <summary>
        /// Creates an image of the specified size filled with the specified brush.
        /// </summary>
        /// <param name="brush">The brush used to fill the image.</param>
        /// <param name="dpi">The resolution.</param>
        /// <param name="size">The size of the image in pixels.</param>
        /// <returns>The created image.</returns>
        protected IImage GetBrushImage(C1Brush brush, Point dpi, Size size)
        {
            // Width and height are truncated to whole pixels, so 10.7 becomes 10. The bitmap
            // starts transparent, so it stays clear wherever the fill does not paint.
            var bmp = new GcBitmap((int)size.Width, (int)size.Height, false);
            using (var gcGraphics = bmp.CreateGraphics(System.Drawing.Color.Transparent))
            {
                Brush b = null;
                var solid = brush as C1SolidBrush;
                if (solid != null)
                {
                    b = new SB(solid.Color);
                }
                else
                {
                    var lgb = brush as C1GradientBrush;
                    if (lgb != null)
                    {
                        // Only the two colours are passed here, so the gradient direction is the
                        // library default.
                        b = new GrapeCity.Documents.Drawing.LinearGradientBrush(lgb.Color1, lgb.Color2);
                    }
                    else
                    {
                        var lb = brush as C1LinearBrush;
                        if (lb != null)
                        {
                            // The start and end points are passed as they are, in the same
                            // coordinate space as the bitmap pixels.
                            b = new GrapeCity.Documents.Drawing.LinearGradientBrush(
                                lb.StartColor, lb.StartPoint.ToPointF(),
                                lb.EndColor, lb.EndPoint.ToPointF());
                        }
                    }
                }

                // Fills the whole bitmap from the origin to its full pixel size.
                gcGraphics.FillRectangle(new Rect(Utils.ZeroPoint, size).ToRectangle(), b);
            }

            return bmp;
        }

        /// <summary>
        /// Stores the given image in internal list (to avoid garbage collection) and returns a converted value.
        /// </summary>
        /// <param name="image">The image to be converted.</param>
        /// <returns>The converted value.</returns>
        protected override INativeImage InternalCreateImage(IImage image)
        {
            var iImage = new IImageWrapper(image);
            // Keeps a reference to every wrapper until Dispose, so the images stay reachable for
            // as long as exported content may refer to them.
            _imageList.Add(iImage);

            return iImage;
        }

        protected override INativeImage InternalCreateImage(GcBitmap image)
        {
            // The cast selects the IImage overload. Without it, this call would resolve to this
            // same overload and recurse forever.
            return InternalCreateImage((IImage)image);
        }

        /// <summary>
        /// Releases all resources occupied by the object.
        /// </summary>
        /// <param name="disposing">False finalization, true if called by user.</param>
        protected override void Dispose(bool disposing)
        {
            // The base class is disposed first. The list is touched only when disposing is true,
            // because a finalizer must not use other managed objects.
            base.Dispose(disposing);
            if (disposing)
            {
                foreach (var image in _imageList)
                {
                    if (image != null)
                        ((IImageWrapper)image).Release();
                }
                _imageList.Clear();
            }
        }

        /// <summary>
        /// Creates the text layout.
        /// </summary>
        /// <returns>The crated text layout as a <see cref="C1TextLayout"/> object.</returns>
        public override C1TextLayout CreateTextLayout()
        {
            return new C1ExportTextLayout(DpiX);
        }

        /// <summary>
        /// Gets the horizontal DPI. Returns 96.
        /// </summary>
        public override double DpiX
        {
            get
            {
                // The resolution is fixed at 96 regardless of the output device. The text layout
                // and DPI conversions depend on this value.
                return 96.0;
            }
        }

        /// <summary>
        /// Gets the vertical DPI. Returns 96.
        /// </summary>
        public override double DpiY
        {
            get
            {
                return 96.0;
            }
        }
    }

    public class IImageWrapper : INativeImage, IDisposable
    {
          /// <summary>
        /// Initializes a new instance of the <see cref="IImageWrapper"/> class, using the specified data.
        /// </summary>
        /// <param name="image">The object that represents image data.</param>
        public IImageWrapper(IImage image)
        {
            _image = image;
        }

        IImage _image;

        internal void Release()
        {
        }

        /// <summary>
        /// Technological implementation required for disposing right after the usage.
        /// </summary>
        public void Dispose()
        {

        }

        /// <summary>
        /// Gets the size in pixels of the wrapped image.
        /// </summary>
        /// <returns>The image size.</returns>
        public Size GetSize()
        {
            // Reports the wrapped image's size in pixels.
            return new Size(_image.Width, _image.Height);
        }


        public GrapeCity.Documents.Drawing.IImage Instance
        {
            get
            {
                return _image;
            }
        }

        public void Draw(GcGraphics graphics, Rect dstRect)
        {
            graphics.DrawImage(_image, dstRect.ToRectangleF(), dstRect.ToRectangleF(), ImageAlign.ScaleImage, 1f);
        }
    }
}
