/*
 * Implements the C1Graphics drawing surface on a Direct2D device context. Shapes and gradient
 * fills use one shared solid brush and either cached or per-call stroke styles, text is drawn as
 * DirectWrite glyph runs, and clip regions map onto Direct2D's clip and layer stacks. Raster
 * images are decoded through WIC into Direct2D bitmaps. EMF metafiles are drawn by Direct2D's GDI
 * metafile support when IsWindows8_0OrHigher is set, or otherwise rendered by GDI+ into an
 * intermediate GDI-compatible bitmap. BeginGetImage and EndGetImage redirect the context to an
 * offscreen bitmap and encode the result as PNG. The ownsDevice and ownsFactories flags decide
 * which Direct2D, DirectWrite and WIC objects Dispose releases.
 */
using C1.Document;
using C1.Document.Util;
using C1.Interop;
using C1.Util.DX;
using C1.Util.DX.Direct2D;
using C1.Util.DX.DirectWrite;
using C1.Util.DX.WIC;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using GrapeCity.Documents.Common;

namespace C1.Win.Document.Util
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class C1DXGraphics : C1Graphics, IC1TextMeasurementContext, IC1DXTextLayoutOwner
    {
        #region ** fields

        /// <summary>
        /// Opaque 32-bit BGRA format whose alpha channel Direct2D ignores, for targets that are
        /// fully painted.
        /// </summary>
        internal static C1.Util.DX.Direct2D.PixelFormat OpaquePixelFormat = new C1.Util.DX.Direct2D.PixelFormat(C1.Util.DX.DXGI.Format.B8G8R8A8_UNorm, AlphaMode.Ignore);
        /// <summary>
        /// Same BGRA layout with premultiplied alpha, the form WIC and Direct2D use for transparent
        /// content.
        /// </summary>
        internal static C1.Util.DX.Direct2D.PixelFormat PremultipliedPixelFormat = new C1.Util.DX.Direct2D.PixelFormat(C1.Util.DX.DXGI.Format.B8G8R8A8_UNorm, AlphaMode.Premultiplied);

        /// <summary>
        /// Computes the OS checks once per process, so InternalCreateImage and DrawRtf can branch
        /// on plain fields.
        /// </summary>
        static C1DXGraphics()
        {
            IsWindows8_0OrHigher = Utils.IsWindows8_0OrHigher();
            IsWindows8_1OrHigher = Utils.IsWindows8_1OrHigher();
        }

        /// <summary>
        /// True only when the second constructor created the three factories; ReleaseResources
        /// disposes them only in that case.
        /// </summary>
        bool ownsFactories;

        /// <summary>
        /// Both constructors set this false, so the context and device are borrowed. It also
        /// decides whether BeginGetImage saves the previous target for later restoring.
        /// </summary>
        bool ownsDevice;

        DeviceContext context;

        C1.Util.DX.Direct2D.Factory1 d2dFactory;

        C1.Util.DX.DirectWrite.Factory dwFactory;

        ImagingFactory2 imagingFactory;

        C1.Util.DX.Direct2D.Device device;

        Bitmap1 targetBitmap;

        /// <summary>
        /// Target the context had before BeginGetImage, restored when the image session ends; it
        /// stays null when ownsDevice is set.
        /// </summary>
        C1.Util.DX.Direct2D.Image previousTarget;

        /// <summary>
        /// Single brush shared by every solid-color draw; each caller sets its color right before
        /// use.
        /// </summary>
        SolidColorBrush solidBrush;

        float printImagesScaleFactor = 1f;

        /// <summary>
        /// Lazily filled cache of default-pen stroke styles, indexed by DashStyle value minus one,
        /// with one slot fewer than the enum has values.
        /// </summary>
        StrokeStyle[] strokeStyles = new StrokeStyle[Enum.GetValues(typeof(C1.Document.DashStyle)).Length - 1];

        /// <summary>
        /// ColorF.Empty means no fill color is set, and DrawMetafile then leaves a transparent back
        /// color as it is.
        /// </summary>
        ColorF fillColor = ColorF.Empty;

        /// <summary>
        /// When true, DrawMetafile draws straight into the context's GDI DC, which needs a target
        /// that allows GDI interop.
        /// </summary>
        bool gdiCompatibleContext;

        /// <summary>
        /// Minimum capacity of the glyph buffers on first allocation.
        /// </summary>
        const int GlyphBufSize = 120;

        /// <summary>
        /// Maps fonts to DirectWrite font faces for DrawGlyphs and DrawVertGlyphs; disposed in
        /// Dispose.
        /// </summary>
        internal GrapeCity.Documents.Imaging.Windows.FontCache fontCache;

        /// <summary>
        /// Native buffers reused across glyph calls; the offsets buffer holds two floats per glyph.
        /// </summary>
        UshortMemBlock glyphIndicesBuffer;

        FloatMemBlock glyphAdvancesBuffer;

        FloatMemBlock glyphOffsetsBuffer;

        #endregion ** fields

        #region ** constructors

        /// <summary>
        /// Borrows every object passed in: neither ownership flag is set, so disposing this
        /// instance releases none of them.
        /// </summary>
        public C1DXGraphics(DeviceContext context, C1.Util.DX.Direct2D.Device device, C1.Util.DX.Direct2D.Factory1 factory, ImagingFactory2 imagingFactory, C1.Util.DX.DirectWrite.Factory dwFactoty)
        {
            this.context = context;
            this.device = device;
            this.ownsDevice = false;
            this.ownsFactories = false;
            this.d2dFactory = factory;
            this.dwFactory = dwFactoty;
            this.imagingFactory = imagingFactory;
            this.Initialize();
        }

        /// <summary>
        /// Borrows the context and device but creates its own factories, so ownsFactories is true
        /// and ReleaseResources disposes all three.
        /// </summary>
        public C1DXGraphics(DeviceContext context, C1.Util.DX.Direct2D.Device device)
        {
            this.context = context;
            this.device = device;
            this.ownsDevice = false;
            this.ownsFactories = true;
            // The factory returned by GetFactory is released at the end of the using block, after
            // QueryInterface has produced the Factory1 reference this instance keeps.
            using (var factory = context.GetFactory())
            {
                this.d2dFactory = factory.QueryInterface<C1.Util.DX.Direct2D.Factory1>();
            }
            // Uses a shared DirectWrite factory, as the FactoryType.Shared argument requests.
            this.dwFactory = C1.Util.DX.DirectWrite.Factory.Create(C1.Util.DX.DirectWrite.FactoryType.Shared);
            this.imagingFactory = ImagingFactory2.Create();
            this.Initialize();
        }

        #endregion ** constructors

        #region ** object model

        /// <summary>
        /// Set by the static constructor; selects Direct2D GDI metafile support over the GDI+
        /// fallback.
        /// </summary>
        public static readonly bool IsWindows8_0OrHigher;

        public static readonly bool IsWindows8_1OrHigher;

        public C1.Util.DX.Direct2D.Factory1 Factory
        {
            get { return this.d2dFactory; }
        }

        public C1.Util.DX.Direct2D.Device Device
        {
            get { return this.device; }
        }

        public ImagingFactory2 ImagingFactory
        {
            get { return this.imagingFactory; }
        }

        public DeviceContext Context
        {
            get { return this.context; }
        }

        public C1.Util.DX.DirectWrite.Factory DWFactory
        {
            get { return this.dwFactory; }
        }

        /// <summary>
        /// Created on first use with white, since every caller overwrites the color through
        /// SetColor before drawing.
        /// </summary>
        public SolidColorBrush SolidBrush
        {
            get
            {
                if (this.solidBrush == null)
                {
                    this.solidBrush = SolidColorBrush.Create(this.context, ColorF.White);
                }
                return this.solidBrush;
            }
        }

        /// <summary>
        /// Cached solid stroke style built with the default-pen properties of GetStrokeStyle.
        /// </summary>
        public StrokeStyle SolidPen
        {
            get { return this.GetStrokeStyle(C1.Document.DashStyle.Solid); }
        }

        /// <summary>
        /// Converts between the Direct2D 3x2 matrix and the interop matrix: M31 and M32 map to
        /// OffsetX and OffsetY. Values are narrowed to float on set.
        /// </summary>
        public override C1.Interop.Matrix Transform
        {
            get
            {
                var matrix = this.context.Transform;
                return new C1.Interop.Matrix(matrix.M11, matrix.M12, matrix.M21, matrix.M22, matrix.M31, matrix.M32);
            }
            set
            {
                var matrix = new C1.Util.DX.Matrix3x2((float)value.M11, (float)value.M12, (float)value.M21, (float)value.M22, (float)value.OffsetX, (float)value.OffsetY);
                this.context.Transform = matrix;
            }
        }

        /// <summary>
        /// Reports a fixed 96 DPI, which matches Direct2D device-independent pixels whatever the
        /// target's real DPI.
        /// </summary>
        public override double DpiX
        {
            get
            {
                return 96d;
            }
        }

        public override double DpiY
        {
            get
            {
                return 96d;
            }
        }

        /// <summary>
        /// Must be true only when the current target supports GDI interop, because DrawMetafileGdi
        /// calls QueryGdiInterop and GetDC on it.
        /// </summary>
        public bool GdiCompatibleContext
        {
            get { return gdiCompatibleContext; }
            set { gdiCompatibleContext = value; }
        }

        /// <summary>
        /// Gets or sets the background color used when rendering metafiles
        /// whose own background color is not visible.
        /// </summary>
        public C1.Util.DX.ColorF FillColor
        {
            get { return this.fillColor; }
            set { this.fillColor = value; }
        }

        /// <summary>
        /// Gets or sets the scale factor for images when printing. The default value is 1.
        /// </summary>
        public float PrintImagesScaleFactor
        {
            get { return this.printImagesScaleFactor; }
            set { this.printImagesScaleFactor = value; }
        }

        /// <summary>
        /// Explicit interface members let C1DXTextLayout get the DirectWrite factory and font names
        /// from this graphics object.
        /// </summary>
        C1.Util.DX.DirectWrite.Factory IC1DXTextLayoutOwner.Factory
        {
            get { return this.dwFactory; }
        }

        string IC1DXTextLayoutOwner.DefaultFont
        {
            get
            {
                return "Arial";
            }
        }

        string[] IC1DXTextLayoutOwner.FallbackFonts
        {
            get
            {
                return C1DXTextMeasurementContext.FallbackFonts;
            }
        }
        #endregion ** object model

        #region ** private stuff

        /// <summary>
        /// Called by both constructors after the factories are set, because C1DXTextLayout is built
        /// from this instance and reads them.
        /// </summary>
        void Initialize()
        {
            this.m_TextLayout = (C1DXTextLayout)this.CreateTextLayout();
            this.fontCache = new GrapeCity.Documents.Imaging.Windows.FontCache();
        }

        /// <summary>
        /// Builds a stroke style for a pen that IsDefaultPen rejected; the callers dispose it after
        /// a single draw.
        /// </summary>
        StrokeStyle CreateStrokeStyle(PenStyle pen)
        {
            StrokeStyleProperties sp = new StrokeStyleProperties();
            sp.StartCap = pen.StartCap;
            sp.EndCap = pen.EndCap;
            sp.DashCap = pen.DashCap;
            // Miter maps to MiterOrBevel here, whereas the cached default styles use plain Miter.
            // A LineJoin value outside the three cases keeps the struct's default.
            switch (pen.LineJoin)
            {
                case C1.Document.Util.LineJoin.Round:
                    sp.LineJoin = C1.Util.DX.Direct2D.LineJoin.Round;
                    break;
                case C1.Document.Util.LineJoin.Miter:
                    sp.LineJoin = C1.Util.DX.Direct2D.LineJoin.MiterOrBevel;
                    break;
                case C1.Document.Util.LineJoin.Bevel:
                    sp.LineJoin = C1.Util.DX.Direct2D.LineJoin.Bevel;
                    break;
            }
            sp.MiterLimit = pen.MiterLimit;
            sp.DashOffset = pen.DashOffset;

            // A custom dash pattern takes precedence, and pen.DashStyle is then ignored.
            if (pen.DashPattern != null)
            {
                sp.DashStyle = C1.Util.DX.Direct2D.DashStyle.Custom;
                return StrokeStyle.Create(this.d2dFactory, ref sp, pen.DashPattern);
            }

            // Any DashStyle not listed, including Solid, yields a solid stroke.
            switch (pen.DashStyle)
            {
                case C1.Document.DashStyle.Dash:
                    sp.DashStyle = C1.Util.DX.Direct2D.DashStyle.Dash;
                    break;
                case C1.Document.DashStyle.DashDot:
                    sp.DashStyle = C1.Util.DX.Direct2D.DashStyle.DashDot;
                    break;
                case C1.Document.DashStyle.DashDotDot:
                    sp.DashStyle = C1.Util.DX.Direct2D.DashStyle.DashDotDot;
                    break;
                case C1.Document.DashStyle.Dot:
                    sp.DashStyle = C1.Util.DX.Direct2D.DashStyle.Dot;
                    break;
                default:
                    sp.DashStyle = C1.Util.DX.Direct2D.DashStyle.Solid;
                    break;
            }
            return StrokeStyle.Create(this.d2dFactory, ref sp);
        }

        /// <summary>
        /// Returns a cached stroke style with fixed properties (miter join, limit 10, square dash
        /// caps, flat line caps). It matches exactly the pens IsDefaultPen accepts, so only the
        /// dash style varies between cache slots.
        /// </summary>
        StrokeStyle GetStrokeStyle(C1.Document.DashStyle style)
        {
            // Index is the enum value minus one; a value outside the array range throws
            // IndexOutOfRangeException before the switch's own check.
            StrokeStyle ss = this.strokeStyles[(int)style - 1];
            if (ss == null)
            {
                var sp = new StrokeStyleProperties();
                sp.LineJoin = C1.Util.DX.Direct2D.LineJoin.Miter;
                sp.MiterLimit = 10f;
                sp.DashCap = C1.Util.DX.Direct2D.CapStyle.Square;

                switch (style)
                {
                    case C1.Document.DashStyle.Dash:
                        sp.DashStyle = C1.Util.DX.Direct2D.DashStyle.Dash;
                        break;
                    case C1.Document.DashStyle.DashDot:
                        sp.DashStyle = C1.Util.DX.Direct2D.DashStyle.DashDot;
                        break;
                    case C1.Document.DashStyle.DashDotDot:
                        sp.DashStyle = C1.Util.DX.Direct2D.DashStyle.DashDotDot;
                        break;
                    case C1.Document.DashStyle.Dot:
                        sp.DashStyle = C1.Util.DX.Direct2D.DashStyle.Dot;
                        break;
                    case C1.Document.DashStyle.Solid:
                        sp.DashStyle = C1.Util.DX.Direct2D.DashStyle.Solid;
                        break;
                    default:
                        // Any value without a Direct2D dash equivalent is rejected here.
                        throw new ArgumentOutOfRangeException(nameof(style));
                }
                ss = StrokeStyle.Create(this.d2dFactory, ref sp);
                this.strokeStyles[(int)style - 1] = ss;
            }
            return ss;
        }

        /// <summary>
        /// Copies each stop's position and color into a Direct2D collection in sRGB gamma with
        /// Clamp, so areas past the first or last stop take that stop's color.
        /// </summary>
        C1.Util.DX.Direct2D.GradientStopCollection CreateGradientStops(C1.Document.GradientStopCollection stops)
        {
            var stopsDX = new C1.Util.DX.Direct2D.GradientStop[stops.Count];
            for (var i = 0; i < stopsDX.Length; i++)
            {
                stopsDX[i] = new C1.Util.DX.Direct2D.GradientStop
                {
                    Position = (float)stops[i].Position,
                    Color = new ColorF(ColorExtensions.ToDrawingColor(stops[i].Color))
                };
            }
            // The caller owns the returned collection and disposes it together with the brush
            // built from it.
            var gsc = this.context.CreateGradientStopCollection(stopsDX, stopsDX.Length, Gamma.StandardRgb, ExtendMode.Clamp);
            return gsc;
        }

        /// <summary>
        /// Maps the brush's start and end points, given as fractions of the bounds, to absolute
        /// coordinates. For example, bounds (10, 20, 100, 50) with start (0, 0) and end (1, 0) give
        /// a gradient from (10, 20) to (110, 20).
        /// </summary>
        void CreateLinearBrush(C1LinearBrush brush, C1.Interop.Rect bounds, out LinearGradientBrush dxBrush, out C1.Util.DX.Direct2D.GradientStopCollection gsc)
        {
            var lbp = new LinearGradientBrushProperties()
            {
                StartPoint = new Point2F((float)(bounds.X + brush.StartPoint.X * bounds.Width), (float)(bounds.Y + brush.StartPoint.Y * bounds.Height)),
                EndPoint = new Point2F((float)(bounds.X + brush.EndPoint.X * bounds.Width), (float)(bounds.Y + brush.EndPoint.Y * bounds.Height))
            };
            gsc = CreateGradientStops(brush.GradientStops);
            dxBrush = this.context.CreateLinearGradientBrush(lbp, null, gsc);
        }

        /// <summary>
        /// Centers the ellipse on the bounds, with radii at three quarters of the width and height.
        /// The brush center, as a fraction of the bounds, becomes the gradient origin offset from
        /// that center.
        /// </summary>
        void CreateRadialBrush(C1RadialBrush brush, C1.Interop.Rect bounds, out RadialGradientBrush dxBrush, out C1.Util.DX.Direct2D.GradientStopCollection gsc)
        {
            // Example: bounds (0, 0, 200, 100) with brush center (0.25, 0.5) give center (100,
            // 50), origin offset (-50, 0), and radii 150 and 75.
            var rbp = new RadialGradientBrushProperties()
            {
                Center = new Point2F((float)(bounds.X + bounds.Width / 2), (float)(bounds.Y + bounds.Height / 2)),
                GradientOriginOffset = new Point2F((float)(bounds.X + brush.Center.X * bounds.Width - (float)(bounds.X + bounds.Width / 2)), (float)(bounds.Y + brush.Center.Y * bounds.Height - (float)(bounds.Y + bounds.Height / 2))),
                RadiusX = (float)(bounds.Width / 2 + bounds.Width / 4),
                RadiusY = (float)(bounds.Height / 2 + bounds.Height / 4)
            };
            gsc = CreateGradientStops(brush.GradientStops);
            dxBrush = this.context.CreateRadialGradientBrush(ref rbp, null, gsc);
        }

        /// <summary>
        /// Picks one of three paths: direct GDI drawing on a GDI-compatible context, an opaque
        /// bitmap when a visible back color exists, or a supersampled transparent bitmap otherwise.
        /// </summary>
        void DrawMetafile(Metafile metafile, C1.Interop.Rect bounds, System.Drawing.Color backColor)
        {
            if (this.gdiCompatibleContext)
            {
                DrawMetafileGdi(metafile, bounds);
                return;
            }
            var matrix = this.context.Transform;
            // Pixel size uses only the scale parts of the transform. For example, width 100 with
            // M11 = 1.5 gives w = 150, rounded up.
            var w = (int)Math.Ceiling(bounds.Width * matrix.M11);
            var h = (int)Math.Ceiling(bounds.Height * matrix.M22);

            // FillColor replaces a back color only when that back color is invisible and FillColor
            // has been set.
            if (!C1Colors.IsVisible(ColorExtensions.AsColor(backColor)) && !FillColor.IsEmpty)
            {
                backColor = FillColor.ToColor();
            }
            if (C1Colors.IsVisible(ColorExtensions.AsColor(backColor)))
            {
                DrawMetafileOpaque(metafile, bounds, w, h, backColor);
            }
            else
            {
                DrawMetafileTransparent(metafile, bounds, w, h);
            }
        }

        /// <summary>
        /// Draws the metafile with GDI+ directly on the current target's DC, mapping the bounds to
        /// device pixels by hand because GDI+ does not see the Direct2D transform.
        /// </summary>
        void DrawMetafileGdi(Metafile metafile, C1.Interop.Rect bounds)
        {
            var m = this.context.Transform;
            using (var rt = this.context.QueryGdiInterop())
            {
                using (var gg = System.Drawing.Graphics.FromHdc(rt.GetDC(DeviceContextInitializeMode.Copy)))
                {
                    gg.PageUnit = GraphicsUnit.Pixel;
                    // Example: X = 10, M11 = 2 and M31 = 5 give x = 25; the width is rounded up
                    // rather than to nearest.
                    var x = (int)Math.Round(bounds.X * m.M11 + m.M31);
                    var y = (int)Math.Round(bounds.Y * m.M22 + m.M32);
                    var w = (int)Math.Ceiling(bounds.Width * m.M11);
                    var h = (int)Math.Ceiling(bounds.Height * m.M22);
                    gg.DrawImage(metafile, x, y, w, h);
                }
                // ReleaseDC comes after the GDI+ Graphics is disposed, so its drawing has reached
                // the DC before Direct2D takes the surface back.
                rt.ReleaseDC(null);
            }
        }

        /// <summary>
        /// Renders the metafile with GDI+ into a temporary opaque bitmap cleared to backColor, then
        /// draws that bitmap into the bounds on the main context.
        /// </summary>
        void DrawMetafileOpaque(Metafile metafile, C1.Interop.Rect bounds, int w, int h, System.Drawing.Color backColor)
        {
            // A separate device context on the same device is used so the main context's target
            // and drawing state stay untouched.
            var d2dDevice = this.context.GetDevice();
            var cntx = DeviceContext.Create(d2dDevice, DeviceContextOptions.None);
            // Only the local reference returned by GetDevice is released; the new context was
            // already created from it.
            d2dDevice.Dispose();
            var scale = 96f;
            // Printing quadruples both pixel dimensions and the DPI together, so the bitmap keeps
            // the same size in DIPs. For example, w = 150 becomes 600 pixels at 384 DPI, which is
            // still 150 DIPs.
            if (Printing)
            {
                scale = 384;
                w = w * 4;
                h = h * 4;
            }

            // GdiCompatible is required for the QueryGdiInterop call below; alpha is ignored since
            // the bitmap is fully cleared to an opaque color.
            var bmpProps = new BitmapProperties1(
                    new C1.Util.DX.Direct2D.PixelFormat(
                    C1.Util.DX.DXGI.Format.B8G8R8A8_UNorm,
                    AlphaMode.Ignore), scale, scale, BitmapOptions.Target | BitmapOptions.GdiCompatible);

            var bmp = Bitmap1.Create(cntx, new C1.Util.DX.Size2L(w, h), bmpProps);
            // The GDI DC is taken between BeginDraw and EndDraw, because Direct2D hands out the
            // interop DC only inside a draw session.
            cntx.SetTarget(bmp);
            cntx.BeginDraw();
            cntx.Clear(new ColorF(backColor));
            using (var rt = cntx.QueryGdiInterop())
            {
                using (var gg = System.Drawing.Graphics.FromHdc(rt.GetDC(DeviceContextInitializeMode.Copy)))
                {
                    gg.PageUnit = GraphicsUnit.Pixel;
                    gg.DrawImage(metafile, 0, 0, w, h);
                }
                rt.ReleaseDC(null);
            }
            cntx.EndDraw(false);

            // The temporary bitmap is stretched to the bounds under the main context's current
            // transform.
            this.context.DrawBitmap(bmp, new C1.Util.DX.RectF((float)bounds.X, (float)bounds.Y, (float)bounds.Width, (float)bounds.Height), 1f, BitmapInterpolationMode.Linear);
            bmp.Dispose();
            cntx.Dispose();
        }

        /// <summary>
        /// Supersamples the metafile into a transparent GDI+ bitmap, then downsamples it through
        /// GDI+ into a premultiplied Direct2D bitmap and draws that into the bounds.
        /// </summary>
        void DrawMetafileTransparent(Metafile metafile, C1.Interop.Rect bounds, int w, int h)
        {
            // The supersampling factor is 16 when printing and 4 otherwise, applied to both
            // dimensions.
            var sk = this.Printing ? 16 : 4;
            w *= sk;
            h *= sk;
            // A pixel count above 64E+6 halves the factor and both sizes once. For example,
            // printing at w = 1000 and h = 800 gives 16000 × 12800, about 204.8 million pixels,
            // which drops to factor 8 with 8000 × 6400.
            if (w * h > 64E+6)
            {
                sk /= 2;
                w /= 2;
                h /= 2;
            }
            // System.Drawing.Bitmap(w, h) creates a 32bpp ARGB bitmap, so the cleared background
            // stays transparent where the metafile draws nothing.
            using (var bmp = new System.Drawing.Bitmap(w, h))
            {
                using (var g = System.Drawing.Graphics.FromImage(bmp))
                {
                    g.PageUnit = GraphicsUnit.Pixel;
                    g.Clear(System.Drawing.Color.Transparent);
                    g.DrawImage(metafile, 0, 0, w, h);
                }

                // The DPI is the factor times 24, so the target bitmap, at a quarter of the
                // supersampled size, keeps the original DIP size. On screen the factor is 4,
                // giving 96 DPI and the original w; when printing, 384 DPI at four times the
                // pixels.
                var scale = sk * 96 / 4;
                w /= 4;
                h /= 4;
                var d2dDevice = this.context.GetDevice();
                var cntx = DeviceContext.Create(d2dDevice, DeviceContextOptions.None);
                d2dDevice.Dispose();
                var bmpProps = new BitmapProperties1(
                        new C1.Util.DX.Direct2D.PixelFormat(
                            C1.Util.DX.DXGI.Format.B8G8R8A8_UNorm,
                            AlphaMode.Premultiplied),
                        scale, scale, BitmapOptions.Target | BitmapOptions.GdiCompatible);

                var bmp2 = Bitmap1.Create(cntx, new C1.Util.DX.Size2L(w, h), bmpProps);
                cntx.SetTarget(bmp2);
                cntx.BeginDraw();
                // Clear(null) clears the temporary bitmap to transparent before GDI+ draws into
                // it.
                cntx.Clear(null);

                using (var rt = cntx.QueryGdiInterop())
                {
                    using (var g = System.Drawing.Graphics.FromHdc(rt.GetDC(DeviceContextInitializeMode.Copy)))
                    {
                        g.PageUnit = GraphicsUnit.Pixel;
                        // GDI+ does the downsampling here, drawing the large bitmap into the
                        // smaller target.
                        g.DrawImage(bmp, 0, 0, w, h);
                    }
                    rt.ReleaseDC(null);
                }
                cntx.EndDraw(false);

                this.context.DrawBitmap(bmp2, new C1.Util.DX.RectF((float)bounds.X, (float)bounds.Y, (float)bounds.Width, (float)bounds.Height), 1f, BitmapInterpolationMode.Linear);
                bmp2.Dispose();
                cntx.Dispose();
            }
        }

        /// <summary>
        /// Releases the image-session bitmaps, the brush and the stroke styles in every case.
        /// Context, device and factories are disposed only when owned, and their references are
        /// cleared either way, so the instance has no context afterwards.
        /// </summary>
        void ReleaseResources()
        {
            if (this.targetBitmap != null)
            {
                // previousTarget exists only during an image session, so it is released only
                // alongside targetBitmap.
                if (this.previousTarget != null)
                {
                    this.previousTarget.Dispose();
                    this.previousTarget = null;
                }
                this.targetBitmap.Dispose();
                this.targetBitmap = null;
            }

            if (this.context != null)
            {
                if (this.ownsDevice)
                {
                    this.context.Dispose();
                }
                this.context = null;
            }

            if (this.device != null)
            {
                if (this.ownsDevice)
                {
                    this.device.Dispose();
                }
                this.device = null;
            }

            if (this.solidBrush != null)
            {
                this.solidBrush.Dispose();
                this.solidBrush = null;
            }

            // Setting the array to null means GetStrokeStyle cannot be used after this point.
            if (this.strokeStyles != null)
            {
                foreach (var p in this.strokeStyles)
                {
                    if (p != null)
                        p.Dispose();
                }
                this.strokeStyles = null;
            }

            if (this.dwFactory != null)
            {
                if (this.ownsFactories)
                {
                    this.dwFactory.Dispose();
                }
                this.dwFactory = null;
            }

            if (this.d2dFactory != null)
            {
                if (this.ownsFactories)
                {
                    this.d2dFactory.Dispose();
                }
                this.d2dFactory = null;
            }

            if (this.imagingFactory != null)
            {
                if (this.ownsFactories)
                {
                    this.imagingFactory.Dispose();
                }
                this.imagingFactory = null;
            }
        }

        /// <summary>
        /// True when the pen matches the fixed properties GetStrokeStyle uses, so the cached style
        /// can be reused instead of building and disposing a new one.
        /// </summary>
        static bool IsDefaultPen(PenStyle pen)
        {
            return pen.StartCap == C1.Document.Util.CapStyle.Flat
                && pen.EndCap == C1.Document.Util.CapStyle.Flat
                && pen.DashCap == C1.Document.Util.CapStyle.Square
                && pen.LineJoin == C1.Document.Util.LineJoin.Miter
                && pen.MiterLimit == 10f
                && pen.DashOffset == 0f
                && pen.DashPattern == null;
        }

        static void DrawScaledImage(Bitmap1 image, DeviceContext context, C1.Interop.Rect bounds)
        {
            var bsize = image.GetSize();

            var matrix = C1.Util.DX.Matrix3x2.Scale((float)bounds.Width / bsize.Width, (float)bounds.Height / bsize.Height);
            C1.Util.DX.Matrix3x2 unsused;
            context.GetTransform(out unsused);
            matrix = matrix * unsused;
            context.SetTransform(ref matrix);
            context.DrawImage(image, InterpolationMode.HighQualityCubic, CompositeMode.SourceOver);
            context.SetTransform(ref unsused);
        }

        #endregion ** private stuff

        #region ** disposing

        /// <summary>
        /// Base cleanup runs first. With disposing true, an image session still open is ended, and
        /// the previous target restored when the device is borrowed, before ReleaseResources
        /// disposes the bitmaps.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                if (this.targetBitmap != null)
                {
                    // The previous target is restored only when EndDraw reports success.
                    if (this.context.EndDraw(true))
                    {
                        if (!this.ownsDevice)
                        {
                            this.context.SetTarget(this.previousTarget);
                        }
                    }
                }

                this.ReleaseResources();

                if (this.glyphIndicesBuffer != null)
                {
                    this.glyphIndicesBuffer.Dispose();
                    this.glyphIndicesBuffer = null;
                }
                if (this.glyphAdvancesBuffer != null)
                {
                    this.glyphAdvancesBuffer.Dispose();
                    this.glyphAdvancesBuffer = null;
                }
                if (this.glyphOffsetsBuffer != null)
                {
                    this.glyphOffsetsBuffer.Dispose();
                    this.glyphOffsetsBuffer = null;
                }
                if (this.fontCache != null)
                {
                    this.fontCache.Dispose();
                    this.fontCache = null;
                }
            }
        }

        #endregion ** disposing

        #region ** brush object model

        /// <summary>
        /// Only linear and radial brushes reach this method; any other brush type throws
        /// ArgumentException. Both kinds are built from the ellipse's bounds and disposed right
        /// after the fill.
        /// </summary>
        protected override void InternalFillEllipse(C1Brush brush, C1.Interop.Rect bounds)
        {
            var rx = (float)bounds.Width / 2f;
            var ry = (float)bounds.Height / 2f;
            var el = new C1.Util.DX.Direct2D.Ellipse(new Point2F((float)bounds.X + rx, (float)bounds.Y + ry), rx, ry);
            if (brush is C1LinearBrush lb)
            {
                LinearGradientBrush b;
                C1.Util.DX.Direct2D.GradientStopCollection s;
                this.CreateLinearBrush(lb, bounds, out b, out s);
                this.context.FillEllipse(el, b);
                b.Dispose();
                s.Dispose();
                return;
            }
            if (brush is C1RadialBrush rb)
            {
                RadialGradientBrush b;
                C1.Util.DX.Direct2D.GradientStopCollection s;
                this.CreateRadialBrush(rb, bounds, out b, out s);
                this.context.FillEllipse(el, b);
                b.Dispose();
                s.Dispose();
                return;
            }
            // The parameter name is passed as the message text, not as the paramName argument.
            throw new ArgumentException("brush");
        }

        /// <summary>
        /// Same brush dispatch as InternalFillEllipse, with the rectangle itself as the gradient
        /// reference box.
        /// </summary>
        protected override void InternalFillRectangle(C1Brush brush, C1.Interop.Rect bounds)
        {
            var lb = brush as C1LinearBrush;
            if (lb != null)
            {
                LinearGradientBrush b;
                C1.Util.DX.Direct2D.GradientStopCollection s;
                CreateLinearBrush(lb, bounds, out b, out s);
                context.FillRectangle(new RectF((float)bounds.X, (float)bounds.Y, (float)bounds.Width, (float)bounds.Height), b);
                b.Dispose();
                s.Dispose();
                return;
            }

            var rb = brush as C1RadialBrush;
            if (rb != null)
            {
                RadialGradientBrush b;
                C1.Util.DX.Direct2D.GradientStopCollection s;
                CreateRadialBrush(rb, bounds, out b, out s);
                context.FillRectangle(new RectF((float)bounds.X, (float)bounds.Y, (float)bounds.Width, (float)bounds.Height), b);
                b.Dispose();
                s.Dispose();
                return;
            }
            throw new ArgumentException("brush");
        }

        /// <summary>
        /// Gradient positions are relative to the path geometry's own bounds, computed before
        /// filling. The path must be a GeometryPath from CreatePath, or the cast throws.
        /// </summary>
        protected override void InternalFillPath(C1Brush brush, IPath path)
        {
            var lb = brush as C1LinearBrush;
            if (lb != null)
            {
                LinearGradientBrush b;
                C1.Util.DX.Direct2D.GradientStopCollection s;
                var geometry = ((GeometryPath)path).PathGeometry;
                var bounds = geometry.GetBounds();
                CreateLinearBrush(lb, new C1.Interop.Rect(bounds.X, bounds.Y, bounds.Width, bounds.Height), out b, out s);
                this.context.FillGeometry(geometry, b);
                b.Dispose();
                s.Dispose();
                return;
            }

            var rb = brush as C1RadialBrush;
            if (rb != null)
            {
                RadialGradientBrush b;
                C1.Util.DX.Direct2D.GradientStopCollection s;
                var bounds = ((GeometryPath)path).PathGeometry.GetBounds();
                CreateRadialBrush(rb, new C1.Interop.Rect(bounds.X, bounds.Y, bounds.Width, bounds.Height), out b, out s);
                context.FillGeometry(((GeometryPath)path).PathGeometry, b);
                b.Dispose();
                s.Dispose();
                return;
            }
            throw new ArgumentException("brush");
        }

        #endregion ** brush object model

        #region ** pen object model

        /// <summary>
        /// Sets the shared brush to the line color, then uses the cached stroke style for default
        /// pens and otherwise a one-off style disposed after the draw.
        /// </summary>
        protected override void InternalDrawLine(double x1, double y1, double x2, double y2, System.Drawing.Color lineColor, double lineWidth, PenStyle penStyle)
        {
            this.SolidBrush.SetColor(new ColorF(ColorExtensions.ToDrawingColor(lineColor)));
            if (IsDefaultPen(penStyle))
            {
                context.DrawLine(new Point2F((float)x1, (float)y1), new Point2F((float)x2, (float)y2), SolidBrush, (float)lineWidth, this.GetStrokeStyle(penStyle.DashStyle));
                return;
            }
            using (var ss = this.CreateStrokeStyle(penStyle))
            {
                context.DrawLine(new Point2F((float)x1, (float)y1), new Point2F((float)x2, (float)y2), SolidBrush, (float)lineWidth, ss);
            }
        }

        protected override void InternalDrawEllipse(C1.Interop.Rect bounds, System.Drawing.Color color, double lineWidth, PenStyle penStyle)
        {
            this.SolidBrush.SetColor(new ColorF(ColorExtensions.ToDrawingColor(color)));
            var rx = (float)bounds.Width / 2f;
            var ry = (float)bounds.Height / 2f;
            if (IsDefaultPen(penStyle))
            {
                context.DrawEllipse(new C1.Util.DX.Direct2D.Ellipse(new Point2F((float)bounds.X + rx, (float)bounds.Y + ry), rx, ry), SolidBrush, (float)lineWidth, this.GetStrokeStyle(penStyle.DashStyle));
                return;
            }
            using (var ss = this.CreateStrokeStyle(penStyle))
            {
                context.DrawEllipse(new C1.Util.DX.Direct2D.Ellipse(new Point2F((float)bounds.X + rx, (float)bounds.Y + ry), rx, ry), SolidBrush, (float)lineWidth, ss);
            }
        }

        protected override void InternalDrawRectangle(C1.Interop.Rect bounds, System.Drawing.Color color, double lineWidth, PenStyle penStyle)
        {
            this.SolidBrush.SetColor(new ColorF(ColorExtensions.ToDrawingColor(color)));
            if (IsDefaultPen(penStyle))
            {
                context.DrawRectangle(new RectF((float)bounds.X, (float)bounds.Y, (float)bounds.Width, (float)bounds.Height), SolidBrush, (float)lineWidth, this.GetStrokeStyle(penStyle.DashStyle));
                return;
            }
            using (var ss = this.CreateStrokeStyle(penStyle))
            {
                context.DrawRectangle(new RectF((float)bounds.X, (float)bounds.Y, (float)bounds.Width, (float)bounds.Height), SolidBrush, (float)lineWidth, ss);
            }
        }

        protected override void InternalDrawPath(IPath path, System.Drawing.Color color, double lineWidth, PenStyle penStyle)
        {
            this.SolidBrush.SetColor(new ColorF(ColorExtensions.ToDrawingColor(color)));
            if (IsDefaultPen(penStyle))
            {
                context.DrawGeometry(((GeometryPath)path).PathGeometry, SolidBrush, (float)lineWidth, this.GetStrokeStyle(penStyle.DashStyle));
                return;
            }
            using (var ss = this.CreateStrokeStyle(penStyle))
            {
                context.DrawGeometry(((GeometryPath)path).PathGeometry, SolidBrush, (float)lineWidth, ss);
            }
        }

        #endregion ** pen object model

        #region ** clipping object model

        /// <summary>
        /// Delegates to the region object; clips must be removed in reverse order of applying,
        /// because Direct2D keeps clips and layers on a stack.
        /// </summary>
        protected override void InternalSetClip(IClipRegion clipRegion)
        {
            ((ClipRegionBase)clipRegion).ApplyClip(this);
        }

        protected override void InternalRemoveClip(IClipRegion clipRegion)
        {
            ((ClipRegionBase)clipRegion).RemoveClip(this);
        }

        #endregion ** clipping object model

        #region ** images

        /// <summary>
        /// EMF images become metafile wrappers; every other format is decoded with WIC into a
        /// premultiplied Direct2D bitmap.
        /// </summary>
        [System.CLSCompliant(false)]
        protected override INativeImage InternalCreateImage(GrapeCity.Documents.Drawing.IImage image)
        {
            var img = image as C1Image;
            if (img != null && img.Format == C1ImageFormat.Emf)
            {
                var stream = img.GetData();
                // On Windows 8 and later Direct2D draws the metafile directly; earlier systems go
                // through GDI+ and DrawMetafile.
                if (IsWindows8_0OrHigher)
                {
                    return new GdiMetafileNativeImage(this.d2dFactory, stream, image.HorizontalResolution, image.VerticalResolution);
                }
                else
                {
                    return new MetafileNativeImage(stream);
                }
            }
            else
            {
                // Only the first frame is decoded, so a multi-frame image shows its first frame.
                using (var ms = new MemoryStream(C1.Document.Utils.ToBytes(image)))
                using (var stream = BitmapDecoder.Create(this.imagingFactory, ms, DecodeOptions.CacheOnDemand))
                using (var frame = stream.GetFrame(0))
                using (var converter = FormatConverter.Create(this.imagingFactory))
                {
                    // Converts to 32bpp premultiplied BGRA, matching the Direct2D bitmap format
                    // below so CreateBitmapFromWicBitmap can take it.
                    converter.Initialize(frame, C1.Util.DX.WIC.PixelFormat.Format32bppPBGRA, BitmapDitherType.None, null, 0, BitmapPaletteType.Custom);
                    double dpix, dpiy;
                    // The source resolution sets the bitmap DPI, so BitmapNativeImage.GetSize
                    // reports its size in 96-DPI units.
                    converter.GetResolution(out dpix, out dpiy);
                    var bmpProps = new BitmapProperties(
                                                    new C1.Util.DX.Direct2D.PixelFormat(
                                                            C1.Util.DX.DXGI.Format.B8G8R8A8_UNorm,
                                                            AlphaMode.Premultiplied),
                                                    (float)dpix, (float)dpiy);
                    var bmp = this.context.CreateBitmapFromWicBitmap(converter, bmpProps);
                    // When printing, the pixels are copied into a new Bitmap1 created with the
                    // Target option, and the decoded bitmap is disposed.
                    if (!Printing)
                    {
                        return new BitmapNativeImage(bmp);
                    }
                    else
                    {
                        var bmpProps2 = new BitmapProperties1(
                                new C1.Util.DX.Direct2D.PixelFormat(
                                        C1.Util.DX.DXGI.Format.B8G8R8A8_UNorm,
                                        AlphaMode.Premultiplied),
                                (float)dpix, (float)dpiy, BitmapOptions.Target);
                        var bmp2 = Bitmap1.Create(this.context, bmp.GetPixelSize(), bmpProps2);
                        bmp2.CopyFromBitmap(bmp);
                        bmp.Dispose();

                        return new BitmapNativeImage(bmp2);
                    }
                }
            }
        }

        /// <summary>
        /// Converts the bitmap to a Direct2D bitmap on this context through BitmapExtensions and
        /// wraps it.
        /// </summary>
        [System.CLSCompliant(false)]
        protected override INativeImage InternalCreateImage(GrapeCity.Documents.Imaging.GcBitmap image)
        {
            return new BitmapNativeImage(BitmapExtensions.CreateDirect2DBitmap(image, this.context));
        }

        /// <summary>
        /// Every native image here derives from NativeImage, which knows how to draw itself into
        /// this graphics.
        /// </summary>
        protected override void InternalDrawImage(INativeImage image, C1.Interop.Rect dstRect)
        {
            ((NativeImage)image).DrawInto(this, dstRect);
        }

        #endregion ** images

        #region ** geometries

        /// <summary>
        /// Clip regions only store their data; nothing is pushed until InternalSetClip applies
        /// them.
        /// </summary>
        public override IClipRegion CreateClipRegion(C1.Interop.Rect bounds)
        {
            return new RectClipRegion(bounds);
        }

        public override IClipRegion CreateClipRegion(C1.Document.Util.IPath graphicsPath)
        {
            return new PathClipRegion(graphicsPath);
        }

        /// <summary>
        /// Creates an empty Direct2D path geometry on the stored factory; callers fill it through
        /// Open.
        /// </summary>
        public override C1.Document.Util.IPath CreatePath()
        {
            return new GeometryPath(C1.Util.DX.Direct2D.PathGeometry.Create(this.d2dFactory));
        }

        #endregion ** geometries

        #region ** drawing

        /// <summary>
        /// Replaces the context without disposing the previous one; CleanUpContext clears it again.
        /// </summary>
        public void InitContext(DeviceContext context)
        {
            this.context = context;
        }

        /// <summary>
        /// Ends any open image session, restoring the previous target only if EndDraw succeeds,
        /// disposes the session bitmaps, and then drops the context reference without disposing it.
        /// </summary>
        public void CleanUpContext()
        {
            if (this.targetBitmap != null)
            {
                if (this.context.EndDraw(true))
                {
                    if (!this.ownsDevice)
                    {
                        this.context.SetTarget(this.previousTarget);
                    }
                }
                if (this.previousTarget != null)
                {
                    this.previousTarget.Dispose();
                    this.previousTarget = null;
                }

                this.targetBitmap.Dispose();
                this.targetBitmap = null;
            }

            this.context = null;
        }

        /// <summary>
        /// Starts rendering to a new offscreen bitmap. It throws if a session is already open, and
        /// EndGetImage must follow before another one starts.
        /// </summary>
        public void BeginGetImage(C1.Interop.Size pixelSize, C1.Interop.Point dpi)
        {
            if (this.targetBitmap != null)
            {
                throw new InvalidOperationException();
            }

            var bmpProps = new BitmapProperties1(
                    new C1.Util.DX.Direct2D.PixelFormat(
                    C1.Util.DX.DXGI.Format.B8G8R8A8_UNorm,
                    AlphaMode.Premultiplied),
                    (float)dpi.X, (float)dpi.Y, BitmapOptions.Target);
            // Rounds each dimension to the nearest pixel with a minimum of 1. For example, 99.5
            // becomes 100 and 0.2 becomes 1.
            var size = new C1.Util.DX.Size2L(Math.Max((int)(pixelSize.Width + .5), 1), Math.Max((int)(pixelSize.Height + .5), 1));

            this.targetBitmap = Bitmap1.Create(this.context, size, bmpProps);
            // When the device is borrowed, the current target is saved so EndGetImage or Dispose
            // can put it back.
            this.previousTarget = this.ownsDevice ? null : this.context.GetTarget();

            this.context.SetTarget(this.targetBitmap);
            this.context.BeginDraw();
            // The bitmap starts cleared to transparent.
            this.context.Clear(null);
        }

        /// <summary>
        /// Ends the session's drawing and encodes the offscreen bitmap as PNG. With
        /// beginNextGetImage it keeps the bitmap as target and calls BeginDraw again for the next
        /// image; otherwise it restores the previous target.
        /// </summary>
        [System.CLSCompliant(false)]
        public GrapeCity.Documents.Drawing.IImage EndGetImage(bool beginNextGetImage)
        {
            if (this.targetBitmap == null)
            {
                throw new InvalidOperationException();
            }

            // If EndDraw fails, every resource is released and null is returned, which leaves this
            // instance without a context.
            if (!this.context.EndDraw(true))
            {
                this.ReleaseResources();
                return null;
            }

            // WIC writes the PNG into the memory stream, using ImageEncoder on this device to pull
            // the pixels from the Direct2D bitmap.
            var format = ContainerFormatGuids.Png;

            var ms = new MemoryStream();
            var wicStream = WicStream.Create(this.imagingFactory, ms);

            var bitmapEncoder = BitmapEncoder.Create(this.imagingFactory, format);
            bitmapEncoder.Initialize(wicStream);

            var bitmapFrame = bitmapEncoder.CreateNewFrame(null);
            bitmapFrame.Initialize(null);

            // Frame, encoder and stream are committed in this order before they are disposed; the
            // frame commit must precede the encoder commit.
            var imageEncoder = ImageEncoder.Create(this.imagingFactory, this.device);
            imageEncoder.WriteFrame(this.targetBitmap, bitmapFrame);
            bitmapFrame.Commit();

            bitmapEncoder.Commit();

            imageEncoder.Dispose();
            bitmapFrame.Dispose();
            bitmapEncoder.Dispose();
            wicStream.Dispose();

            if (beginNextGetImage)
            {
                this.context.BeginDraw();
            }
            else
            {
                this.context.SetTarget(this.previousTarget);
                if (this.previousTarget != null)
                {
                    this.previousTarget.Dispose();
                    this.previousTarget = null;
                }
                this.targetBitmap.Dispose();
                this.targetBitmap = null;
            }

            // The stream is rewound so the whole PNG is read when it is converted to the returned
            // image.
            ms.Position = 0;
            return C1.Util.SvgRendering.ToImage(ms);
        }

        /// <summary>
        /// Solid-color fills reuse the shared brush after setting its color.
        /// </summary>
        public override void FillPath(System.Drawing.Color color, IPath path)
        {
            this.SolidBrush.SetColor(new ColorF(ColorExtensions.ToDrawingColor(color)));
            this.context.FillGeometry(((GeometryPath)path).PathGeometry, SolidBrush);
        }

        public override void FillRectangle(System.Drawing.Color color, C1.Interop.Rect bounds)
        {
            this.SolidBrush.SetColor(new ColorF(ColorExtensions.ToDrawingColor(color)));
            this.context.FillRectangle(new RectF((float)bounds.X, (float)bounds.Y, (float)bounds.Width, (float)bounds.Height), SolidBrush);
        }

        public override void FillEllipse(System.Drawing.Color color, C1.Interop.Rect bounds)
        {
            this.SolidBrush.SetColor(new ColorF(ColorExtensions.ToDrawingColor(color)));
            var rx = (float)bounds.Width / 2f;
            var ry = (float)bounds.Height / 2f;
            this.context.FillEllipse(new C1.Util.DX.Direct2D.Ellipse(new Point2F((float)bounds.X + rx, (float)bounds.Y + ry), rx, ry), SolidBrush);
        }

        public override C1TextLayout CreateTextLayout()
        {
            return new C1DXTextLayout(this);
        }

        /// <summary>
        /// Renders the RTF range to a metafile with GDI+ and draws it with its own size in place of
        /// the given size, scaled by the system resolution factors.
        /// </summary>
        public override void DrawRtf(object measureGraphics, string rtf, int firstCharIndex, int length, C1.Interop.Rect bounds, bool detectUrls, System.Drawing.Color backColor)
        {
            var mg = (System.Drawing.Graphics)measureGraphics;
            // Falls back to screen graphics when no measuring graphics is given.
            if (mg == null)
            {
                mg = GraphicsHolder.FromScreen().Graphics;
            }
            float xScale, yScale;
            Utils.GetSystemResolutionScaleFactors(out xScale, out yScale);

            var mfi = C1RichText.GetRtfMetafile(mg, rtf, firstCharIndex, length, bounds, detectUrls);
            // Only the position of the bounds is kept; the size comes from the metafile. It is
            // then multiplied by the scale factors, so 1.25 turns a width of 200 into 250.
            bounds.Size = (C1.Interop.Size)mfi.Size;
            bounds = new C1.Interop.Rect(bounds.X, bounds.Y, bounds.Width * xScale, bounds.Height * yScale);
            // On Windows 8 and later the metafile bytes are reloaded as a Direct2D GDI metafile
            // with the measuring graphics DPI. If Utils.GetMetafileData returns null, nothing is
            // drawn.
            if (IsWindows8_0OrHigher)
            {
                var data = Utils.GetMetafileData(mfi);
                mfi.Dispose();
                if (data != null)
                {
                    using (var stream = new MemoryStream(data))
                    using (var img = new GdiMetafileNativeImage(this.d2dFactory, stream, mg.DpiX, mg.DpiY))
                    {
                        img.DrawInto(this, bounds);
                        return;
                    }
                }
            }
            else
            {
                DrawMetafile(mfi, bounds, ColorExtensions.ToDrawingColor(backColor));
                mfi.Dispose();
            }
        }

        /// <summary>
        /// HighQuality and AntiAlias enable per-primitive antialiasing; Invalid, Default and
        /// HighSpeed turn it off. Any other value leaves the current mode unchanged.
        /// </summary>
        public override void SetSmoothingMode(SmoothingMode mode)
        {
            switch (mode)
            {
                case SmoothingMode.HighQuality:
                case SmoothingMode.AntiAlias:
                    this.context.SetAntialiasMode(AntialiasMode.PerPrimitive);
                    break;
                case SmoothingMode.Invalid:
                case SmoothingMode.Default:
                case SmoothingMode.HighSpeed:
                    this.context.SetAntialiasMode(AntialiasMode.Aliased);
                    break;
            }
        }

        /// <summary>
        /// Any non-aliased mode is reported as AntiAlias, so setting HighQuality reads back as
        /// AntiAlias.
        /// </summary>
        public override SmoothingMode GetSmoothingMode()
        {
            var mode = this.context.GetAntialiasMode();
            if (mode != AntialiasMode.Aliased)
            {
                return SmoothingMode.AntiAlias;
            }
            return SmoothingMode.HighSpeed;
        }

        /// <summary>
        /// Fills the native glyph-run struct from the caller's pointers and passes its stack
        /// address to Direct2D. The pointed-to arrays must stay valid for the call.
        /// </summary>
        public override unsafe void DrawGlyphRun(double baselineOriginX, double baselineOriginY, int glyphCount, IntPtr glyphIndices, IntPtr glyphAdvances, IntPtr glyphOffsets, IntPtr clusterMap, System.Drawing.Color foreColor, IC1TextRangeBase format, C1TextLayout textLayout, string text)
        {
            var gr = new GlyphRunDescription2()
            {
                GlyphCount = glyphCount,
                GlyphIndices = glyphIndices,
                GlyphAdvances = glyphAdvances,
                GlyphOffsets = glyphOffsets,
                FontFaceHandle = (format as TextRangeFormat).m_i(),
                FontEmSize = format.FontEmSize,
                IsSideways = (Bool)format.IsSideways,
                BidiLevel = format.BidiLevel
            };
            SolidBrush.SetColor(new ColorF(ColorExtensions.ToDrawingColor(foreColor)));
            // GDI-compatible layouts draw with GdiNatural measuring so the glyphs match the
            // positions the layout computed.
            context.DrawGlyphRun(new Point2F((float)baselineOriginX, (float)baselineOriginY), new IntPtr(&gr), SolidBrush, textLayout.GdiCompatible ? MeasuringMode.GdiNatural : MeasuringMode.Natural);
        }

        #endregion ** drawing

        /// <summary>
        /// Copies glyphs and advances into native buffers with zero offsets. It draws them at the
        /// origin with em size 1, so the matrix alone carries the font size and position.
        /// </summary>
        [CLSCompliant(false)]
        protected override unsafe void DrawGlyphs(GrapeCity.Documents.Text.Font font, System.UInt16[] glyphs, float[] glyphAdvances, string[] glyphUtf16, int length, System.Drawing.Color color, System.Numerics.Matrix3x2 matrix)
        {
            // Buffers are allocated once with at least GlyphBufSize entries and grown on demand
            // later. For example, a first call with 30 glyphs allocates 120 indices, 120 advances
            // and 240 offset floats.
            if (glyphIndicesBuffer == null)
            {
                int lenCap = Math.Max(length, GlyphBufSize);
                glyphIndicesBuffer = new UshortMemBlock(lenCap);
                glyphAdvancesBuffer = new FloatMemBlock(lenCap);
                glyphOffsetsBuffer = new FloatMemBlock(lenCap * 2);
            }
            else
            {
                glyphIndicesBuffer.EnsureHasLength(length);
                glyphAdvancesBuffer.EnsureHasLength(length);
                glyphOffsetsBuffer.EnsureHasLength(length * 2);
            }

            for (int i = 0; i < length; i++)
            {
                glyphIndicesBuffer[i] = glyphs[i];
                glyphAdvancesBuffer[i] = glyphAdvances[i];
                // Each glyph has an x and a y offset, both zero, so the advances alone place the
                // glyphs.
                glyphOffsetsBuffer[i * 2] = glyphOffsetsBuffer[i * 2 + 1] = 0;
            }

            // The saved transform is restored after drawing, because the glyph matrix below
            // replaces it rather than combining with it.
            context.GetTransform(out C1.Util.DX.Matrix3x2 saveMatrix);

            // Flip the Y axis
            var m1 = new C1.Util.DX.Matrix3x2(matrix.M11, matrix.M12, -matrix.M21, -matrix.M22, matrix.M31, matrix.M32);

            // The context's previous transform takes no part in drawing these glyphs.
            context.SetTransform(ref m1);

            // Wrap the glyph run to put on the stack
            var glyphRun = new GlyphRunDescription2()
            {
                GlyphCount = length,
                GlyphIndices = glyphIndicesBuffer.Ptr,
                GlyphAdvances = glyphAdvancesBuffer.Ptr,
                GlyphOffsets = glyphOffsetsBuffer.Ptr,
                FontFaceHandle = this.fontCache.GetFontFace(font).NativePointer,
                FontEmSize = 1f,
                IsSideways = Bool.False,
                BidiLevel = 0,
            };

            // ToArgb packs alpha, red, green and blue into one value, which ColorF reads as packed
            // ARGB.
            SolidBrush.SetColor(new ColorF((uint)color.ToArgb()));
            context.DrawGlyphRun(new C1.Util.DX.Point2F(), new IntPtr(&glyphRun), SolidBrush, MeasuringMode.Natural);

            // Restoring the transform keeps the glyph matrix from leaking into later drawing
            // calls.
            context.SetTransform(ref saveMatrix);

        }

        /// <summary>
        /// Same buffer handling as DrawGlyphs, but the glyphs are drawn sideways with a rotation
        /// applied before the flipped matrix. The vertical offsets and UTF-16 strings are not read.
        /// </summary>
        [CLSCompliant(false)]
        protected override unsafe void DrawVertGlyphs(GrapeCity.Documents.Text.Font font, System.UInt16[] glyphs, float[] glyphAdvances, float[] glyphVx, float[] glyphVy, string[] glyphUtf16, int length, System.Drawing.Color color, System.Numerics.Matrix3x2 matrix)
        {
            if (glyphIndicesBuffer == null)
            {
                int lenCap = Math.Max(length, GlyphBufSize);
                glyphIndicesBuffer = new UshortMemBlock(lenCap);
                glyphAdvancesBuffer = new FloatMemBlock(lenCap);
                glyphOffsetsBuffer = new FloatMemBlock(lenCap * 2);
            }
            else
            {
                glyphIndicesBuffer.EnsureHasLength(length);
                glyphAdvancesBuffer.EnsureHasLength(length);
                glyphOffsetsBuffer.EnsureHasLength(length * 2);
            }

            for (int i = 0; i < length; i++)
            {
                glyphIndicesBuffer[i] = glyphs[i];
                glyphAdvancesBuffer[i] = glyphAdvances[i];
                glyphOffsetsBuffer[i * 2] = glyphOffsetsBuffer[i * 2 + 1] = 0;
            }

            context.GetTransform(out C1.Util.DX.Matrix3x2 saveMatrix);

            // Flip the Y axis, rotate 90 degrees
            var m1 = new C1.Util.DX.Matrix3x2(matrix.M11, matrix.M12, -matrix.M21, -matrix.M22, matrix.M31, matrix.M32);
            var m2 = C1.Util.DX.Matrix3x2.Rotation(90);
            // Multiply(m2, m1) applies the rotation first and the flipped caller matrix
            // afterwards.
            var m3 = C1.Util.DX.Matrix3x2.Multiply(ref m2, ref m1);
            context.SetTransform(ref m3);

            // Wrap the glyph run to put on the stack
            var glyphRun = new GlyphRunDescription2()
            {
                GlyphCount = length,
                GlyphIndices = glyphIndicesBuffer.Ptr,
                GlyphAdvances = glyphAdvancesBuffer.Ptr,
                GlyphOffsets = glyphOffsetsBuffer.Ptr,
                FontFaceHandle = this.fontCache.GetFontFace(font).NativePointer,
                FontEmSize = 1f,
                IsSideways = Bool.True,
                BidiLevel = 0,
            };

            // Color conversion matches DrawGlyphs; the saved transform is restored after the draw.
            SolidBrush.SetColor(new ColorF((uint)color.ToArgb()));
            context.DrawGlyphRun(new C1.Util.DX.Point2F(), new IntPtr(&glyphRun), SolidBrush, MeasuringMode.Natural);

            context.SetTransform(ref saveMatrix);
        }

        #region ** inner classes

        /// <summary>
        /// Common base so InternalDrawImage can draw any image kind without knowing its type.
        /// </summary>
        abstract class NativeImage : INativeImage, IDisposable
        {
            public abstract C1.Interop.Size GetSize();
            public abstract void Dispose();
            public abstract void DrawInto(C1DXGraphics graphics, C1.Interop.Rect bounds);
        }

        /// <summary>
        /// Wraps a Direct2D bitmap and owns it, disposing it on Dispose.
        /// </summary>
        class BitmapNativeImage : NativeImage
        {
            C1.Util.DX.Direct2D.Bitmap bitmap;

            public BitmapNativeImage(C1.Util.DX.Direct2D.Bitmap bitmap)
            {
                this.bitmap = bitmap;
            }

            public override C1.Interop.Size GetSize()
            {
                float dpix, dpiy;
                this.bitmap.GetDpi(out dpix, out dpiy);
                var bsize = this.bitmap.GetPixelSize();
                // Converts pixels to 96-DPI units. For example, 300 pixels at 150 DPI give 192.
                return new C1.Interop.Size(96f * bsize.Width / dpix, 96f * bsize.Height / dpiy);
            }

            public override void Dispose()
            {
                if (this.bitmap != null)
                {
                    this.bitmap.Dispose();
                    this.bitmap = null;
                }
            }

            public override void DrawInto(C1DXGraphics graphics, C1.Interop.Rect bounds)
            {
                graphics.Context.DrawBitmap(this.bitmap, new C1.Util.DX.RectF((float)bounds.X, (float)bounds.Y, (float)bounds.Width, (float)bounds.Height), 1f, BitmapInterpolationMode.Linear);
            }
        }

        /// <summary>
        /// Fallback metafile wrapper for systems before Windows 8; drawing goes through
        /// DrawMetafile with a transparent back color, so FillColor can apply.
        /// </summary>
        class MetafileNativeImage : NativeImage
        {
            Metafile metafile;

            public MetafileNativeImage(MemoryStream stream)
            {
                this.metafile = (Metafile)System.Drawing.Image.FromStream(stream);
            }

            public override C1.Interop.Size GetSize()
            {
                // Below 200 DPI in both directions the size is rescaled by the screen logical DPI.
                // For example, a width of 1200 with a logical DPI of 120 gives 1200 / 120 × 96 =
                // 960; otherwise the raw pixel size is used.
                if (this.metafile.HorizontalResolution < 200 && this.metafile.VerticalResolution < 200)
                {
                    float xScale, yScale;
                    Utils.GetScreenLogicalDpi(out xScale, out yScale);
                    return new C1.Interop.Size(this.metafile.Width / xScale * 96, this.metafile.Height / yScale * 96);
                }
                return new C1.Interop.Size(this.metafile.Width, this.metafile.Height);
            }

            public override void Dispose()
            {
                if (this.metafile != null)
                {
                    this.metafile.Dispose();
                    this.metafile = null;
                }
            }

            /// <summary>
            /// Passing transparent means DrawMetafile uses FillColor when set, and the transparent
            /// path otherwise.
            /// </summary>
            public override void DrawInto(C1DXGraphics graphics, C1.Interop.Rect bounds)
            {
                graphics.DrawMetafile(this.metafile, bounds, ColorExtensions.ToDrawingColor(C1Colors.Transparent));
            }
        }

        /// <summary>
        /// Wraps a Direct2D GDI metafile with the DPI it was loaded for; that DPI only affects
        /// GetSize.
        /// </summary>
        class GdiMetafileNativeImage : NativeImage
        {
            C1.Util.DX.Direct2D.GdiMetafile metafile;
            float dpiX;
            float dpiY;

            public GdiMetafileNativeImage(C1.Util.DX.Direct2D.Factory1 factory, MemoryStream stream, float dpiX, float dpiY)
            {
                this.metafile = factory.CreateGdiMetafile(stream);
                this.dpiX = dpiX;
                this.dpiY = dpiY;
            }

            public override C1.Interop.Size GetSize()
            {
                var bounds = this.metafile.GetBounds();
                if (this.dpiX < 200f && this.dpiY < 200f)
                {
                    float xScale, yScale;
                    Utils.GetScreenLogicalDpi(out xScale, out yScale);
                    float xScale2, yScale2;
                    Utils.GetSystemResolutionScaleFactors(out xScale2, out yScale2);
                    // Example: with dpiX and the logical DPI both 96 and a scale factor of 1, the
                    // width equals the metafile bounds width.
                    return new C1.Interop.Size(bounds.Width / xScale * this.dpiX * xScale2, bounds.Height / yScale * this.dpiY * yScale2);
                }
                return new C1.Interop.Size(bounds.Width, bounds.Height);
            }

            public override void Dispose()
            {
                if (this.metafile != null)
                {
                    this.metafile.Dispose();
                    this.metafile = null;
                }
            }

            /// <summary>
            /// Scales the metafile's bounds size onto the target bounds, translates to the target
            /// position, and combines that with the current transform.
            /// </summary>
            public override void DrawInto(C1DXGraphics graphics, C1.Interop.Rect bounds)
            {
                var metafileBounds = this.metafile.GetBounds();

                var oldMatrix = graphics.context.Transform;
                var matrix = new C1.Util.DX.Matrix3x2((float)(bounds.Width / metafileBounds.Width), 0,
                                                        0, (float)(bounds.Height / metafileBounds.Height),
                                                        (float)bounds.X, (float)bounds.Y);
                // Multiplying in this order applies the local scale and offset before the existing
                // transform.
                matrix = C1.Util.DX.Matrix3x2.Multiply(ref matrix, ref oldMatrix);
                graphics.context.Transform = matrix;

                graphics.context.DrawGdiMetafile(this.metafile, null);
                graphics.context.Transform = oldMatrix; // restore the Graphics transform
            }
        }

        /// <summary>
        /// The finalizer and Dispose both route to Dispose(bool), which subclasses override; the
        /// base releases nothing.
        /// </summary>
        abstract class ClipRegionBase : IClipRegion, IDisposable
        {
            ~ClipRegionBase()
            {
                Dispose(false);
            }

            #region ** interface methods

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            protected virtual void Dispose(bool disposing)
            {
            }

            public abstract void ApplyClip(C1DXGraphics graphics);

            public abstract void RemoveClip(C1DXGraphics graphics);

            #endregion ** interface methods
        }

        /// <summary>
        /// Axis-aligned clip in the current transform's coordinates, pushed with per-primitive
        /// antialiasing.
        /// </summary>
        class RectClipRegion : ClipRegionBase
        {
            C1.Interop.Rect bounds;

            public RectClipRegion(C1.Interop.Rect bounds)
            {
                this.bounds = bounds;
            }

            /// <summary>
            /// Each ApplyClip must be matched by one RemoveClip before any outer clip is removed.
            /// </summary>
            public override void ApplyClip(C1DXGraphics graphics)
            {
                graphics.context.PushAxisAlignedClip(new RectF((float)this.bounds.X, (float)this.bounds.Y, (float)this.bounds.Width, (float)this.bounds.Height), AntialiasMode.PerPrimitive);
            }

            public override void RemoveClip(C1DXGraphics graphics)
            {
                graphics.context.PopAxisAlignedClip();
            }
        }

        /// <summary>
        /// Clips to an arbitrary path through a layer with a geometric mask; the path must be a
        /// GeometryPath.
        /// </summary>
        class PathClipRegion : ClipRegionBase
        {
            C1.Document.Util.IPath path;

            public PathClipRegion(C1.Document.Util.IPath path)
            {
                this.path = path;
            }

            /// <summary>
            /// Only drops the reference; the path is not disposed here and stays with its owner.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
                this.path = null;
            }

            public override void ApplyClip(C1DXGraphics graphics)
            {
                var path = (GeometryPath)this.path;
                var bounds = path.PathGeometry.GetBounds();
                // The content bounds are limited to the path's bounds, and full opacity keeps
                // everything inside the mask unchanged.
                var parameter = new LayerParameters
                {
                    ContentBounds = bounds,
                    Opacity = 1f,
                    MaskTransform = C1.Util.DX.Matrix3x2.Identity,
                };
                parameter.SetGeometricMask(path.PathGeometry);
                // The matching RemoveClip pops this layer; pushes and pops must nest.
                graphics.context.PushLayer(ref parameter, null);
            }

            public override void RemoveClip(C1DXGraphics graphics)
            {
                graphics.context.PopLayer();
            }
        }

        /// <summary>
        /// Adapts a Direct2D path geometry to IPath and owns the geometry it wraps.
        /// </summary>
        internal class GeometryPath : C1.Document.Util.IPath, IDisposable
        {
            C1.Util.DX.Direct2D.PathGeometry geometry;

            public GeometryPath(C1.Util.DX.Direct2D.PathGeometry geometry)
            {
                this.geometry = geometry;
            }

            public C1.Document.Util.IPathSink Open()
            {
                return new GeometryPathSink(this.geometry.Open());
            }

            /// <summary>
            /// Returns the bounds after applying the given matrix, converted to float for Direct2D.
            /// </summary>
            public C1.Interop.Rect GetBounds(C1.Interop.Matrix matrix)
            {
                var m = new C1.Util.DX.Matrix3x2((float)matrix.M11, (float)matrix.M12, (float)matrix.M21, (float)matrix.M22, (float)matrix.OffsetX, (float)matrix.OffsetY);
                var r = this.geometry.GetBounds(m);
                return new C1.Interop.Rect(r.X, r.Y, r.Width, r.Height);
            }

            public void Dispose()
            {
                if (this.geometry != null)
                {
                    this.geometry.Dispose();
                    this.geometry = null;
                }
            }

            public C1.Util.DX.Direct2D.PathGeometry PathGeometry { get { return this.geometry; } }
        }

        /// <summary>
        /// Adapts a Direct2D geometry sink to IPathSink. In Direct2D, SetFillMode must come before
        /// the first BeginFigure, and the geometry can be drawn only after Close.
        /// </summary>
        internal class GeometryPathSink : C1.Document.Util.IPathSink, IDisposable
        {
            GeometrySinkNative sink;

            public GeometryPathSink(GeometrySinkNative sink)
            {
                this.sink = sink;
            }

            /// <summary>
            /// Fill mode, figure begin and end, and Close go through SimplifiedGeometrySinkNative;
            /// segment methods use the sink directly.
            /// </summary>
            public void SetFillMode(C1.Document.Util.FillMode fillMode)
            {
                ((SimplifiedGeometrySinkNative)this.sink).SetFillMode(fillMode);
            }

            public void BeginFigure(C1.Interop.Point point, C1.Document.Util.FigureBegin figureBegin)
            {
                ((SimplifiedGeometrySinkNative)this.sink).BeginFigure(new Point2F((float)point.X, (float)point.Y), figureBegin);
            }

            public void EndFigure(C1.Document.Util.FigureEnd figureEnd)
            {
                ((SimplifiedGeometrySinkNative)this.sink).EndFigure(figureEnd);
            }

            public void AddArc(C1.Document.Util.ArcSegment segment)
            {
                var arc = new C1.Util.DX.Direct2D.ArcSegment
                {
                    ArcSize = segment.ArcSize,
                    Point = { X = (float)segment.Point.X, Y = (float)segment.Point.Y },
                    RotationAngle = segment.RotationAngle,
                    Size = { Width = (float)segment.Size.Width, Height = (float)segment.Size.Height },
                    SweepDirection = segment.SweepDirection
                };

                this.sink.AddArc(arc);
            }

            public void AddLine(C1.Interop.Point point)
            {
                this.sink.AddLine(new Point2F((float)point.X, (float)point.Y));
            }

            public void AddBeizer(C1.Interop.Point point1, C1.Interop.Point point2, C1.Interop.Point point3)
            {
                var bs = new C1.Util.DX.Direct2D.BezierSegment
                {
                    Point1 = new Point2F((float)point1.X, (float)point1.Y),
                    Point2 = new Point2F((float)point2.X, (float)point2.Y),
                    Point3 = new Point2F((float)point3.X, (float)point3.Y)
                };
                this.sink.AddBezier(bs);
            }

            public void AddQuadraticBeizer(C1.Interop.Point point1, C1.Interop.Point point2)
            {
                var qbs = new C1.Util.DX.Direct2D.QuadraticBezierSegment
                {
                    Point1 = new Point2F((float)point1.X, (float)point1.Y),
                    Point2 = new Point2F((float)point2.X, (float)point2.Y)
                };

                this.sink.AddQuadraticBezier(qbs);
            }

            public void Close()
            {
                ((SimplifiedGeometrySinkNative)this.sink).Close();
            }

            public void Dispose()
            {
                if (this.sink != null)
                {
                    this.sink.Dispose();
                    this.sink = null;
                }
            }
        }

        // to enable AddSource/BlockCopy
        struct GlyphRunDescription2
        {
            /// <summary>
            /// Field order and types follow the native DirectWrite glyph run layout, because the
            /// struct's address is passed to DrawGlyphRun as is.
            /// </summary>
            public IntPtr FontFaceHandle;
            public float FontEmSize;
            public int GlyphCount;
            public IntPtr GlyphIndices;
            public IntPtr GlyphAdvances;
            public IntPtr GlyphOffsets;
            public C1.Util.DX.Bool IsSideways;
            public int BidiLevel;
        }

        #endregion ** inner classes
    }
}
