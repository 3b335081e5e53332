/*
 * Renders chart drawing calls with Direct2D and DirectWrite into a swap chain bound to the owner
 * control's window. The constructor creates the device-independent objects (factories, target
 * bitmap properties, default text format) once, if Direct2D is supported. Device resources come
 * from CreateDeviceResources, either when the handle is created or on demand in BeginRender. They
 * are dropped when the handle is destroyed or when drawing or presenting fails. Setter calls store
 * stroke, fill, dash and font state in fields, and every draw call between BeginRender and
 * EndRender reads that state. A size change only sets a flag, and the next BeginRender resizes the
 * buffers.
 */
#pragma warning disable 649

using System;
using System.Drawing;
using System.Drawing.Imaging;
using C1.Util.DX;
using C1.Util.DX.Direct2D;
using C1.Util.DX.DirectWrite;
using C1.Util.DX.DXGI;

namespace C1.Win.Chart
{
    internal partial class DirectXRenderEngine : C1.Chart.IRenderEngine, IDisposable, C1.Chart.IValueProvider, C1.Chart.IDrawTiledImage, C1.Chart.IDrawVerticalString
    {
        private C1.Util.DX.Direct2D.Factory1 _d2dFactory;
        private C1.Util.DX.DirectWrite.Factory _dwriteFactory;
        private C1.Util.DX.DXGI.Factory2 _dxgiFactory;
        /// <summary>
        /// Starts at 96 and becomes the desktop DPI average when Direct2D is supported; the target
        /// bitmap properties and the point-to-size font conversion both use it.
        /// </summary>
        private float _dpi = 96;
        private int _width;
        private int _height;
        private C1.Util.DX.Direct2D.BitmapProperties1 _bitmapProperties;
        private C1.Util.DX.DXGI.SwapChain1 _swapChain;
        private C1.Util.DX.Direct2D.Device _device;
        private C1.Util.DX.Direct2D.DeviceContext _context;
        private C1.Util.DX.Direct2D.SolidColorBrush _strokeBrush;
        private C1.Util.DX.Direct2D.StrokeStyle _strokeStyle;
        private float _strokeThickness = 1.0f;
        private C1.Util.DX.Direct2D.Brush _fillBrush;
        private C1.Util.DX.DirectWrite.TextFormat _textFormat;
        /// <summary>
        /// Guards DisposeDeviceResources and tells BeginRender whether it must create the device
        /// resources before drawing.
        /// </summary>
        private bool _hasDeviceResources;
        /// <summary>
        /// Set by the owner's SizeChanged event and cleared in BeginRender once the buffers have
        /// been checked against the owner's size.
        /// </summary>
        private bool _sizeChanged;
        /// <summary>
        /// False only after SetStrokePattern receives an empty array; each stroke call checks it
        /// along with a non-null stroke brush.
        /// </summary>
        private bool _strokeVisible = true;
        private System.Windows.Forms.Control _owner;
        /// <summary>
        /// Records that a clip was pushed, so that SetClipRect(null) pops only when a push
        /// happened.
        /// </summary>
        private C1.Chart._Rect? _clipRect;

        public DirectXRenderEngine(System.Windows.Forms.Control owner)
        {
            // The factory is created even when Direct2D is unavailable, and every later step
            // checks IsSupported before touching other resources.
            this._d2dFactory = C1.Util.DX.Direct2D.Factory1.Create(C1.Util.DX.Direct2D.FactoryType.MultiThreaded);

            if (this._d2dFactory.IsSupported)
                this.CreateDeviceIndependentResources();

            this._owner = owner;
            this._owner.HandleCreated += this.OnOwnerHandleCreated;
            this._owner.HandleDestroyed += this.OnOwnerHandleDestroyed;
            this._owner.SizeChanged += this.OnOwnerSizeChanged;
        }

        /// <summary>
        /// Only flags the change; the buffers are resized on the next BeginRender, not inside the
        /// event.
        /// </summary>
        void OnOwnerSizeChanged(object sender, System.EventArgs e)
        {
            this._sizeChanged = true;
        }

        /// <summary>
        /// Device resources are tied to the window handle, so they are released here and rebuilt on
        /// the next HandleCreated or BeginRender.
        /// </summary>
        void OnOwnerHandleDestroyed(object sender, System.EventArgs e)
        {
            if (this._d2dFactory.IsSupported)
                this.DisposeDeviceResources();
        }

        void OnOwnerHandleCreated(object sender, System.EventArgs e)
        {
            if (this._d2dFactory.IsSupported)
                this.CreateDeviceResources(this._owner.Handle);
        }

        /// <summary>
        /// Releases device resources before the device-independent ones, and does nothing when
        /// Direct2D is unsupported.
        /// </summary>
        public void Dispose()
        {
            if (this._d2dFactory.IsSupported)
            {
                this.DisposeDeviceResources();
                this.DisposeDeviceIndependentResources();
            }
        }

        private void CreateDeviceIndependentResources()
        {
            float dpiX, dpiY;

            this._d2dFactory.GetDesktopDpi(out dpiX, out dpiY);
            // Averages the horizontal and vertical DPI, so 96 and 120 give 108.
            this._dpi = (dpiX + dpiY) * 0.5f;

            this._dwriteFactory = C1.Util.DX.DirectWrite.Factory.Create(C1.Util.DX.DirectWrite.FactoryType.Shared);
            this._dxgiFactory = C1.Util.DX.DXGI.Factory2.Create();

            // The swap-chain target is opaque, so alpha is ignored for it; images drawn onto it
            // use a premultiplied format instead.
            var pixelFormat = new C1.Util.DX.Direct2D.PixelFormat(C1.Util.DX.DXGI.Format.B8G8R8A8_UNorm, C1.Util.DX.Direct2D.AlphaMode.Ignore);
            // Target with CannotDraw marks the bitmap as something to render into, not something
            // to draw from.
            this._bitmapProperties = new BitmapProperties1(pixelFormat, this._dpi, this._dpi, BitmapOptions.Target | BitmapOptions.CannotDraw);

            var culture = System.Globalization.CultureInfo.CurrentUICulture;
            // Default text is Segoe UI at size 16 in the current UI culture's locale, until
            // SetFont replaces it.
            this._textFormat = C1.Util.DX.DirectWrite.TextFormat.Create(this._dwriteFactory, "Segoe UI", null, FontWeight.Normal, C1.Util.DX.DirectWrite.FontStyle.Normal, FontStretch.Normal, 16, culture.Name);
        }

        private void DisposeDeviceIndependentResources()
        {
            C1.Util.DX.DXUtil.Dispose(ref this._dwriteFactory);
            C1.Util.DX.DXUtil.Dispose(ref this._dxgiFactory);
            C1.Util.DX.DXUtil.Dispose(ref this._textFormat);

            // The Direct2D factory is released last, after everything else has been disposed.
            this._d2dFactory.Dispose();
        }

        private void DisposeDeviceResources()
        {
            // The flag makes repeated calls harmless, for example from HandleDestroyed followed by
            // Dispose.
            if (this._hasDeviceResources)
            {
                C1.Util.DX.DXUtil.Dispose(ref this._strokeBrush);
                C1.Util.DX.DXUtil.Dispose(ref this._strokeStyle);
                C1.Util.DX.DXUtil.Dispose(ref this._fillBrush);

                C1.Util.DX.DXUtil.Dispose(ref this._device);
                C1.Util.DX.DXUtil.Dispose(ref this._context);
                C1.Util.DX.DXUtil.Dispose(ref this._swapChain);

                this._hasDeviceResources = false;
            }
        }

        /// <summary>
        /// Returns false when the size is unchanged, so BeginRender does not force a clear;
        /// otherwise returns true after rebinding the context to the new back buffer.
        /// </summary>
        private bool ResizeBuffers(int width, int height)
        {
            if (this._width == width &&
                this._height == height)
                return false;

            this._width = width;
            this._height = height;

            // The context's target must be released first, because the swap chain cannot resize
            // buffers that are still referenced.
            this._context.SetTarget(null);
            // A buffer count of 0 keeps the existing number of buffers, and the pixel format
            // matches the one in the bitmap properties.
            this._swapChain.ResizeBuffers(0, width, height, C1.Util.DX.DXGI.Format.B8G8R8A8_UNorm, C1.Util.DX.DXGI.SwapChainFlags.None);

            // The new back buffer is wrapped as a target bitmap; the local surface and bitmap are
            // released because the context holds its own reference once SetTarget is called.
            var surface = new C1.Util.DX.DXGI.Surface2(this._swapChain.GetBuffer(0, C1.Util.DX.DXUtil.GetGuidFromType(typeof(C1.Util.DX.DXGI.Surface2))));
            var bitmap = this._context.CreateBitmap1FromDxgiSurface(surface, this._bitmapProperties);
            surface.Dispose();

            this._context.SetTarget(bitmap);
            bitmap.Dispose();
            return true;
        }

        public void BeginRender(bool clear, System.Drawing.Color backColor)
        {
            // A freshly created target holds no content, so the first frame after creation is
            // always cleared.
            if (!this._hasDeviceResources)
            {
                this.CreateDeviceResources(this._owner.Handle);
                clear = true;
            }
            else if (this._sizeChanged)
            {
                // Uses the control's outer Width and Height; the background is cleared only when
                // the caller asks for it or when the buffers actually changed size.
                clear |= this.ResizeBuffers(this._owner.Width, this._owner.Height);
                this._sizeChanged = false;
            }

            var target = this._context;
            target.BeginDraw();

            // Each frame starts aliased, and SetAntialias can switch it on for the rest of that
            // frame.
            target.SetAntialiasMode(AntialiasMode.Aliased);

            if (clear)
                target.Clear(ColorF.FromArgb(backColor.A, backColor.R, backColor.G, backColor.B));
        }

        public void EndRender()
        {
            // A failed EndDraw skips presenting; when either EndDraw or Present1 fails, the device
            // resources are discarded and the next BeginRender recreates them.
            bool success = this._context.EndDraw(true);
            if (success)
            {
                C1.Util.DX.RectL[] dirtyRects = null;
                // A sync interval of 0 with no dirty rectangles presents the whole buffer at once.
                success = this._swapChain.Present1(0, C1.Util.DX.DXGI.PresentFlags.None, dirtyRects);
            }
            if (!success)
                this.DisposeDeviceResources();
        }

        public void SetStrokeColor(int argb)
        {
            C1.Util.DX.DXUtil.Dispose(ref this._strokeBrush);
            // An argb of 0 leaves no stroke brush, so transparent black means "no stroke" and
            // every stroke call checks for null.
            this._strokeBrush = argb != 0 ? C1.Util.DX.Direct2D.SolidColorBrush.Create(this._context, C1.Util.DX.ColorF.FromArgb(argb)) : null;
        }

        public void SetStrokeThickness(double accuracyStrokeThickness)
        {
            this._strokeThickness = (float)accuracyStrokeThickness;
        }

        /// <summary>
        /// A null pattern gives a solid visible stroke, an empty array hides strokes entirely, and
        /// values such as {4, 2} become a custom dash style.
        /// </summary>
        public void SetStrokePattern(double[] strokePattern)
        {
            C1.Util.DX.DXUtil.Dispose(ref this._strokeStyle);
            this._strokeVisible = true;

            if (strokePattern != null)
            {
                var length = strokePattern.Length;
                if (length > 0)
                {
                    var dashes = new float[length];
                    for (var i = 0; i < length; i++)
                        dashes[i] = (float)strokePattern[i];

                    var prop = new C1.Util.DX.Direct2D.StrokeStyleProperties()
                    {
                        DashStyle = C1.Util.DX.Direct2D.DashStyle.Custom
                    };

                    this._strokeStyle = this._d2dFactory.CreateStrokeStyle(ref prop, dashes);
                    return;
                }

                this._strokeVisible = false;
            }
        }

        public void SetFillColor(int argb)
        {
            C1.Util.DX.DXUtil.Dispose(ref this._fillBrush);
            // As with stroke, an argb of 0 leaves no fill brush, and fill calls then paint
            // nothing.
            this._fillBrush = argb != 0 ? C1.Util.DX.Direct2D.SolidColorBrush.Create(this._context, C1.Util.DX.ColorF.FromArgb(argb)) : null;
        }

        public object SetOpacity(object value, double opacity)
        {
            return C1.Chart.RenderUtils.SetOpacity(value, opacity);
        }

        /// <summary>
        /// Values that are not System.Drawing.Font are ignored, and the current text format stays
        /// in place.
        /// </summary>
        public void SetFont(object value)
        {
            var font = value as System.Drawing.Font;
            if (font != null)
            {
                C1.Util.DX.DXUtil.Dispose(ref this._textFormat);
                // Converts points to device size with size * dpi / 72; for example, 9 pt at 120
                // DPI gives 15.
                this._textFormat = C1.Util.DX.DirectWrite.TextFormat.Create(this._dwriteFactory, font.FontFamily.Name, null,
                    (font.Bold) ? FontWeight.Bold : FontWeight.Normal,
                    font.Italic ? C1.Util.DX.DirectWrite.FontStyle.Italic : C1.Util.DX.DirectWrite.FontStyle.Normal, FontStretch.Normal, font.SizeInPoints * this._dpi / 72, System.Globalization.CultureInfo.CurrentUICulture.Name);
            };
        }

        public void DrawLine(double x1, double y1, double x2, double y2)
        {
            if ((object)this._strokeBrush != null && this._strokeVisible)
                this._context.DrawLine(new C1.Util.DX.Point2F((float)x1, (float)y1), new C1.Util.DX.Point2F((float)x2, (float)y2), this._strokeBrush, this._strokeThickness, this._strokeStyle);
        }

        /// <summary>
        /// The first coordinate pair is the start point and the rest become line segments, so fewer
        /// than two points draw nothing; ys must be at least as long as xs.
        /// </summary>
        public void DrawLines(double[] xs, double[] ys)
        {
            var length = xs.Length - 1;

            if (length > 0 && (object)this._strokeBrush != null && this._strokeVisible)
            {
                var pt = new C1.Util.DX.Point2F[length];
                for (var j = 0; j < length; j++)
                    pt[j] = new C1.Util.DX.Point2F((float)xs[j + 1], (float)ys[j + 1]);

                var geometry = this._d2dFactory.CreatePathGeometry();

                var sink = geometry.Open();
                // A hollow, open figure is stroked only, and the last point is never joined back
                // to the first.
                sink.BeginFigure(new C1.Util.DX.Point2F((float)xs[0], (float)ys[0]), FigureBegin.Hollow);
                sink.AddLines(pt);
                sink.EndFigure(FigureEnd.Open);
                sink.Close();
                C1.Util.DX.DXUtil.Dispose(ref sink);

                // The path geometry is built and released on every call; nothing is cached between
                // calls.
                this._context.DrawGeometry(geometry, this._strokeBrush, this._strokeThickness, this._strokeStyle);
                C1.Util.DX.DXUtil.Dispose(ref geometry);
            }
        }

        /// <summary>
        /// Builds one closed, filled figure from the first point plus the rest; xs needs at least
        /// one element and ys at least as many as xs.
        /// </summary>
        public void DrawPolygon(double[] xs, double[] ys)
        {
            var length = xs.Length - 1;
            var pt = new C1.Util.DX.Point2F[length];

            for (var j = 0; j < length; j++)
                pt[j] = new C1.Util.DX.Point2F((float)xs[j + 1], (float)ys[j + 1]);

            var geometry = this._d2dFactory.CreatePathGeometry();

            var sink = geometry.Open();
            sink.BeginFigure(new C1.Util.DX.Point2F((float)xs[0], (float)ys[0]), FigureBegin.Filled);
            sink.AddLines(pt);
            sink.EndFigure(FigureEnd.Closed);
            sink.Close();
            C1.Util.DX.DXUtil.Dispose(ref sink);

            // The outline is drawn before the fill, so the fill paints over the inner half of the
            // stroke.
            if ((object)this._strokeBrush != null && this._strokeVisible)
                this._context.DrawGeometry(geometry, this._strokeBrush, this._strokeThickness, this._strokeStyle);
            if ((object)this._fillBrush != null)
                this._context.FillGeometry(geometry, this._fillBrush);

            C1.Util.DX.DXUtil.Dispose(ref geometry);
        }

        /// <summary>
        /// Fills first and then outlines; when the fill is a solid color equal to the stroke color,
        /// the outline is skipped, while a gradient fill is always outlined.
        /// </summary>
        public void DrawRect(double x, double y, double width, double height)
        {
            var rect = new C1.Util.DX.RectF((float)x, (float)y, (float)width, (float)height);

            if ((object)this._fillBrush != null)
            {
                this._context.FillRectangle(rect, this._fillBrush);
                var fillColorBrush = this._fillBrush as C1.Util.DX.Direct2D.SolidColorBrush;
                if ((object)this._strokeBrush != null && ((object)fillColorBrush == null || this._strokeBrush.GetColor() != fillColorBrush.GetColor()) && _strokeVisible)
                    this._context.DrawRectangle(rect, this._strokeBrush, this._strokeThickness, this._strokeStyle);
            }
            else if ((object)this._strokeBrush != null && _strokeVisible)
                this._context.DrawRectangle(rect, this._strokeBrush, this._strokeThickness, this._strokeStyle);
        }

        public void DrawEllipse(double x, double y, double width, double height)
        {
            // Direct2D ellipses take a center and radii, so (x, y) is the center and width and
            // height are passed as radii.
            var rect = new C1.Util.DX.Direct2D.Ellipse(new Point2F((float)x, (float)y), (float)width, (float)height);

            // Unlike DrawPolygon, the fill comes first here, so the whole outline stays visible on
            // top.
            if ((object)this._fillBrush != null)
                this._context.FillEllipse(rect, this._fillBrush);
            if ((object)this._strokeBrush != null && this._strokeVisible)
                this._context.DrawEllipse(rect, this._strokeBrush, this._strokeThickness, this._strokeStyle);
        }

        /// <summary>
        /// Only System.Drawing.Bitmap is drawn; it is copied to a GPU bitmap on every call,
        /// stretched into the rectangle with linear filtering at full opacity, then released.
        /// </summary>
        public void DrawImage(object value, double x, double y, double width, double height)
        {
            var image = value as System.Drawing.Bitmap;
            if (image != null)
            {
                using (var bitmap = this.CreateBitmap(image))
                    this._context.DrawBitmap(bitmap, new C1.Util.DX.RectF((float)x, (float)y, (float)width, (float)height), 1f, BitmapInterpolationMode.Linear);
            }
        }

        public void DrawTiledImage(object value, double x, double y, double width, double height)
        {
            var image = value as System.Drawing.Bitmap;
            if (image != null)
            {
                // The tile effect repeats the full image rectangle taken from the bitmap input and
                // is composited with source-over blending.
                using (var bitmap = this.CreateBitmap(image))
                using (var effect = this._context.CreateEffect(Effect.Tile))
                {
                    effect.SetInput(0, bitmap, true);
                    effect.SetValue(0, new C1.Util.DX.RectF(0f, 0f, image.Width, image.Height));
                    this._context.DrawImage(effect, C1.Util.DX.Direct2D.InterpolationMode.Linear, C1.Util.DX.Direct2D.CompositeMode.SourceOver);
                }
            }
        }

        private C1.Util.DX.Direct2D.Bitmap CreateBitmap(System.Drawing.Bitmap image)
        {
            var props = new C1.Util.DX.Direct2D.BitmapProperties(new C1.Util.DX.Direct2D.PixelFormat(C1.Util.DX.DXGI.Format.B8G8R8A8_UNorm, C1.Util.DX.Direct2D.AlphaMode.Premultiplied));
            // Locking as 32bpp premultiplied ARGB makes GDI+ deliver pixels that match the
            // premultiplied BGRA format given in props.
            var data = image.LockBits(new System.Drawing.Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            // A 32bpp row is exactly 4 * width bytes, and the pixels must be copied before
            // UnlockBits because Scan0 is valid only while the image is locked.
            var bitmap = this._context.CreateBitmap(new C1.Util.DX.Size2L(image.Width, image.Height), data.Scan0, 4 * image.Width, props);
            image.UnlockBits(data);
            return bitmap;
        }

        public C1.Chart._Size MeasureString(string str)
        {
            // A fixed 1000x1000 layout box stands in for "unconstrained", so any measured size is
            // bounded by that box.
            var layout = C1.Util.DX.DirectWrite.TextLayout.Create(this._dwriteFactory, str, this._textFormat, 1000, 1000);
            var size = new C1.Chart._Size(layout.Metrics.Width, layout.Metrics.Height);
            C1.Util.DX.DXUtil.Dispose(ref layout);

            return size;
        }

        public C1.Chart._Size MeasureString(string str, C1.Chart._Size sizeConstraint)
        {
            // The caller's size becomes the layout box, so text is laid out and measured within
            // that width and height.
            var layout = C1.Util.DX.DirectWrite.TextLayout.Create(this._dwriteFactory, str, this._textFormat, (float)sizeConstraint.Width, (float)sizeConstraint.Height);
            var size = new C1.Chart._Size(layout.Metrics.Width, layout.Metrics.Height);
            C1.Util.DX.DXUtil.Dispose(ref layout);

            return size;
        }

        public void DrawString(string str, C1.Chart._Point start)
        {
            // The fill brush is preferred as the text color, with the stroke brush as fallback; if
            // neither is set, nothing is drawn.
            var brush = (this._fillBrush != null) ? this._fillBrush : this._strokeBrush as C1.Util.DX.Direct2D.Brush;
            if (brush != null)
            {
                var layout = C1.Util.DX.DirectWrite.TextLayout.Create(this._dwriteFactory, str, this._textFormat, 1000, 1000);
                var size = new C1.Chart._Size(layout.Metrics.Width, layout.Metrics.Height);
                // The start point is the top-left corner of the layout box.
                this._context.DrawTextLayout(new Point2F((float)start.X, (float)start.Y), layout, brush);
                C1.Util.DX.DXUtil.Dispose(ref layout);
            }
        }

        public void DrawString(string str, C1.Chart._Rect pr, C1.Chart.TextWrapping wrapping = C1.Chart.TextWrapping.NoWrap)
        {
            var brush = (this._fillBrush != null) ? this._fillBrush : this._strokeBrush as C1.Util.DX.Direct2D.Brush;
            if (brush != null)
            {
                var layout = C1.Util.DX.DirectWrite.TextLayout.Create(this._dwriteFactory, str, this._textFormat, (float)pr.Width, (float)pr.Height);
                var size = new C1.Chart._Size(layout.Metrics.Width, layout.Metrics.Height);
                // The wrapping option only decides whether drawing is clipped to the layout box;
                // the box size is pr's width and height in both cases.
                if (wrapping == C1.Chart.TextWrapping.WrapWholeWords)
                    this._context.DrawTextLayout(new Point2F((float)pr.Left, (float)pr.Top), layout, brush, DrawTextOptions.Clip);
                else
                    this._context.DrawTextLayout(new Point2F((float)pr.Left, (float)pr.Top), layout, brush);
                C1.Util.DX.DXUtil.Dispose(ref layout);
            }
        }


        /// <summary>
        /// Rotates by -angle around parent, draws with start as the bottom-left of the text by
        /// moving up one text height, then restores the transform read beforehand.
        /// </summary>
        public void DrawStringRotated(string str, C1.Chart._Point start, C1.Chart._Point parent, double angle)
        {
            C1.Util.DX.Matrix3x2 originalTransform = new C1.Util.DX.Matrix3x2();
            this._context.GetTransform(out originalTransform);

            var layout = C1.Util.DX.DirectWrite.TextLayout.Create(this._dwriteFactory, str, this._textFormat, 1000, 1000);
            var size = new C1.Chart._Size(layout.Metrics.Width, layout.Metrics.Height);

            var m1 = C1.Util.DX.Matrix3x2.Rotation(-(float)angle, new C1.Util.DX.Point2F((float)parent.X, (float)parent.Y));
            this._context.SetTransform(ref m1);
            // Unlike the other text methods, this one uses only the fill brush, with no fallback
            // to the stroke brush.
            this._context.DrawTextLayout(new C1.Util.DX.Point2F((float)start.X, (float)(start.Y - size.Height)), layout, this._fillBrush);

            this._context.SetTransform(ref originalTransform);
            C1.Util.DX.DXUtil.Dispose(ref layout);
        }

        /// <summary>
        /// Accepts an int ARGB value or a SolidBrush; null clears the stroke, and any other type
        /// leaves the current stroke unchanged.
        /// </summary>
        public void SetStroke(object value)
        {
            if (value is int)
                this.SetStrokeColor((int)value);
            else if (value is System.Drawing.SolidBrush)
                this.SetStrokeColor(((System.Drawing.SolidBrush)value).Color.ToArgb());
            else if (value == null)
            {
                C1.Util.DX.DXUtil.Dispose(ref this._strokeBrush);
                this._strokeBrush = null;
            }
        }

        /// <summary>
        /// Like SetStroke, but also accepts a two-color LinearGradientBrush; unsupported brush
        /// types leave the current fill in place.
        /// </summary>
        public void SetFill(object value)
        {
            if (value is int)
                this.SetFillColor((int)value);
            else if (value is System.Drawing.SolidBrush)
                this.SetFillColor(((System.Drawing.SolidBrush)value).Color.ToArgb());
            else if (value is System.Drawing.Drawing2D.LinearGradientBrush)
            {
                C1.Util.DX.DXUtil.Dispose(ref this._fillBrush);
                this._fillBrush = this.CreateLinearGradientBrush((System.Drawing.Drawing2D.LinearGradientBrush)value);
            }
            else if (value == null)
            {
                C1.Util.DX.DXUtil.Dispose(ref this._fillBrush);
                this._fillBrush = null;
            }
        }

        /// <summary>
        /// Every non-null rectangle pushes an aliased axis-aligned clip, and a null pops one clip
        /// only when a rectangle had been recorded.
        /// </summary>
        public void SetClipRect(C1.Chart._Rect? rect)
        {
            if (rect != null)
            {
                this._clipRect = rect;
                var r = rect.Value;
                this._context.PushAxisAlignedClip(new C1.Util.DX.RectF((float)r.Left, (float)r.Top, (float)r.Width, (float)r.Height), AntialiasMode.Aliased);
            }
            else
            {
                if (this._clipRect != null)
                    this._context.PopAxisAlignedClip();

                this._clipRect = null;
            }
        }

        private C1.Util.DX.Direct2D.LinearGradientBrush CreateLinearGradientBrush(System.Drawing.Drawing2D.LinearGradientBrush value)
        {
            // Only gradients with exactly two colors are converted; anything else returns null,
            // which leaves the fill empty.
            if (value.LinearColors != null && value.LinearColors.Length == 2)
            {
                // The gradient runs along the diagonal of the GDI+ brush rectangle, with the first
                // color at its top-left corner and the second at its bottom-right.
                var start = new Point2F(value.Rectangle.Left, value.Rectangle.Top);
                var end = new Point2F(value.Rectangle.Right, value.Rectangle.Bottom);

                var prop = new LinearGradientBrushProperties()
                {
                    StartPoint = start,
                    EndPoint = end
                };

                var stops = new GradientStop[]
                {
                    new GradientStop()
                    {
                        Color = ColorF.FromArgb(value.LinearColors[0].ToArgb()),
                        Position = 0
                    },
                    new GradientStop()
                    {
                        Color = ColorF.FromArgb(value.LinearColors[1].ToArgb()),
                        Position = 1
                    }
                };

                var collection = GradientStopCollection.Create(this._context, stops);

                var brush = C1.Util.DX.Direct2D.LinearGradientBrush.Create(this._context, prop, collection);
                return brush;
            }
            return null;
        }

        /// <summary>
        /// Answers a single setting name with 1000; every other name gets null.
        /// </summary>
        public object GetValue(string name)
        {
            if (name == "DrawPolygonBufferLength")
                return 1000;

            return null;
        }

        public void SetAntialias(bool antialias)
        {
            // Does nothing before a context exists, and BeginRender sets the mode back to aliased
            // at the start of each frame.
            if ((object)this._context != null)
                this._context.SetAntialiasMode(antialias ? AntialiasMode.PerPrimitive : AntialiasMode.Aliased);
        }

        /// <summary>
        /// Switches the shared text format to top-to-bottom reading for one measurement, then sets
        /// flow TopToBottom and reading LeftToRight before returning.
        /// </summary>
        public C1.Chart._Size MeasureVerticalString(string str)
        {
            this._textFormat.SetReadingDirection(ReadingDirection.TopToBottom);
            this._textFormat.SetFlowDirection(FlowDirection.LeftToRight);
            var layout = C1.Util.DX.DirectWrite.TextLayout.Create(this._dwriteFactory, str, this._textFormat, 1000, 1000);
            var size = new C1.Chart._Size(layout.Metrics.Width, layout.Metrics.Height);
            C1.Util.DX.DXUtil.Dispose(ref layout);
            this._textFormat.SetFlowDirection(FlowDirection.TopToBottom);
            this._textFormat.SetReadingDirection(ReadingDirection.LeftToRight);

            return size;
        }

        public void DrawVerticalString(string str, C1.Chart._Point start)
        {
            // Uses the same brush choice as DrawString, and changes the text format's directions
            // only when something will actually be drawn.
            var brush = (this._fillBrush != null) ? this._fillBrush : this._strokeBrush as C1.Util.DX.Direct2D.Brush;
            if (brush != null)
            {
                this._textFormat.SetReadingDirection(ReadingDirection.TopToBottom);
                this._textFormat.SetFlowDirection(FlowDirection.LeftToRight);
                var layout = C1.Util.DX.DirectWrite.TextLayout.Create(this._dwriteFactory, str, this._textFormat, 1000, 1000);
                var size = new C1.Chart._Size(layout.Metrics.Width, layout.Metrics.Height);
                this._context.DrawTextLayout(new Point2F((float)start.X, (float)start.Y), layout, brush);
                C1.Util.DX.DXUtil.Dispose(ref layout);
                this._textFormat.SetFlowDirection(FlowDirection.TopToBottom);
                this._textFormat.SetReadingDirection(ReadingDirection.LeftToRight);
            }
        }
    }
}
