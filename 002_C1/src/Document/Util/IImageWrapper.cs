using System;
using C1.Interop;

namespace C1.Document.Util
{
    /// <summary>
    /// Defines an abstraction layer for native image structures.
    /// </summary>
    public class IImageWrapper : INativeImage, IDisposable
    {
        private GrapeCity.Documents.Drawing.IImage _image;

        /// <summary>
        /// Initializes a new instance of the <see cref="IImageWrapper"/> class.
        /// </summary>
        /// <param name="image">Native image used to initialize the class.</param>
        [CLSCompliant(false)]
        public IImageWrapper(GrapeCity.Documents.Drawing.IImage image)
        {
            // The image is stored as given, with no null check; GetSize and Draw dereference it.
            _image = image;
        }

        internal void Release()
        {
        }

        /// <summary>
        /// Releases resources held by this instance.
        /// </summary>
        public void Dispose()
        {

        }

        /// <summary>
        /// Gets image size.
        /// </summary>
        public Size GetSize()
        {
            // The size is taken from the image's own width and height, not scaled by any DPI.
            return new Size(_image.Width, _image.Height);
        }

        /// <summary>
        /// Gets native image.
        /// </summary>
        [CLSCompliant(false)]
        public GrapeCity.Documents.Drawing.IImage Instance => _image;

        [CLSCompliant(false)]
        public void Draw(GrapeCity.Documents.Drawing.GcGraphics graphics, Rect dstRect)
        {
            // The same rectangle is passed for both rectangle arguments of DrawImage.
            graphics.DrawImage(_image, dstRect.ToRectangleF(), dstRect.ToRectangleF());
        }
    }
}
