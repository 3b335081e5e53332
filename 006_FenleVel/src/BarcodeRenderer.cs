/*
 * Renders barcodes with GDI+ by driving a C1.BarCode.BarEngine, first to measure a symbol and then
 * to draw it into a rectangle, including GS1 composite symbols and UPC/EAN supplements.
 * MeasureBarcode builds a BarcodeLayout in device units. DrawBarcode fits that layout to the
 * target per the size mode, scales it if needed, and places it with ComputePlacement. It then
 * draws through a DrawDevice that rotates the Graphics about the symbol centre for
 * non-left-to-right directions. The engines are cached per renderer and reconfigured from Options
 * on every Get call, so per-call tweaks to them never carry over. Any failure is shown as a red
 * message over the target rectangle.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using C1.BarCode;
using C1.FenleVel;
using C1.Util.Win;
using Point = C1.Win.Interop.Point;
using Rect = C1.Win.Interop.Rect;
using Size = C1.Win.Interop.Size;

#nullable disable
internal class BarcodeRenderer
{
    /// <summary>
    /// Shared by all instances for DrawMessage; the static constructor finishes MessageFormat
    /// before first use.
    /// </summary>
    private static readonly Font MessageFont = new Font(FontFamily.GenericSerif, 12f);
    private static readonly Brush MessageBrush = Brushes.Red;
    private static readonly Brush MessageBackBrush = Brushes.White;
    /// <summary>
    /// Copied from the typographic format so the alignment and trimming changes below do not alter
    /// the shared StringFormat.GenericTypographic.
    /// </summary>
    private static readonly StringFormat MessageFormat = new StringFormat(StringFormat.GenericTypographic);
    /// <summary>
    /// Source of Options, CodeType, the caption font (jxc) and the bar colour (epb); the renderer
    /// reads it on each call and never replaces it.
    /// </summary>
    private RenderContext2 _context;
    /// <summary>
    /// Target surface; its DPI drives every twips-to-device conversion, and DrawDevice temporarily
    /// changes its Transform.
    /// </summary>
    private Graphics _graphics;
    /// <summary>
    /// Created lazily by GetEngine and GetCompositeEngine; each call rewrites their settings, which
    /// undoes changes made during an earlier measure or draw.
    /// </summary>
    private C1.BarCode.BarEngine _engine;
    private C1.BarCode.BarEngine _compositeEngine;

    static BarcodeRenderer()
    {
        // Message text starts at the left, sits vertically centred in the rectangle, and ends in
        // an ellipsis when it does not fit.
        MessageFormat.Alignment = StringAlignment.Near;
        MessageFormat.LineAlignment = StringAlignment.Center;
        MessageFormat.Trimming = StringTrimming.EllipsisCharacter;
    }

    public BarcodeRenderer(RenderContext2 context, Graphics graphics)
    {
        this._context = context;
        this._graphics = graphics;
    }

    public C1.FenleVel.BarcodeOptions Options => this._context.vwh;

    public C1.BarCode.CodeType CodeType => this._context.cxt;

    /// <summary>
    /// Returns the bar module width in device pixels. A positive configured ModuleSize wins;
    /// otherwise a default in twips is chosen by code type, and the first matching test decides.
    /// Twips convert at DpiX and are rounded: at 96 DPI, 15 twips gives 1 pixel, 30 gives 2, 45
    /// gives 3, 60 gives 4 and 75 gives 5. At 300 DPI, 15 twips gives 3.125, which rounds to 3.
    /// </summary>
    private double GetModuleSize()
    {
        double num;
        if (this.Options.SizeOptions.ModuleSize > 0.0)
            num = this.Options.SizeOptions.ModuleSize;
        else if (C1.BarCode.BarEngine.IsMatrixBarcode(this.CodeType))
            num = 75.0;
        else if (C1.BarCode.BarEngine.IsCompositeBarcode(this.CodeType, this.Options.GS1Composite))
            num = 45.0;
        else if (C1.BarCode.BarEngine.IsRssStackedBarcode(this.CodeType))
            num = 60.0;
        else if (this.CodeType == C1.BarCode.CodeType.PDF417)
            num = 45.0;
        else if (this.CodeType == C1.BarCode.CodeType.Code128 || this.CodeType == C1.BarCode.CodeType.Code128Auto)
            num = 30.0;
        else
            num = 15.0;
        return (float) Math.Round(BarcodeRenderer.TwipsToDeviceUnits(num, this._graphics.DpiX));
    }

    /// <summary>
    /// Configures the engine for the 2D composite component. It selects CCA or CCB from
    /// Options.GS1Composite.Type; any other type leaves the engine's CodeType as it was. The column
    /// setting comes from the primary code type. The fixed module size is reset here on each call,
    /// so the scale factor DrawBarcode multiplies into it never accumulates across draws.
    /// </summary>
    private C1.BarCode.BarEngine GetCompositeEngine()
    {
        BarcodeRenderer renderer = this;
        C1.BarCode.BarEngine barEngine = this._compositeEngine ?? new C1.BarCode.BarEngine();
        C1.BarCode.BarEngine barEngine1;
        C1.BarCode.BarEngine barEngine2 = barEngine1 = barEngine;
        renderer._compositeEngine = barEngine;
        switch (this.Options.GS1Composite.Type)
        {
            case GS1CompositeType.CCA:
                barEngine1.CodeType = BarStyle.GS1DatabarCompositeCCA;
                break;
            case GS1CompositeType.CCB:
                barEngine1.CodeType = BarStyle.GS1DatabarCompositeCCB;
                break;
        }
        barEngine1.GS1CompositeColumn = GS1CompositeOptions.GetCompositeColumn(this.CodeType);
        barEngine2.IsAutoModuleSize = false;
        barEngine1.FixedModuleSize = (double) (float) this.GetModuleSize();
        return barEngine1;
    }

    /// <summary>
    /// Configures the primary engine from Options on every call, so one cached engine always
    /// reflects current settings. Bar height converts from twips at DpiY, while module width uses
    /// DpiX. Code128 gets a fixed 96 DPI and the module size truncated to an int. The engine is
    /// marked CCA whenever the code is composite; the CCA/CCB choice for the secondary symbol is
    /// made only in GetCompositeEngine.
    /// </summary>
    private C1.BarCode.BarEngine GetEngine()
    {
        BarcodeRenderer renderer = this;
        C1.BarCode.BarEngine barEngine = this._engine ?? new C1.BarCode.BarEngine();
        C1.BarCode.BarEngine barEngine1 = barEngine;
        renderer._engine = barEngine;
        barEngine1.BarWidth = (float) this.GetModuleSize();
        barEngine1.NWRatio = (float) this.Options.SizeOptions.NarrowWideRatio;
        barEngine1.BarHeight = Math.Round(BarcodeRenderer.TwipsToDeviceUnits(this.Options.SizeOptions.BarHeight, this._graphics.DpiY));
        barEngine1.Code128Dpi = 96;
        barEngine1.IsAutoModuleSize = false;
        barEngine1.FixedModuleSize = (double) (float) this.GetModuleSize();
        barEngine1.Code128ModuleSize = (int) barEngine1.FixedModuleSize;
        C1.BarCode.BarEngine barEngine2 = barEngine1;
        barEngine1.GS1CompositeType = C1.BarCode.BarEngine.IsCompositeBarcode(this.CodeType, this.Options.GS1Composite) ? GS1CompositeType.CCA : GS1CompositeType.None;
        barEngine2.CodeType = this.CodeType;
        barEngine2.TextAlign = this.Options.TextAlign;
        barEngine2.CaptionPos = this.Options.CaptionPosition;
        barEngine2.CaptionGrouping = this.Options.CaptionGrouping;
        barEngine2.CheckSumEnabled = this.Options.CheckSumEnabled;
        barEngine2.PDF417Col = this.Options.PDF417.Column;
        barEngine2.PDF417Row = this.Options.PDF417.Row;
        barEngine2.PDF417ErrorLevel = this.Options.PDF417.ErrorLevel;
        barEngine2.PDF417Type = (int) this.Options.PDF417.Type;
        barEngine2.MicroPDF417CompactionMode = this.Options.MicroPDF417.CompactionMode;
        barEngine2.MicroPDF417FileID = this.Options.MicroPDF417.FileID;
        barEngine2.MicroPDF417SegmentCount = this.Options.MicroPDF417.SegmentCount;
        barEngine2.MicroPDF417SegmentIndex = this.Options.MicroPDF417.SegmentIndex;
        barEngine2.MicroPDF417Version = this.Options.MicroPDF417.Version;
        barEngine2.QRCodeModel = (int) this.Options.QRCode.Model;
        barEngine2.QRCodeMask = (int) this.Options.QRCode.Mask;
        barEngine2.QRVersion = this.Options.QRCode.Version;
        barEngine2.QRConnection = this.Options.QRCode.Connection;
        barEngine2.QRConnectionNo = this.Options.QRCode.ConnectionNumber;
        barEngine2.QRErrorLevel = (int) this.Options.QRCode.ErrorLevel;
        barEngine2.QRCodeEncoding = this.Options.QRCode.Encoding;
        barEngine2.Code49Group = this.Options.Code49.Group;
        barEngine2.Code49Grouping = this.Options.Code49.Grouping;
        barEngine2.RSSRowCount = this.Options.RssExpandedStacked.RowCount;
        barEngine2.DataMatrixEcc000_140SymbolSize = this.Options.DataMatrix.Ecc000_140SymbolSize;
        barEngine2.DataMatrixEcc200EncodingMode = this.Options.DataMatrix.Ecc200EncodingMode;
        barEngine2.DataMatrixEcc200SymbolSize = this.Options.DataMatrix.Ecc200SymbolSize;
        barEngine2.DataMatrixEccMode = this.Options.DataMatrix.EccMode;
        barEngine2.DataMatrixFileIdentifier = this.Options.DataMatrix.FileIdentifier;
        barEngine2.DataMatrixStructureNumber = this.Options.DataMatrix.StructureNumber;
        barEngine2.DataMatrixStructuredAppend = this.Options.DataMatrix.StructuredAppend;
        return barEngine2;
    }

    /// <summary>
    /// Returns the on-page footprint: when Options.p_b is set, width and height of the measured
    /// extent are swapped.
    /// </summary>
    public Size GetBarcodeSize(string text)
    {
        BarcodeLayout layout = this.MeasureBarcode(text);
        return this.Options.p_b ? new Size(layout.Extent.Height, layout.Extent.Width) : layout.Extent;
    }

    /// <summary>
    /// Computes the unrotated layout in device pixels. For composites, the secondary symbol sits on
    /// top at SecondaryOffset and the primary below it at SecondaryTop, with the caption above or
    /// below both. The primary is measured with its caption turned off so the caption can be placed
    /// separately. Example with primary 200x50, secondary height 30 and a 14-pixel caption above:
    /// SecondaryOffset is 14, SecondaryTop is 44 and the extent is 200x94.
    /// </summary>
    public BarcodeLayout MeasureBarcode(string text)
    {
        BarcodeLayout result = new BarcodeLayout();
        if (C1.BarCode.BarEngine.IsCompositeBarcode(this.CodeType, this.Options.GS1Composite))
        {
            C1.BarCode.BarEngine barEngine1 = this.GetEngine();
            barEngine1.CaptionPos = BarCodeCaptionPosition.None;
            MeasureDevice measureDevice = new MeasureDevice(this);
            result.Extent = barEngine1.CalculateSize2((IDrawingDevice) measureDevice, text);
            result.PrimaryWidth = result.Extent.Width;
            result.PrimaryHeight = result.Extent.Height;
            // Only the secondary's height is used; the layout width stays the primary width.
            Size size = this.GetCompositeEngine().CalculateSize2((IDrawingDevice) measureDevice, this.Options.GS1Composite.Value);
            result.SecondaryOffset = 0.0;
            result.SecondaryTop = size.Height;
            result.SecondaryHeight = size.Height;
            result.Extent.Height += size.Height;
            if (this.Options.CaptionPosition != BarCodeCaptionPosition.None)
            {
                // The caption height comes from the raw text through the GDI font metrics in
                // DeviceBase.MeasureString.
                result.CaptionHeight = measureDevice.MeasureString(text).Height;
                if (this.Options.CaptionPosition == BarCodeCaptionPosition.Above)
                {
                    result.CaptionY = 0.0;
                    result.SecondaryOffset += result.CaptionHeight;
                    result.SecondaryTop += result.CaptionHeight;
                }
                else
                    result.CaptionY = result.SecondaryTop + result.PrimaryHeight;
                result.Extent.Height += result.CaptionHeight;
            }
        }
        else
        {
            C1.BarCode.BarEngine barEngine = this.GetEngine();
            MeasureDevice measureDevice = new MeasureDevice(this);
            result.Extent = barEngine.CalculateSize2((IDrawingDevice) measureDevice, text);
            result.PrimaryWidth = result.Extent.Width;
            // Supplements are laid out to the right of the primary, separated by SupplementSpacing
            // twips converted at DpiX and rounded up. Example at 96 DPI: primary 190, spacing 135
            // twips (9 px) and supplement 50 give an extent width of 249 and a SupplementOffset of
            // 199.
            if (C1.BarCode.BarEngine.ContainsSupplementBarcode(this.CodeType, this.Options.SupplementNumber))
            {
                // A two-character supplement uses the 2-digit add-on style and any other length
                // uses the 5-digit one. This leaves the engine's CodeType changed until the next
                // GetEngine call resets it.
                barEngine.CodeType = this.Options.SupplementNumber.Length == 2 ? BarStyle.UPCEExt2 : BarStyle.UPCEExt5;
                Size size = barEngine.CalculateSize2((IDrawingDevice) measureDevice, this.Options.SupplementNumber);
                double num = Math.Ceiling(BarcodeRenderer.TwipsToDeviceUnits(this.Options.SizeOptions.SupplementSpacing, this._graphics.DpiX));
                result.Extent.Width += size.Width + num;
                result.SupplementOffset = result.PrimaryWidth + num;
                result.SupplementWidth = size.Width;
            }
        }
        return result;
    }

    /// <summary>
    /// Fits, places and draws the barcode in rect; mode and verticalMode choose horizontal and
    /// vertical alignment through AlignOffset. It never throws: size errors and exceptions are
    /// drawn as a message in rect instead. Size modes other than Normal and Scale skip the fit
    /// checks and draw the layout at its measured size.
    /// </summary>
    public void DrawBarcode(Rect rect, string text, SortOrder mode, SortOrder verticalMode)
    {
        try
        {
            // Fit checks compare the unrotated extent against rect, so for a rotated symbol the
            // rectangle's sides are swapped to match.
            Size size = !this.Options.p_b ? rect.Size : new Size(rect.Height, rect.Width);
            BarcodeLayout layout = this.MeasureBarcode(text);
            // A zero or negative extent raises BarCodeException, which the catch below turns into
            // its message text.
            if (layout.Extent.Width <= 0.0 || layout.Extent.Height <= 0.0)
                throw new C1.BarCode.BarCodeException(C1.FenleVel.Localization.Strings.BarCodeStrings.ResolutionTooSmall);
            if (C1.BarCode.BarEngine.IsCompositeBarcode(this.CodeType, this.Options.GS1Composite))
            {
                double val1 = 1.0;
                switch (this.Options.SizeOptions.SizeMode)
                {
                    case BarcodeSizeMode.Normal:
                        if (layout.Extent.Width > size.Width || layout.Extent.Height > size.Height)
                        {
                            BarcodeRenderer.DrawMessage(this._graphics, rect, string.Format(C1.FenleVel.Localization.Strings.BarCodeStrings.AreaTooSmall, (object) text));
                            return;
                        }
                        break;
                    case BarcodeSizeMode.Scale:
                        // The caption is excluded from the ratio because BarcodeLayout.Scale keeps
                        // CaptionHeight unscaled. Example: a 300x120 target and a 200x94 extent
                        // with a 14-pixel caption give min(1.5, 106/80) = 1.325.
                        val1 = Math.Min(size.Width / layout.Extent.Width, (size.Height - layout.CaptionHeight) / (layout.Extent.Height - layout.CaptionHeight));
                        layout.Scale(val1);
                        // Widths are truncated to ints before comparing, so a scaled extent that
                        // is wider only by a fraction of a pixel still passes.
                        if ((int) layout.Extent.Width > (int) size.Width)
                        {
                            BarcodeRenderer.DrawMessage(this._graphics, rect, string.Format(C1.FenleVel.Localization.Strings.BarCodeStrings.AreaTooSmall, (object) text));
                            return;
                        }
                        break;
                }
                // Gives the top-left of the unrotated layout and the centre that DrawDevice
                // rotates around.
                this.ComputePlacement(rect, layout, mode, verticalMode, this.Options.p_b, out Point origin, out Point center);
                C1.BarCode.BarEngine barEngine1 = this.GetEngine();
                // The engine was just reconfigured by GetEngine, so the caption has to be switched
                // off again; the caption is drawn below by hand.
                barEngine1.CaptionPos = BarCodeCaptionPosition.None;
                C1.BarCode.BarEngine barEngine2 = this.GetCompositeEngine();
                using (DrawDevice drawDevice = new DrawDevice(this, center))
                {
                    barEngine1.DrawEx((IDrawingDevice) drawDevice, new Rect(origin.X, origin.Y + layout.SecondaryTop, layout.PrimaryWidth, layout.PrimaryHeight), text);
                    // The composite engine's module size was just reset by GetCompositeEngine, so
                    // multiplying by the scale ratio here applies it exactly once.
                    barEngine2.FixedModuleSize *= val1;
                    barEngine2.DrawEx((IDrawingDevice) drawDevice, new Rect(origin.X, origin.Y + layout.SecondaryOffset, layout.PrimaryWidth, layout.SecondaryHeight), this.Options.GS1Composite.Value);
                    if (layout.CaptionHeight > 0.0)
                    {
                        // The caption drawn is the engine's formatted caption, not the raw text,
                        // and it is re-measured with it.
                        text = barEngine1.GetCaption(text);
                        Size size2 = drawDevice.MeasureString(text);
                        switch (this.Options.TextAlign)
                        {
                            case TextAlignment.Center:
                                // Alignment is across the full layout width. Max(0, …) keeps a
                                // caption wider than the symbol starting at origin.X; for example,
                                // extent 200 and caption 120 give a centred offset of 40.
                                drawDevice.DrawString(text, new Point(origin.X + Math.Max(0.0, layout.Extent.Width - size2.Width) / 2.0, origin.Y + layout.CaptionY));
                                break;
                            case TextAlignment.Right:
                                drawDevice.DrawString(text, new Point(origin.X + Math.Max(0.0, layout.Extent.Width - size2.Width), origin.Y + layout.CaptionY));
                                break;
                            default:
                                drawDevice.DrawString(text, new Point(origin.X, origin.Y + layout.CaptionY));
                                break;
                        }
                    }
                }
            }
            else
            {
                switch (this.Options.SizeOptions.SizeMode)
                {
                    case BarcodeSizeMode.Normal:
                        if (layout.Extent.Width > size.Width || layout.Extent.Height > size.Height)
                        {
                            BarcodeRenderer.DrawMessage(this._graphics, rect, string.Format(C1.FenleVel.Localization.Strings.BarCodeStrings.AreaTooSmall, (object) text));
                            return;
                        }
                        break;
                    case BarcodeSizeMode.Scale:
                        // Bar-style codes stretch to the full rect height instead of scaling, so
                        // only the unscaled width has to fit. This uses the height of the
                        // swapped size.
                        if (C1.BarCode.BarEngine.IsBarBarcode(this.CodeType))
                        {
                            if ((int) layout.Extent.Width > (int) size.Width)
                            {
                                BarcodeRenderer.DrawMessage(this._graphics, rect, string.Format(C1.FenleVel.Localization.Strings.BarCodeStrings.AreaTooSmall, (object) text));
                                return;
                            }
                            layout.Extent.Height = size.Height;
                        }
                        else
                        {
                            // Non-bar symbols scale uniformly to the tighter axis, and matrix
                            // symbols are then drawn without the width check.
                            double num = Math.Min(size.Width / layout.Extent.Width, size.Height / layout.Extent.Height);
                            layout.Scale(num);
                            if (!C1.BarCode.BarEngine.IsMatrixBarcode(this.CodeType) && (int) layout.Extent.Width > (int) size.Width)
                            {
                                BarcodeRenderer.DrawMessage(this._graphics, rect, string.Format(C1.FenleVel.Localization.Strings.BarCodeStrings.AreaTooSmall, (object) text));
                                return;
                            }
                        }
                        break;
                }
                this.ComputePlacement(rect, layout, mode, verticalMode, this.Options.p_b, out Point origin, out Point center);
                C1.BarCode.BarEngine barEngine = this.GetEngine();
                using (DrawDevice drawDevice = new DrawDevice(this, center))
                {
                    // The primary is drawn at PrimaryWidth, which excludes any supplement, with
                    // the full layout height.
                    barEngine.DrawEx((IDrawingDevice) drawDevice, new Rect(origin.X, origin.Y, layout.PrimaryWidth, layout.Extent.Height), text);
                    // Returning inside the using block still disposes the DrawDevice and restores
                    // the Graphics transform.
                    if (!C1.BarCode.BarEngine.ContainsSupplementBarcode(this.CodeType, this.Options.SupplementNumber))
                        return;
                    barEngine.CodeType = this.Options.SupplementNumber.Length == 2 ? BarStyle.UPCEExt2 : BarStyle.UPCEExt5;
                    // The supplement uses the same cached engine, switched to the add-on style,
                    // and the same height as the primary.
                    barEngine.DrawEx((IDrawingDevice) drawDevice, new Rect(origin.X + layout.SupplementOffset, origin.Y, layout.SupplementWidth, layout.Extent.Height), this.Options.SupplementNumber);
                }
            }
        }
        catch (Exception ex)
        {
            // Only BarCodeException messages are shown as they are; every other exception is shown
            // as the generic invalid-data text.
            string str = ex is C1.BarCode.BarCodeException ? ex.Message : C1.FenleVel.Localization.Strings.BarCodeStrings.BarCodeErrorInvalidData;
            BarcodeRenderer.DrawMessage(this._graphics, rect, str);
        }
    }

    /// <summary>
    /// Clears rect to white and writes the message in red over it using the shared static font and
    /// format.
    /// </summary>
    public static void DrawMessage(Graphics graphics, Rect rect, string message)
    {
        RectangleF bounds = rect.ToRectangleF();
        graphics.FillRectangle(Brushes.White, bounds);
        graphics.DrawString(message, MessageFont, MessageBrush, bounds, MessageFormat);
    }

    /// <summary>
    /// Places a span of length poSize inside one starting at value with length size. Standard
    /// centres it, Extended aligns it to the end, and any other mode keeps the start. Example with
    /// value 10, size 100 and poSize 40: Standard gives 40, Extended gives 70 and the rest give 10.
    /// </summary>
    private double AlignOffset(double value, double size, double poSize, SortOrder mode)
    {
        switch (mode)
        {
            case SortOrder.Standard:
                return value + (size - poSize) / 2.0;
            case SortOrder.Extended:
                return value + (size - poSize);
            default:
                return value;
        }
    }

    /// <summary>
    /// Aligns the on-page footprint, which is swapped when rotated, within rect and takes its
    /// centre. Origin is then recomputed as the top-left of the unrotated extent about that same
    /// centre, so rotating the drawing about the centre lands it on the footprint. Example with
    /// extent 200x50 rotated, rect (0,0,100,300) and both modes Standard: the footprint origin is
    /// (25,50) and the centre is (50,150). The final origin is (-50,125).
    /// </summary>
    private void ComputePlacement(
      Rect rect,
      BarcodeLayout size,
      SortOrder mode,
      SortOrder verticalMode,
      bool isRotatedBarcode,
      out Point origin,
      out Point center)
    {
        Size size1 = isRotatedBarcode ? new Size(size.Extent.Height, size.Extent.Width) : size.Extent;
        origin = new Point(this.AlignOffset(rect.X, rect.Width, size1.Width, mode), this.AlignOffset(rect.Y, rect.Height, size1.Height, verticalMode));
        center = new Point(origin.X + size1.Width / 2.0, origin.Y + size1.Height / 2.0);
        origin.X = center.X - size.Extent.Width / 2.0;
        origin.Y = center.Y - size.Extent.Height / 2.0;
    }

    /// <summary>
    /// There are 1440 twips per inch, so twips × dpi / 1440 gives device units; 1440 twips at 96
    /// DPI is 96.
    /// </summary>
    public static double TwipsToDeviceUnits(double px, float dpi) => px / 1440.0 * (double) dpi;

    public static double DeviceUnitsToTwips(double pixels, float dpi) => pixels / (double) dpi * 1440.0;

    /// <summary>
    /// Pixels here are the fixed 96-per-inch unit, not the device's own, so 1440 twips is always
    /// 96.
    /// </summary>
    public static double TwipsToPixels(double px) => px * 96.0 / 1440.0;

    public static double PixelsToTwips(double px) => px * 1440.0 / 96.0;

    /// <summary>
    /// Converts 96-DPI pixels to the device's resolution; 96 pixels at 300 DPI becomes 300.
    /// </summary>
    public static float PixelsToDeviceUnits(double px, float dpi) => (float) (px / 96.0 * (double) dpi);

    public static double DeviceUnitsToPixels(float size, float dpi) => (double) size / (double) dpi * 96.0;

    /// <summary>
    /// Layout of one barcode in device pixels before rotation. Offsets and tops are measured from
    /// the layout's own top-left. Secondary and caption fields are set only for composites, and
    /// supplement fields only for UPC/EAN add-ons.
    /// </summary>
    public struct BarcodeLayout
    {
        /// <summary>
        /// The total size, which includes any secondary symbol, caption and supplement plus
        /// spacing.
        /// </summary>
        public Size Extent;
        public double PrimaryWidth;
        public double SupplementOffset;
        public double SupplementWidth;
        public double SecondaryTop;
        public double PrimaryHeight;
        public double SecondaryOffset;
        public double SecondaryHeight;
        public double CaptionY;
        public double CaptionHeight;

        /// <summary>
        /// Scales every dimension by ratio except CaptionHeight, which stays at the measured text
        /// height. SecondaryOffset is left as is; MeasureBarcode sets it only to 0 or the caption
        /// height, neither of which should scale.
        /// </summary>
        public void Scale(double ratio)
        {
            this.Extent.Width *= ratio;
            // Only the non-caption part of the height is scaled: a height of 94 with a 14-pixel
            // caption at ratio 2 becomes 174.
            this.Extent.Height = (this.Extent.Height - this.CaptionHeight) * ratio + this.CaptionHeight;
            this.PrimaryWidth *= ratio;
            this.SupplementOffset *= ratio;
            this.SupplementWidth *= ratio;
            this.PrimaryHeight *= ratio;
            this.SecondaryHeight *= ratio;
            // A caption below the symbols lies beyond SecondaryTop, so the whole value scales.
            // Otherwise any caption lies above it and that part is kept. With no caption, both
            // branches give the same result.
            if (this.CaptionY > this.SecondaryTop)
                this.SecondaryTop *= ratio;
            else
                this.SecondaryTop = (this.SecondaryTop - this.CaptionHeight) * ratio + this.CaptionHeight;
            // A caption above stays at 0; a caption below moves with the scaled symbols beneath
            // it.
            this.CaptionY *= ratio;
        }
    }

    /// <summary>
    /// IDrawingDevice adapter that BarEngine calls back into; subclasses choose whether the
    /// callbacks really paint on the owner's Graphics.
    /// </summary>
    private abstract class DeviceBase : IDrawingDevice
    {
        protected BarcodeRenderer m_Owner;

        public DeviceBase(BarcodeRenderer owner) => this.m_Owner = owner;

        public abstract void FillRectangle(Rect bounds);

        public abstract void DrawRectangle(Rect bounds, int strokeThickness, Color stroke);

        public abstract void DrawString(string text, Point point);

        /// <summary>
        /// Width comes from GDI+ in pixel page units and height from GDI's GetTextExtentPoint32
        /// using the context font. That font goes through a LOGFONT selected into the Graphics'
        /// device context.
        /// </summary>
        public virtual Size MeasureString(string text)
        {
            Graphics graphics = this.m_Owner._graphics;
            GraphicsUnit pageUnit = graphics.PageUnit;
            // The page unit is switched to pixels for the GDI+ measurement and restored at the
            // end, so the caller's unit is unchanged.
            graphics.PageUnit = GraphicsUnit.Pixel;
            SizeF sizeF1 = graphics.MeasureString(text, this.m_Owner._context.jxc, int.MaxValue, StringFormat.GenericTypographic);
            Win32.LOGFONT lgfont = new Win32.LOGFONT();
            GraphicsUtils.m_v(this.m_Owner._context.jxc, lgfont, graphics);
            // The HDC is held until ReleaseHdc, so no GDI+ drawing on this Graphics may happen in
            // between.
            IntPtr hdc = graphics.GetHdc();
            IntPtr fontIndirect = Win32.CreateFontIndirect(lgfont);
            IntPtr hgdiobj = Win32.SelectObject(hdc, fontIndirect);
            System.Drawing.Size extent = default(System.Drawing.Size);
            Win32.GetTextExtentPoint32(hdc, text, text.Length, ref extent);
            // The previous font is reselected before the created one is deleted, so the DC never
            // holds a deleted object.
            Win32.SelectObject(hdc, hgdiobj);
            Win32.DeleteObject(fontIndirect);
            graphics.ReleaseHdc();
            graphics.PageUnit = pageUnit;
            return new Size((double) sizeF1.Width, (double) extent.Height);
        }

        public abstract void FillPolygon(Point[] bounds);

        public abstract void DrawEllipse(Point center, double rx, double ry, double width);
    }

    /// <summary>
    /// Measurement-only device: every drawing callback does nothing, so CalculateSize2 gets text
    /// metrics from the base class without painting.
    /// </summary>
    private class MeasureDevice : DeviceBase
    {
        public MeasureDevice(BarcodeRenderer owner)
          : base(owner)
        {
        }

        public override void DrawString(string text, Point point)
        {
        }

        public override void FillPolygon(Point[] bounds)
        {
        }

        public override void DrawEllipse(Point center, double rx, double ry, double width)
        {
        }

        public override void FillRectangle(Rect bounds)
        {
        }

        public override void DrawRectangle(Rect bounds, int strokeThickness, Color stroke)
        {
        }
    }

    /// <summary>
    /// Device that paints the engine's output on the owner's Graphics in the bar colour and applies
    /// the bar direction as a rotation. Use it in a using block, because Dispose restores the
    /// original transform.
    /// </summary>
    private class DrawDevice : DeviceBase, IDisposable
    {
        private Brush _foreBrush;
        private Matrix _oldTransform;
        private Matrix _transform;

        public DrawDevice(BarcodeRenderer owner, Point center)
          : base(owner)
        {
            // Owned by this device and freed in Dispose.
            this._foreBrush = new SolidBrush(this.m_Owner._context.epb);
            // Left-to-right needs no transform, so both matrices stay null and Dispose leaves the
            // Graphics transform alone.
            if (this.m_Owner.Options.BarDirection == BarCodeDirection.LeftToRight)
                return;
            PointF point = new PointF((float) center.X, (float) center.Y);
            // Each read of Graphics.Transform yields a separate copy. The rotation is applied to
            // this copy, and the unrotated state is read again below into _oldTransform.
            this._transform = this.m_Owner._graphics.Transform;
            switch (this.m_Owner.Options.BarDirection)
            {
                case BarCodeDirection.BottomToTop:
                    // Rotation is about the layout centre from ComputePlacement, so the symbol
                    // turns in place onto its footprint.
                    this._transform.RotateAt(270.0f, point);
                    break;
                case BarCodeDirection.TopToBottom:
                    this._transform.RotateAt(90.0f, point);
                    break;
                case BarCodeDirection.RightToLeft:
                    this._transform.RotateAt(180.0f, point);
                    break;
            }
            this._oldTransform = this.m_Owner._graphics.Transform;
            this.m_Owner._graphics.Transform = this._transform;
        }

        /// <summary>
        /// Frees the brush and matrices; the Graphics gets its saved pre-rotation transform back
        /// only when a rotation was applied.
        /// </summary>
        public void Dispose()
        {
            if (this._foreBrush != null)
            {
                this._foreBrush.Dispose();
                this._foreBrush = null;
            }
            if (this._transform != null)
            {
                this._transform.Dispose();
                this._transform = null;
            }
            if (this._oldTransform == null)
                return;
            this.m_Owner._graphics.Transform = this._oldTransform;
            this._oldTransform.Dispose();
            this._oldTransform = null;
        }

        /// <summary>
        /// Captions use the context font and the typographic format, matching how
        /// DeviceBase.MeasureString measured them.
        /// </summary>
        public override void DrawString(string text, Point point) => this.m_Owner._graphics.DrawString(text, this.m_Owner._context.jxc, this._foreBrush, (float) point.X, (float) point.Y, StringFormat.GenericTypographic);

        public override void FillPolygon(Point[] bounds)
        {
            Graphics graphics = this.m_Owner._graphics;
            PointF[] points = bounds.Select<Point, PointF>(p => new PointF((float) p.X, (float) p.Y)).ToArray<PointF>();
            graphics.FillPolygon(this._foreBrush, points);
        }

        /// <summary>
        /// The centre and radii are converted to the bounding box GDI+ expects; the outline is a
        /// default-width pen in the bar colour.
        /// </summary>
        public override void DrawEllipse(Point center, double rx, double ry, double width)
        {
            Graphics graphics = this.m_Owner._graphics;
            using (Pen pen = new Pen(this._foreBrush))
                graphics.DrawEllipse(pen, (float) center.X - (float) rx, (float) center.Y - (float) ry, (float) rx * 2f, (float) ry * 2f);
        }

        public override void FillRectangle(Rect bounds)
        {
            this.m_Owner._graphics.FillRectangle(this._foreBrush, (float) bounds.X, (float) bounds.Y, (float) bounds.Width, (float) bounds.Height);
        }

        /// <summary>
        /// Unlike the other callbacks, the outline uses the colour and thickness passed in, not the
        /// bar brush.
        /// </summary>
        public override void DrawRectangle(Rect bounds, int strokeThickness, Color stroke)
        {
            using (Pen pen = new Pen(stroke, (float) strokeThickness))
            {
                this.m_Owner._graphics.DrawRectangle(pen, (float) bounds.X, (float) bounds.Y, (float) bounds.Width, (float) bounds.Height);
            }
        }
    }
}
