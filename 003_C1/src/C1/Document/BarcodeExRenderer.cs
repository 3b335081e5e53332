/*
 * Measures and renders a barcode inside a rectangle, either painting it onto a graphics surface or
 * collecting its caption text as positioned text layouts for hit testing. GetMetrics sizes the
 * symbol through a measuring device that draws nothing, using a BarEngine configured from the
 * options. DrawInt checks that size against the target area according to the size mode, aligns it,
 * and lets the engine draw through a device supplied by a callback; a too-small area or an
 * exception goes to an error-message callback instead. Draw and GetTextBlocks differ only in the
 * device and error callback they pass. The two cached BarEngine instances are shared state that is
 * reconfigured on every call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using C1.Document.Util;
using C1.Interop;
using GrapeCity.Documents.Barcode;
using GrapeCity.Documents.Text;
using SysColors = System.Drawing.Color;
using SysPointF = System.Drawing.PointF;
using SysRectangleF = System.Drawing.RectangleF;
using SysSizeF = System.Drawing.SizeF;

namespace C1.Document
{
    /// <summary>
    /// Hidden from editor completion lists; callers use Draw, GetSize, GetMetrics and
    /// GetTextBlocks.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class BarcodeExRenderer
    {
        #region ** fields

        /// <summary>
        /// Supplies the size mode, direction, caption, composite and per-symbology settings; it is
        /// read on every call rather than captured once.
        /// </summary>
        private readonly BarcodeOptions _options;
        /// <summary>
        /// Text format for captions drawn through the devices; its ForeColor also paints bars in
        /// DrawDevice.
        /// </summary>
        private readonly IC1TextFormat _format;
        /// <summary>
        /// Used for measuring and unit conversion; the drawing paths cast it to C1Graphics, so Draw
        /// needs a context that is one.
        /// </summary>
        private readonly IC1TextMeasurementContext _measurementContext;
        /// <summary>
        /// Units of the rectangle, bar height, module size and supplement spacing options; ToPixels
        /// converts them.
        /// </summary>
        private readonly UnitTypeEnum _units;
        /// <summary>
        /// Created on first use and reused; GetBarEngine resets all its settings, which matters
        /// because GetMetrics and DrawInt switch its CodeType to draw a supplement.
        /// </summary>
        private BarEngine _barEngine;
        /// <summary>
        /// Engine for the dependent component of a composite barcode, created lazily like
        /// _barEngine.
        /// </summary>
        private BarEngine _barEngineDependent;
        /// <summary>
        /// Passed to every text layout so that measured and drawn text use the same layout mode.
        /// </summary>
        private bool _useGdiCompatibleTextLayout;
        /// <summary>
        /// Applies to caption layouts only; error messages are always laid out left to right.
        /// </summary>
        private readonly bool _rightToLeft;

        #endregion

        #region ** ctor

        /// <summary>
        /// Only stores its arguments; nothing is measured or validated until GetMetrics or Draw
        /// runs.
        /// </summary>
        public BarcodeExRenderer(
            IC1TextMeasurementContext measurementContext,
            BarcodeOptions options,
            IC1TextFormat format,
            UnitTypeEnum units,
            bool useGdiCompatibleTextLayout,
            bool rightToLeft)
        {
            _options = options;
            _format = format;
            _measurementContext = measurementContext;
            _units = units;
            _useGdiCompatibleTextLayout = useGdiCompatibleTextLayout;
            _rightToLeft = rightToLeft;
        }

        #endregion

        #region ** internals

        /// <summary>
        /// Shared body of Draw and GetTextBlocks. getDevice builds the device around the rotation
        /// center, drawErrorMessage replaces the barcode when it does not fit or generation throws,
        /// and callbackData is handed unchanged to both callbacks.
        /// </summary>
        private void DrawInt(Rect rect, string text, CodeType codeType, BarcodeAlign horzAlign, BarcodeAlign vertAlign, GetDeviceDelegate getDevice, DrawErrorMessageDelegate drawErrorMessage, object callbackData, IList<C1FragmentHighlight> highlight)
        {
            try
            {
                // Metrics are computed in the unrotated orientation, so for vertical directions
                // the area is swapped to compare like with like: a 100 by 40 rectangle becomes 40
                // by 100.
                Size barcodeRectSize = _options.IsVertical ? new Size(rect.Height, rect.Width) : new Size(rect.Width, rect.Height);
                // Besides measuring, this leaves the cached engines configured for this symbology.
                BarcodeMetrics metrics = GetMetrics(text, codeType);

                // Composite symbols stack a dependent component on top of the main symbol, plus an
                // optional caption.
                if (BarEngine.IsCompositeBarcode(codeType, this._options.GS1Composite))
                {
                    // Stays 1 unless the mode is Scale, so the dependent module size is then used
                    // unchanged.
                    double scaleFactor = 1;
                    switch (this._options.SizeOptions.SizeMode)
                    {
                        case BarcodeSizeMode.Normal:
                            // Normal mode draws at natural size, so both dimensions must already
                            // fit.
                            if (metrics.Width > barcodeRectSize.Width || metrics.Height > barcodeRectSize.Height)
                            {
                                drawErrorMessage(rect, String.Format(Strings.BarCodeAreaTooSmall, (object)text), highlight, callbackData);
                                return;
                            }

                            break;
                        case BarcodeSizeMode.Scale:
                            // The caption height is left out of the vertical ratio because Scale
                            // keeps text height fixed. Example: metrics 200 by 120 with a 20
                            // caption in a 400 by 170 area gives min(2, 150 / 100) = 1.5, so the
                            // width becomes 300 and the height 100 × 1.5 + 20 = 170.
                            scaleFactor = Math.Min(barcodeRectSize.Width / metrics.Width, (barcodeRectSize.Height - metrics.CompositeCaptionHeight) / (metrics.Height - metrics.CompositeCaptionHeight));
                            metrics.Scale(scaleFactor);

                            // Only the width is checked again after scaling.
                            if (metrics.Width > barcodeRectSize.Width)
                            {
                                drawErrorMessage(rect, String.Format(Strings.BarCodeAreaTooSmall, (object)text), highlight, callbackData);
                                return;
                            }

                            break;
                    }

                    // textPos is the top-left of the unrotated symbol and barPos the center the
                    // device rotates about.
                    AlignBarcode(rect, metrics, horzAlign, vertAlign, this._options.IsVertical, out Point textPos, out Point barPos);

                    BarEngine engine = GetBarEngine(codeType);
                    // The composite caption is drawn separately below, so the engine's own caption
                    // is switched off; GetMetrics does the same so measured and drawn sizes agree.
                    engine.CaptionPos = BarCodeCaptionPosition.None;
                    // This resets FixedModuleSize from GetModuleSize, so the multiplication by
                    // scaleFactor below does not build up across calls.
                    BarEngine dependentEngine = GetBarEngineDependent(codeType);

                    // Disposing the device matters: DrawDevice draws its collected strings and
                    // restores smoothing only in Dispose.
                    using (DeviceBase dev = getDevice(barPos, highlight, callbackData))
                    {
                        // The main symbol sits MainBarcodeY below the top, under the dependent
                        // component and under the caption when the caption is above.
                        engine.DrawEx(dev, new SysRectangleF((float)textPos.X, (float)(textPos.Y + metrics.MainBarcodeY), (float)metrics.MainBarcodeWidth, (float)metrics.MainBarcodeHeight), text);
                        // The dependent engine draws with a fixed module size, so it is scaled to
                        // follow the scaled layout.
                        dependentEngine.FixedModuleSize *= (float)scaleFactor;
                        // Drawn at the main symbol's width so the two components line up, with the
                        // composite data from the options.
                        dependentEngine.DrawEx(dev, new SysRectangleF((float)textPos.X, (float)(textPos.Y + metrics.DependentBarcodeY), (float)metrics.MainBarcodeWidth, (float)metrics.DependentBarcodeHeight), this._options.GS1Composite.Value);

                        // The caption height is non-zero only when a caption position was set
                        // during measurement.
                        if (metrics.CompositeCaptionHeight > 0)
                        {
                            // The drawn caption is the engine's caption form of the data rather
                            // than the raw input.
                            text = engine.GetCaption(text);
                            // Measured with the owner format and no wrapping, as set up in
                            // DeviceBase.InitTextLayout.
                            Size textSize = (Size)dev.MeasureString(text);

                            // Center adds half the spare width and Trailing all of it; Max(0, …)
                            // keeps a caption wider than the symbol starting at its left edge.
                            // Example: width 200 and text 80 give offsets 60 and 120.
                            switch (this._options.TextAlign)
                            {
                                default:
                                    dev.DrawString(text, new SysPointF((float)textPos.X, (float)(textPos.Y + metrics.CompositeCaptionY)));
                                    break;
                                case TextAlignment.Center:
                                    dev.DrawString(text, new SysPointF((float)(textPos.X + Math.Max(0, metrics.Width - textSize.Width) / 2), (float)(textPos.Y + metrics.CompositeCaptionY)));
                                    break;
                                case TextAlignment.Trailing:
                                    dev.DrawString(text, new SysPointF((float)(textPos.X + Math.Max(0, metrics.Width - textSize.Width)), (float)(textPos.Y + metrics.CompositeCaptionY)));
                                    break;
                            }
                        }
                    }
                }
                else
                {
                    // Non-composite symbols: linear, stacked or matrix, optionally with an EAN
                    // supplement.
                    switch (this._options.SizeOptions.SizeMode)
                    {
                        case BarcodeSizeMode.Normal:
                            if (metrics.Width > barcodeRectSize.Width || metrics.Height > barcodeRectSize.Height)
                            {
                                drawErrorMessage(rect, String.Format(Strings.BarCodeAreaTooSmall, (object)text), highlight, callbackData);
                                return;
                            }

                            break;
                        case BarcodeSizeMode.Scale:
                            // Bar symbols keep the width given by the module size and only stretch
                            // their height to fill the area.
                            if (BarEngine.IsBarBarcode(codeType))
                            {
                                if (metrics.Width > barcodeRectSize.Width)
                                {
                                    drawErrorMessage(rect, String.Format(Strings.BarCodeAreaTooSmall, (object)text), highlight, callbackData);
                                    return;
                                }

                                // The height takes the area height in unrotated orientation, so
                                // the bars fill the rectangle vertically.
                                metrics.Height = barcodeRectSize.Height;
                            }
                            else
                            {
                                // Other symbols scale uniformly by the smaller ratio. Example: 50
                                // by 50 in a 200 by 100 area gives k = 2, which makes it 100 by
                                // 100.
                                double scaleFactor = Math.Min(barcodeRectSize.Width / metrics.Width, barcodeRectSize.Height / metrics.Height);
                                metrics.Scale(scaleFactor);

                                // Matrix symbols skip this width check.
                                if (!BarEngine.IsMatrixBarcode(codeType) && metrics.Width > barcodeRectSize.Width)
                                {
                                    drawErrorMessage(rect, String.Format(Strings.BarCodeAreaTooSmall, (object)text), highlight, callbackData);
                                    return;
                                }
                            }
                            
                            break;
                    }

                    AlignBarcode(rect, metrics, horzAlign, vertAlign, this._options.IsVertical, out Point textPos, out Point barPos);

                    BarEngine engine = GetBarEngine(codeType);

                    using (DeviceBase dev = getDevice(barPos, highlight, callbackData))
                    {
                        // Drawn at MainBarcodeWidth rather than Width, which leaves room on the
                        // right for the supplement.
                        engine.DrawEx(dev, new SysRectangleF((float)textPos.X, (float)textPos.Y, (float)metrics.MainBarcodeWidth, (float)metrics.Height), text);

                        // The supplement reuses the main engine after switching its CodeType; the
                        // next GetBarEngine call restores the CodeType.
                        if (BarEngine.ContainsSupplementBarcode(codeType, this._options.SupplementNumber))
                        {
                            // Two supplement digits select EAN2; any other length selects EAN5.
                            engine.CodeType = this._options.SupplementNumber.Length == 2 ? BarStyle.EAN2 : BarStyle.EAN5;
                            // The supplement is placed at SupplementBarcodeX, which already
                            // includes the spacing, and takes the same height as the main symbol.
                            engine.DrawEx(dev, new SysRectangleF((float)(textPos.X + metrics.SupplementBarcodeX), (float)textPos.Y, (float)metrics.SupplementBarcodeWidth, (float)metrics.Height), this._options.SupplementNumber);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Engine errors show their own message, and any other exception shows a generic
                // invalid-data text.
                string errorCaption = e is BarCodeException ? e.Message : Strings.BarCodeErrorInvalidData;
                drawErrorMessage(rect, errorCaption, highlight, callbackData);
            }
        }

        /// <summary>
        /// Error messages have fixed styling, red Arial 12 centered, independent of the caption
        /// format in _format.
        /// </summary>
        private static readonly SysColors c_ErrorMessageForeColor = C1Colors.Red;
        private const string c_ErrorMessageFontName = "Arial";
        private const float c_ErrorMessageFontSize = 12f;
        private const AlignHorzEnum c_ErrorMessageHorzAlign = AlignHorzEnum.Center;
        private const AlignVertEnum c_ErrorMessageVertAlign = AlignVertEnum.Center;

        /// <summary>
        /// One static format instance is shared by both error paths and passed to AddText on every
        /// error.
        /// </summary>
        private static readonly C1TextFormat s_ErrorMessageFormat = new C1TextFormat
        {
            BackColor = C1Colors.Transparent,
            Brush = null,
            Culture = null,
            FontName = c_ErrorMessageFontName,
            FontSize = c_ErrorMessageFontSize,
            FontStretch = C1FontStretch.Normal,
            FontStyle = C1FontStyle.Normal,
            FontWeight = C1FontWeight.Normal,
            ForeColor = c_ErrorMessageForeColor,
            RightToLeft = null,
            TextDecoration = C1TextDecoration.None,
        };

        /// <summary>
        /// Error handler for GetTextBlocks. callbackData must be the TextBlocks being filled, and
        /// the clear drops any caption blocks collected before the failure, so the result holds
        /// only the message block.
        /// </summary>
        private void GetTextFragmentsDrawErrorMessage(Rect rect, string errorMessage, IList<C1FragmentHighlight> highlight, object callbackData)
        {
            TextBlocks textBlocks = (TextBlocks)callbackData;
            textBlocks.Clear();

            // A new layout is created here because TextBlocks keeps and later disposes it.
            var tl = _measurementContext.CreateTextLayout();
            tl.MaxWidth = rect.Width;
            tl.MaxHeight = rect.Height;
            tl.GdiCompatible = _useGdiCompatibleTextLayout;
            tl.Highlight = null;
            tl.WordWrap = true;
            // Error text is always left to right, whatever _rightToLeft says.
            tl.RightToLeft = false;
            tl.NewParagraph = true;
            tl.JustifyLastLine = false;
            tl.LinesAlign = AlignVertEnum.Center;
            tl.LineSpacing = 1;
            tl.TextAlign = AlignHorzEnum.Center;
            tl.TextAngle = 0;
            tl.TextIndent = 0;
            tl.WritingMode = WritingMode.Horizontal;
            tl.AddText(errorMessage, s_ErrorMessageFormat);

            // The layout is only measured, not drawn; the caller keeps it for hit testing and text
            // retrieval.
            tl.MeasureAutoSize();
            // The block sits at the rectangle origin; centering comes from LinesAlign and
            // TextAlign within MaxWidth and MaxHeight.
            textBlocks.Add(rect.X, rect.Y, tl);
        }

        /// <summary>
        /// Maps a text block index to a range inside that block; every highlight passed to this
        /// class must carry its Range as this type.
        /// </summary>
        internal class TextRanges : Dictionary<int, C1TextBlockRange>
        {
        }

        /// <summary>
        /// Returns null when there are no highlights, and otherwise a list, possibly empty, of the
        /// ranges that fall in the given block. Example: a highlight whose ranges are {0: r0, 2:
        /// r2}, asked for block 2, yields one highlight over r2 with the same attributes.
        /// </summary>
        private static List<C1FragmentHighlight> GetTextBlockHighlight(
            IList<C1FragmentHighlight> highlight, int textBlockIndex)
        {
            if (highlight == null || highlight.Count <= 0)
            {
                return null;
            }

            var result = new List<C1FragmentHighlight>();

            foreach (C1FragmentHighlight fh in highlight)
            {
                // The cast throws if a highlight's Range is not a TextRanges.
                var ranges = (TextRanges)fh.Range;

                if (ranges.TryGetValue(textBlockIndex, out C1TextBlockRange r))
                {
                    result.Add(new C1FragmentHighlight(r, fh.Attrs));
                }
            }

            return result;
        }

        /// <summary>
        /// Error handler for Draw. The context must be a C1Graphics; the white fill covers anything
        /// already drawn in the rectangle before the message is laid over it.
        /// </summary>
        private void DrawErrorMessage(Rect rect, string errorMessage, IList<C1FragmentHighlight> highlight, object callbackData)
        {
            C1Graphics g = (C1Graphics)(object)_measurementContext;

            g.FillRectangle(C1Colors.White, rect);

            // The graphics' shared layout is reused, so it is cleared and every property is set
            // again to drop state left by earlier text.
            C1TextLayout tl = g.TextLayout;
            tl.Clear();
            // The error message is the only text block, so highlights addressed to block 0 apply
            // to it.
            tl.Highlight = GetTextBlockHighlight(highlight, 0);
            tl.MaxWidth = rect.Width;
            tl.MaxHeight = rect.Height;
            tl.GdiCompatible = _useGdiCompatibleTextLayout;
            tl.WordWrap = true;
            tl.RightToLeft = false;
            tl.NewParagraph = true;
            tl.JustifyLastLine = false;
            tl.LinesAlign = AlignVertEnum.Center;
            tl.LineSpacing = 1;
            tl.TextAlign = AlignHorzEnum.Center;
            tl.TextAngle = 0;
            tl.TextIndent = 0;
            tl.WritingMode = WritingMode.Horizontal;
            tl.AddText(errorMessage, s_ErrorMessageFormat);
            tl.MeasureAndDraw(g, rect.X, rect.Y);
        }

        /// <summary>
        /// An explicit module size is taken in _units; otherwise a default in twips is chosen by
        /// symbol category and converted, for example 15 twips become 0.75 with points as units.
        /// The branch order matters because the first matching category wins. The result is then
        /// converted to pixels.
        /// </summary>
        private double GetModuleSize(CodeType codeType)
        {
            double size;
            if (_options.SizeOptions.ModuleSize > 0)
            {
                size = _options.SizeOptions.ModuleSize;
            }
            else
            {
                if (BarEngine.IsMatrixBarcode(codeType))
                {
                    size = 75;
                }
                else if (BarEngine.IsCompositeBarcode(codeType, this._options.GS1Composite))
                {
                    size = 45;
                }
                else if (BarEngine.IsRssStackedBarcode(codeType))
                {
                    size = 60;
                }
                else if (codeType == CodeType.DataBarStacked)
                {
                    size = 45;
                }
                else if (codeType == CodeType.ITFMod10 || codeType == CodeType.PharmaCode)
                {
                    size = 30;
                }
                else
                {
                    size = 15;
                }

                size = Unit.Convert(size, UnitTypeEnum.Twip, _units);
            }

            // The return type is double, but the value goes through float first, so it carries
            // only float precision.
            return (float)ToPixels(size);
        }

        /// <summary>
        /// Reuses the cached dependent engine. Its CodeType is set only for the CCA and CCB types,
        /// the column count comes from the main symbology, and the module size matches the main
        /// engine's default.
        /// </summary>
        private BarEngine GetBarEngineDependent(CodeType codeType)
        {
            BarEngine engine = _barEngineDependent ?? (_barEngineDependent = new BarEngine());
            switch (this._options.GS1Composite.Type)
            {
                case GS1CompositeType.CCA:
                    engine.CodeType = BarStyle.CCA;
                    break;
                case GS1CompositeType.CCB:
                    engine.CodeType = BarStyle.CCB;
                    break;
            }

            engine.GS1CompositeColumn = GS1CompositeOptions.GetCompositeColumn(codeType);
            engine.IsAutoModuleSize = false;
            engine.FixedModuleSize = (float)GetModuleSize(codeType);
            return engine;
        }

        /// <summary>
        /// Each call reapplies every option, so changes made after an earlier call, such as the
        /// caption position or a supplement CodeType, do not carry over.
        /// </summary>
        private BarEngine GetBarEngine(CodeType codeType)
        {
            BarEngine engine = _barEngine ?? (_barEngine = new BarEngine());
            engine.UsedFromReports = true;
            engine.BarWidth = (float)GetModuleSize(codeType);
            engine.NWRatio = (float)_options.SizeOptions.NarrowWideRatio;
            // Bar height is rounded to whole pixels.
            engine.BarHeight = (float)Math.Round(ToPixels(_options.SizeOptions.BarHeight));
            engine.Code128Dpi = (int)96;
            engine.IsAutoModuleSize = false;
            engine.FixedModuleSize = (float)GetModuleSize(codeType);
            // The integer module size truncates, so a module size of 2.7 becomes 2.
            engine.Code128ModuleSize = (int)engine.FixedModuleSize;
            // The main engine is marked CCA whenever a composite applies; the dependent engine's
            // own CodeType carries CCA or CCB.
            engine.GS1CompositeType = BarEngine.IsCompositeBarcode(codeType, this._options.GS1Composite) ? GS1CompositeType.CCA : GS1CompositeType.None;
            engine.CodeType = codeType;
            engine.TextAlign = _options.TextAlign;
            engine.CaptionPos = _options.CaptionPosition;
            engine.CaptionGrouping = _options.CaptionGrouping;
            engine.CheckSumEnabled = _options.CheckSumEnabled;
            engine.PDF417Col = _options.PDF417.Column;
            engine.PDF417Row = _options.PDF417.Row;
            engine.PDF417ErrorLevel = _options.PDF417.ErrorLevel;
            engine.PDF417Type = (int)_options.PDF417.Type;
            engine.MicroPDF417CompactionMode = _options.MicroPDF417.CompactionMode;
            engine.MicroPDF417FileID = _options.MicroPDF417.FileID;
            engine.MicroPDF417SegmentCount = _options.MicroPDF417.SegmentCount;
            engine.MicroPDF417SegmentIndex = _options.MicroPDF417.SegmentIndex;
            engine.MicroPDF417Version = _options.MicroPDF417.Version;
            engine.QRCodeModel = (int)_options.QRCode.Model;
            engine.QRCodeMask = (int)_options.QRCode.Mask;
            engine.QRVersion = _options.QRCode.Version;
            engine.QRConnection = _options.QRCode.Connection;
            engine.QRConnectionNo = _options.QRCode.ConnectionNumber;
            engine.QRErrorLevel = (int)_options.QRCode.ErrorLevel;
            engine.QRCodeEncoding = _options.QRCode.Encoding;
            engine.Code49Group = _options.Code49.Group;
            engine.Code49Grouping = _options.Code49.Grouping;
            engine.RSSRowCount = _options.RssExpandedStacked.RowCount;
            engine.DataMatrixEcc000_140SymbolSize = _options.DataMatrix.Ecc000_140SymbolSize;
            engine.DataMatrixEcc200EncodingMode = _options.DataMatrix.Ecc200EncodingMode;
            engine.DataMatrixEcc200SymbolSize = _options.DataMatrix.Ecc200SymbolSize;
            engine.DataMatrixEccMode = _options.DataMatrix.EccMode;
            engine.DataMatrixFileIdentifier = _options.DataMatrix.FileIdentifier;
            engine.DataMatrixStructureNumber = _options.DataMatrix.StructureNumber;
            engine.DataMatrixStructuredAppend = _options.DataMatrix.StructuredAppend;
            return engine;
        }

        /// <summary>
        /// Places a length inside a span: Near or any other value keeps the start, Center adds half
        /// the spare room and Far all of it. Example: coord 10, size 100 and sizeDir 40 give 40 for
        /// Center and 70 for Far. A negative spare moves the start back.
        /// </summary>
        private double AlignDir(double coord, double size, double sizeDir, BarcodeAlign align)
        {
            switch (align)
            {
                case BarcodeAlign.Center:
                    return coord + (size - sizeDir) / 2;
                case BarcodeAlign.Far:
                    return coord + (size - sizeDir);
                default:
                    return coord;
            }
        }

        /// <summary>
        /// Aligns the rotated footprint, which has its sides swapped when vertical, inside rect,
        /// and then puts the unrotated top-left around the same center so that rotating about
        /// center lands it in the footprint. Example: rect 0,0,100,200, vertical, metrics 150 by
        /// 50, centered: footprint 50 by 150, center (50,100), offs (−25,75).
        /// </summary>
        private void AlignBarcode(Rect rect, BarcodeMetrics metrics, BarcodeAlign horzAlign, BarcodeAlign vertAlign, bool isVertical, out Point offs, out Point center)
        {
            double width;
            double height;
            if (isVertical)
            {
                width = metrics.Height;
                height = metrics.Width;
            }
            else
            {
                width = metrics.Width;
                height = metrics.Height;
            }

            offs = new Point(
                AlignDir(rect.X, rect.Width, width, horzAlign),
                AlignDir(rect.Y, rect.Height, height, vertAlign));

            center = new Point(offs.X + width / 2, offs.Y + height / 2);
            offs.X = center.X - metrics.Width / 2;
            offs.Y = center.Y - metrics.Height / 2;
        }

        /// <summary>
        /// The horizontal conversion is used for every length, heights included.
        /// </summary>
        private double ToPixels(double value)
        {
            return _measurementContext.ToPixelsX(value, _units);
        }

        #endregion

        #region ** public

        /// <summary>
        /// Reports the footprint after rotation, so width and height are swapped for vertical
        /// directions; the units are those of GetMetrics.
        /// </summary>
        public void GetSize(string text, CodeType codeType, out double width, out double height)
        {
            BarcodeMetrics metrics = GetMetrics(text, codeType);
            if (_options.IsVertical)
            {
                width = metrics.Height;
                height = metrics.Width;
                return;
            }

            width = metrics.Width;
            height = metrics.Height;
        }

        /// <summary>
        /// Same as the overload above, packed into a Size.
        /// </summary>
        public Size GetSize(string text, CodeType codeType)
        {
            GetSize(text, codeType, out double width, out double height);
            return new Size(width, height);
        }

        /// <summary>
        /// Measures without drawing. A composite stacks, from the top, the caption if Above, then
        /// the dependent component, the main symbol, and the caption if Below. Example: main 200 by
        /// 60, dependent 30, caption 14 Above gives DependentBarcodeY 14, MainBarcodeY 44 and
        /// Height 104; with Below the caption Y is 90.
        /// </summary>
        public BarcodeMetrics GetMetrics(string text, CodeType codeType)
        {
            var metrics = new BarcodeMetrics();

            if (BarEngine.IsCompositeBarcode(codeType, this._options.GS1Composite))
            {
                BarEngine engine = GetBarEngine(codeType);
                // This matches DrawInt, which also draws the composite without the engine caption.
                engine.CaptionPos = BarCodeCaptionPosition.None;

                // MeasureDevice ignores drawing; only its MeasureString does work while the engine
                // sizes the symbol.
                using (var dev = new MeasureDevice(this))
                {
                    Size mainSize = (Size)engine.CalculateSize2(dev, text);
                    metrics.Width = mainSize.Width;
                    metrics.Height = mainSize.Height;
                    metrics.MainBarcodeWidth = metrics.Width;
                    metrics.MainBarcodeHeight = metrics.Height;

                    Size dependentSize = (Size)GetBarEngineDependent(codeType).CalculateSize2(dev, this._options.GS1Composite.Value);
                    metrics.DependentBarcodeY = 0;
                    metrics.MainBarcodeY = dependentSize.Height;
                    metrics.DependentBarcodeHeight = dependentSize.Height;
                    // The composite width stays that of the main symbol; only heights are added.
                    metrics.Height += dependentSize.Height;

                    if (this._options.CaptionPosition != BarCodeCaptionPosition.None)
                    {
                        // The caption height comes from measuring the text with the owner format.
                        metrics.CompositeCaptionHeight = dev.MeasureString(text).Height;

                        if (this._options.CaptionPosition == BarCodeCaptionPosition.Above)
                        {
                            metrics.CompositeCaptionY = 0;
                            metrics.DependentBarcodeY += metrics.CompositeCaptionHeight;
                            metrics.MainBarcodeY += metrics.CompositeCaptionHeight;
                        }
                        else
                        {
                            metrics.CompositeCaptionY = metrics.MainBarcodeY + metrics.MainBarcodeHeight;
                        }

                        metrics.Height += metrics.CompositeCaptionHeight;
                    }
                }
            }
            else
            {
                // Here the engine's own caption stays on and is included in its calculated size.
                BarEngine engine = GetBarEngine(codeType);

                using (var dev = new MeasureDevice(this))
                {
                    Size mainSize = (Size)engine.CalculateSize2(dev, text);
                    metrics.Width = mainSize.Width;
                    metrics.Height = mainSize.Height;
                    metrics.MainBarcodeWidth = metrics.Width;

                    if (BarEngine.ContainsSupplementBarcode(codeType, this._options.SupplementNumber))
                    {
                        // Switching CodeType on the cached engine is undone the next time
                        // GetBarEngine runs, which is why DrawInt fetches the engine again after
                        // measuring.
                        engine.CodeType = this._options.SupplementNumber.Length == 2 ? BarStyle.EAN2 : BarStyle.EAN5;
                        Size supplementSize = (Size)engine.CalculateSize2(dev, this._options.SupplementNumber);
                        // The spacing is rounded up to whole pixels, for example 3.2 becomes 4.
                        double spacing = Math.Ceiling(ToPixels(this._options.SizeOptions.SupplementSpacing));
                        metrics.Width += supplementSize.Width + spacing;
                        // Example: a main width of 190, spacing 4 and supplement width 50 give a
                        // total Width of 244 and a supplement X of 194.
                        metrics.SupplementBarcodeX = metrics.MainBarcodeWidth + spacing;
                        metrics.SupplementBarcodeWidth = supplementSize.Width;
                    }
                }
            }

            return metrics;
        }

        /// <summary>
        /// Paints onto the measurement context, which must be a C1Graphics; the highlights reach
        /// both the captions and the error message.
        /// </summary>
        public void Draw(Rect rect, string text, CodeType codeType, BarcodeAlign horzAlign, BarcodeAlign vertAlign, IList<C1FragmentHighlight> highlight)
        {
            DrawInt(rect, text, codeType, horzAlign, vertAlign,
                (center, h, data) => new DrawDevice(this, center, h),
                DrawErrorMessage, null, highlight);
        }

        /// <summary>
        /// Runs the same layout in a 0,0,width,height rectangle, but collects the caption text as
        /// layouts instead of drawing. The caller owns the result, and disposing it disposes those
        /// layouts.
        /// </summary>
        internal TextBlocks GetTextBlocks(double width, double height, string text, CodeType codeType, BarcodeAlign horzAlign, BarcodeAlign vertAlign)
        {
            var textBlocks = new TextBlocks();
            DrawInt(new Rect(0, 0, width, height), text, codeType, horzAlign, vertAlign,
                (center, h, data) => new EnumTextFragmentsDevice(this, center, data),
                GetTextFragmentsDrawErrorMessage, textBlocks, null);
            return textBlocks;
        }

        #endregion

        #region ** interfaces, abstract classes, etc.

        /// <summary>
        /// Layout of the unrotated symbol. Y offsets are measured from its top, and the caption
        /// fields stay 0 when there is no composite caption.
        /// </summary>
        public struct BarcodeMetrics
        {
            public double Width;
            public double Height;
            public double MainBarcodeWidth;
            public double SupplementBarcodeX;
            public double SupplementBarcodeWidth;
            public double MainBarcodeY;
            public double MainBarcodeHeight;
            public double DependentBarcodeY;
            public double DependentBarcodeHeight;
            public double CompositeCaptionY;
            public double CompositeCaptionHeight;

            /// <summary>
            /// Scales everything except the caption height. MainBarcodeY keeps an unscaled caption
            /// offset when the caption is above; for example, 44 with a 14 caption and k = 2
            /// becomes 74. DependentBarcodeY is left as is because it is either 0 or the caption
            /// height.
            /// </summary>
            public void Scale(double k)
            {
                this.Width *= k;
                this.Height = (this.Height - this.CompositeCaptionHeight) * k + this.CompositeCaptionHeight;
                this.MainBarcodeWidth *= k;
                this.SupplementBarcodeX *= k;
                this.SupplementBarcodeWidth *= k;
                this.MainBarcodeHeight *= k;
                this.DependentBarcodeHeight *= k;
                if (this.CompositeCaptionY > this.MainBarcodeY)
                {
                    this.MainBarcodeY *= k;
                }
                else
                {
                    this.MainBarcodeY = (this.MainBarcodeY - this.CompositeCaptionHeight) * k + this.CompositeCaptionHeight;
                }

                this.CompositeCaptionY *= k;
            }
        }

        /// <summary>
        /// A caption layout placed at X,Y in the coordinates of the target rectangle.
        /// </summary>
        internal class TextBlock
        {
            public double X;
            public double Y;
            public C1TextLayout TextLayout;

            public bool Contains(double x, double y)
            {
                // The hit box is the layout's measured size at X,Y.
                return FC.Contains(new Rect(X, Y, TextLayout.Width, TextLayout.Height), new Point(x, y));
            }

            /// <summary>
            /// Distance from the point to the block's center, used when no block contains the
            /// point.
            /// </summary>
            public double GetDistance(double x, double y)
            {
                double px = X + TextLayout.Width / 2;
                double py = Y + TextLayout.Height / 2;
                return Math.Sqrt((px - x) * (px - x) + (py - y) * (py - y));
            }
        }

        internal class TextBlocks : List<TextBlock>, IDisposable
        {
            /// <summary>
            /// Layouts are set to null after disposal, so a second Dispose skips them.
            /// </summary>
            public void Dispose()
            {
                foreach (TextBlock tb in this)
                {
                    if (tb.TextLayout != null)
                    {
                        tb.TextLayout.Dispose();
                        tb.TextLayout = null;
                    }
                }
            }

            public void Add(double x, double y, C1TextLayout textLayout)
            {
                Add(new TextBlock
                {
                    X = x,
                    Y = y,
                    TextLayout = textLayout,
                });
            }

            /// <summary>
            /// Needs at least one block. Block 0 is the first candidate; among later blocks the
            /// first that contains the point wins outright, and otherwise the one with the nearest
            /// center wins. The point is made local to the winning layout, and the caret
            /// coordinates are shifted back to the shared coordinates.
            /// </summary>
            public HitTestInfo HitTest(double x, double y)
            {
                TextBlock rec = this[0];
                double distance = rec.GetDistance(x, y);
                var result = new HitTestInfo();

                for (int i = 1; i < Count; i++)
                {
                    TextBlock t = this[i];
                    if (t.Contains(x, y))
                    {
                        result.TextBlockIndex = i;
                        rec = t;
                        break;
                    }

                    double d = t.GetDistance(x, y);
                    if (distance > d)
                    {
                        result.TextBlockIndex = i;
                        distance = d;
                        rec = t;
                    }
                }

                // The layout is measured again before hit testing.
                rec.TextLayout.MeasureLayout();
                result.Hti = rec.TextLayout.HitTest(x - rec.X, y - rec.Y);
                result.Hti.CaretCoordsBefore.Offset(rec.X, rec.Y);
                result.Hti.CaretCoordsAfter.Offset(rec.X, rec.Y);
                return result;
            }

            /// <summary>
            /// Returns the text of each block, in block order.
            /// </summary>
            public string[] GetTextBlocks()
            {
                var res = new string[Count];

                for (int i = 0; i < Count; i++)
                {
                    res[i] = this[i].TextLayout.GetText();
                }

                return res;
            }
        }

        /// <summary>
        /// TextBlockIndex identifies the block that was hit; the caret coordinates in Hti are
        /// already in the shared coordinates.
        /// </summary>
        internal struct HitTestInfo
        {
            public int TextBlockIndex;
            public C1TextLayout.HitTestInfo Hti;
        }

        /// <summary>
        /// Builds the device for a draw pass from the rotation center, the highlights and the
        /// pass's callback data.
        /// </summary>
        private delegate BarcodeExRenderer.DeviceBase GetDeviceDelegate(Point center, IList<C1FragmentHighlight> highlight, object callbackData);

        private delegate void DrawErrorMessageDelegate(Rect rect, string errorMessage, IList<C1FragmentHighlight> highlight, object callbackData);

        /// <summary>
        /// Adapter the barcode engine draws through. Subclasses choose whether shapes and strings
        /// are painted, collected or ignored, while MeasureString is shared so that measuring and
        /// drawing size captions the same way.
        /// </summary>
        private abstract class DeviceBase : IDrawingDevice, IDisposable
        {
            protected BarcodeExRenderer m_Owner;
            
            public DeviceBase(BarcodeExRenderer owner)
            {
                m_Owner = owner;
            }

            /// <summary>
            /// Every property is reset because the layout may be shared with other text; no width
            /// limit and no wrapping keep each caption on one line.
            /// </summary>
            protected void InitTextLayout(C1TextLayout tl, string text)
            {
                tl.Clear();
                tl.MaxWidth = null;
                tl.MaxHeight = null;
                tl.GdiCompatible = m_Owner._useGdiCompatibleTextLayout;
                tl.Highlight = null;
                tl.WordWrap = false;
                tl.RightToLeft = m_Owner._rightToLeft;
                tl.NewParagraph = true;
                tl.JustifyLastLine = false;
                tl.LinesAlign = AlignVertEnum.Top;
                tl.LineSpacing = 1;
                tl.TextAlign = AlignHorzEnum.Center;
                tl.TextAngle = 0;
                tl.TextIndent = 0;
                tl.WritingMode = WritingMode.Horizontal;
                tl.AddText(text, m_Owner._format);
            }

            public virtual void Dispose()
            {
            }

            public abstract void FillRectangle(SysRectangleF bounds);
            public abstract void DrawRectangle(SysRectangleF bounds, int strokeThickness, SysColors stroke);
            public abstract void DrawString(string text, SysPointF point);
            /// <summary>
            /// Measures with the context's shared layout, sized to fit the text, and returns the
            /// size as float.
            /// </summary>
            public virtual SysSizeF MeasureString(string text)
            {
                C1TextLayout tl = m_Owner._measurementContext.TextLayout;
                InitTextLayout(tl, text);
                tl.MeasureAutoSize();
                return new SysSizeF((float)tl.Width, (float)tl.Height);
            }

            public abstract void FillPolygon(SysPointF[] bounds);
            public abstract void DrawEllipse(SysPointF center, float rx, float ry, float width);
        }

        /// <summary>
        /// Lets the engine compute sizes; every drawing call does nothing.
        /// </summary>
        private class MeasureDevice : DeviceBase
        {
            public MeasureDevice(BarcodeExRenderer owner)
                : base(owner)
            {
            }

            public override void DrawString(string text, SysPointF point)
            {
            }

            public override void FillPolygon(SysPointF[] bounds)
            {
            }

            public override void DrawEllipse(SysPointF center, float rx, float ry, float width)
            {
            }

            public override void FillRectangle(SysRectangleF bounds)
            {
            }

            public override void DrawRectangle(SysRectangleF bounds, int strokeThickness, SysColors stroke)
            {
            }
        }

        /// <summary>
        /// Holds the rotation about the barcode center chosen by BarCodeDirection: 270, 180 or 90
        /// degrees for BottomTop, RightLeft and TopBottom, and the identity otherwise.
        /// </summary>
        private abstract class DrawDeviceBase : DeviceBase
        {
            protected Matrix m_Matrix;

            public DrawDeviceBase(BarcodeExRenderer owner, Point center)
                : base(owner)
            {
                switch (m_Owner._options.BarCodeDirection)
                {
                    case BarCodeDirection.BottomTop:
                        this.m_Matrix = C1Graphics.GetRotatedMatrix(90 * 3, center.X, center.Y);
                        break;
                    case BarCodeDirection.RightLeft:
                        this.m_Matrix = C1Graphics.GetRotatedMatrix(90 * 2, center.X, center.Y);
                        break;
                    case BarCodeDirection.TopBottom:
                        this.m_Matrix = C1Graphics.GetRotatedMatrix(90 * 1, center.X, center.Y);
                        break;
                    default:
                        this.m_Matrix = Matrix.Identity;
                        break;
                }
            }

            /// <summary>
            /// Transforms two opposite corners and rebuilds an axis-aligned box; this holds because
            /// quarter-turn rotations map rectangles to rectangles. Example: a 180-degree turn of
            /// 0,0,10,4 about 5,2 gives the same box.
            /// </summary>
            protected Rect Rotate(Rect rect)
            {
                Point p1 = this.m_Matrix.Transform(rect.X, rect.Y);
                Point p2 = this.m_Matrix.Transform(rect.Right, rect.Bottom);
                return new Rect()
                {
                    X = Math.Min(p1.X, p2.X),
                    Y = Math.Min(p1.Y, p2.Y),
                    Width = Math.Max(p1.X, p2.X) - Math.Min(p1.X, p2.X),
                    Height = Math.Max(p1.Y, p2.Y) - Math.Min(p1.Y, p2.Y),
                };
            }

            /// <summary>
            /// Sets the caption layout, its highlights for the given block and a text angle paired
            /// with the direction, then measures it. The anchor point is rotated, and the measured
            /// width or height is subtracted so that the rotated text box starts at the corner that
            /// lands there.
            /// </summary>
            protected void InitTextLayout(C1TextLayout tl, string text, ref Point pt, int textBlockIndex, IList<C1FragmentHighlight> highlight)
            {
                base.InitTextLayout(tl, text);
                tl.Highlight = GetTextBlockHighlight(highlight, textBlockIndex);
                pt = this.m_Matrix.Transform(pt.X, pt.Y);

                switch (m_Owner._options.BarCodeDirection)
                {
                    case BarCodeDirection.BottomTop:
                        tl.TextAngle = 90 * 1;
                        break;
                    case BarCodeDirection.RightLeft:
                        tl.TextAngle = 90 * 2;
                        break;
                    case BarCodeDirection.TopBottom:
                        tl.TextAngle = 90 * 3;
                        break;
                }

                tl.MeasureAutoSize();

                switch (m_Owner._options.BarCodeDirection)
                {
                    case BarCodeDirection.BottomTop:
                        pt.Y -= tl.Height;
                        break;
                    case BarCodeDirection.RightLeft:
                        pt.X -= tl.Width;
                        pt.Y -= tl.Height;
                        break;
                    case BarCodeDirection.TopBottom:
                        pt.X -= tl.Width;
                        break;
                }
            }
        }

        /// <summary>
        /// Paints bars with the format's fore color while smoothing is off. Strings are buffered
        /// and drawn only in Dispose, after all shapes, so the device must be disposed.
        /// </summary>
        private class DrawDevice : DrawDeviceBase
        {
            private class Txt
            {
                public Point Pos;
                public string Text;
            }

            private SysColors _foreColor;
            private SmoothingMode _oldSmoothingMode;
            private IList<C1FragmentHighlight> _highlight;
            private List<Txt> _texts;

            public DrawDevice(
                BarcodeExRenderer owner, Point center, IList<C1FragmentHighlight> highlight)
                : base(owner, center)
            {
                C1Graphics g = (C1Graphics)(object)m_Owner._measurementContext;
                this._foreColor = owner._format.ForeColor;
                // The previous smoothing mode is saved so that Dispose can restore it.
                this._oldSmoothingMode = g.GetSmoothingMode();
                this._highlight = highlight;
                g.SetSmoothingMode(SmoothingMode.None);
            }

            public override void Dispose()
            {
                C1Graphics g = (C1Graphics)(object)m_Owner._measurementContext;

                if (this._texts != null)
                {
                    C1TextLayout tl = g.TextLayout;

                    // The position in the list doubles as the text block index, matching the keys
                    // of the TextRanges highlights.
                    for (int i = 0; i < this._texts.Count; i++)
                    {
                        Txt txt = this._texts[i];
                        // Pos is replaced by the rotated, box-corrected position before drawing.
                        InitTextLayout(tl, txt.Text, ref txt.Pos, i, this._highlight);
                        tl.MeasureLayout();
                        tl.Draw(g, txt.Pos.X, txt.Pos.Y);
                    }
                }

                g.SetSmoothingMode(this._oldSmoothingMode);
            }

            public override void DrawString(string text, SysPointF point)
            {
                // The list is created only when a string arrives, so drawing without a caption
                // allocates nothing.
                if (this._texts == null)
                {
                    this._texts = new List<Txt>();
                }

                this._texts.Add(new Txt
                {
                    Pos = (Point)point,
                    Text = text,
                });
            }

            /// <summary>
            /// Fills one closed figure through the points in order with the fore color; at least
            /// one point is needed.
            /// </summary>
            public override void FillPolygon(SysPointF[] bounds)
            {
                C1Graphics g = (C1Graphics)(object)m_Owner._measurementContext;

                using (IPath path = g.CreatePath())
                {
                    using (IPathSink sink = path.Open())
                    {
                        sink.BeginFigure((Point)bounds[0], FigureBegin.Filled);
                        foreach (SysPointF pt in bounds.Skip(1).ToArray())
                        {
                            sink.AddLine((Point)pt);
                        }

                        sink.EndFigure(FigureEnd.Closed);
                        sink.Close();

                        var pb = new C1SolidBrush(_foreColor);
                        g.FillPath(pb, path);
                    }
                }
            }

            /// <summary>
            /// The bounding box is built from the center and radii, then rotated; width is the
            /// stroke width.
            /// </summary>
            public override void DrawEllipse(SysPointF center, float rx, float ry, float width)
            {
                C1Graphics g = (C1Graphics)(object)m_Owner._measurementContext;
                var r = new Rect(
                    center.X - rx,
                    center.Y - ry,
                    rx * 2,
                    ry * 2);

                g.DrawEllipse(Rotate(r), this._foreColor, width, DashStyle.Solid);
            }

            /// <summary>
            /// Fills the rotated box with the format's fore color.
            /// </summary>
            public override void FillRectangle(SysRectangleF bounds)
            {
                ((C1Graphics)(object)m_Owner._measurementContext).FillRectangle(_foreColor, Rotate((Rect)bounds));
            }

            /// <summary>
            /// Draws the outline in the engine's stroke color rather than the fore color.
            /// </summary>
            public override void DrawRectangle(SysRectangleF bounds, int strokeThickness, SysColors stroke)
            {
                ((C1Graphics)(object)m_Owner._measurementContext).DrawRectangle(Rotate((Rect)bounds), stroke, strokeThickness, DashStyle.Solid);
            }
        }

        /// <summary>
        /// Collects each string as a positioned layout in the TextBlocks given as callback data and
        /// ignores shapes; the layouts belong to that collection, so Dispose releases nothing.
        /// </summary>
        private class EnumTextFragmentsDevice : DrawDeviceBase
        {
            private TextBlocks _textBlocks;

            public EnumTextFragmentsDevice(
                BarcodeExRenderer owner, Point center, object callbackData)
                : base(owner, center)
            {
                this._textBlocks = (TextBlocks)callbackData;
            }

            public override void Dispose()
            {
            }

            public override void DrawString(string text, SysPointF point)
            {
                IC1TextMeasurementContext g = m_Owner._measurementContext;
                // Each string gets its own new layout, kept by the TextBlocks.
                C1TextLayout tl = g.CreateTextLayout();
                var pt = (Point)point;
                // The index −1 and null highlights make GetTextBlockHighlight return null, so
                // these layouts carry no highlight.
                InitTextLayout(tl, text, ref pt, -1, null);
                this._textBlocks.Add(pt.X, pt.Y, tl);
            }

            public override void FillPolygon(SysPointF[] bounds)
            {
            }

            public override void DrawEllipse(SysPointF center, float rx, float ry, float width)
            {
            }

            public override void FillRectangle(SysRectangleF bounds)
            {
            }

            public override void DrawRectangle(SysRectangleF bounds, int strokeThickness, SysColors stroke)
            {
            }
        }

        #endregion
    }
}
