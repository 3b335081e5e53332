using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using C1.Win.Word;
using C1.Word.Objects;

namespace C1.Win.Pdf
{
    /// <summary>
    /// Converts GDI+ Enhanced Metafile onto <see cref="C1WordDocument"/> page.
    /// </summary>
    public class RtfMetafileConverter : C1.Util.MetafileConverterBase
    {
        #region ** constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="RtfMetafileConverter"/> class.
        /// </summary>
        /// <param name="document"><see cref="C1WordDocument"/> object to convert <see cref="C1.Util.MetafileConverterBase.Metafile"/> onto.</param>
        public RtfMetafileConverter(C1WordDocument document)
        {
            // The document's unit factors are captured once here; XFactor and YFactor below
            // multiply them by the current page scale on every read.
            _xFactor = document.XFactor;
            _yFactor = document.YFactor;

            _document = document;
            _refDC = null;
        }

        #endregion

        /// <summary>
        /// Gets or sets <see cref="C1WordDocument"/> object to convert <see cref="C1.Util.MetafileConverterBase.Metafile"/> onto.
        /// </summary>
        internal C1WordDocument Document
        {
            get { return _document; }
            set { _document = value; }
        }

        private C1WordDocument _document;

        private float _xFactor;
        private float _yFactor;

        /// <summary>
        /// Gets or sets X-axis unit coefficient used in converter.
        /// </summary>
        protected override float XFactor
        {
            // The stored factor never holds the page scale, so a scale change takes effect without
            // resetting the factor. For example, a stored 0.75 at page scale 2 reads as 1.5.
            get { return _xFactor * _pageScale; }
            set { _xFactor = value; }
        }

        /// <summary>
        /// Gets or sets Y-axis unit coefficient used in converter.
        /// </summary>
        protected override float YFactor
        {
            get { return _yFactor * _pageScale; }
            set { _yFactor = value; }
        }

        /// <summary>
        /// Called when a record with identifier >= 0x800 is met in the metafile.
        /// </summary>
        /// <param name="br">A <see label="BinaryReader"/> object containing the associated data.</param>
        /// <param name="recordType">An element of the <see cref="EmfPlusRecordType"/>
        /// enumeration specifying the record type.</param>
        /// <param name="flags">The flags of EMF+ record.</param>
        /// <returns><type>True</type> is any changes have been made during the callback or
        /// the file read position has been changed; otherwise <type>False</type>.</returns>
        protected override bool CustomCallback(BinaryReader br, EmfPlusRecordType recordType, int flags)
        {
            bool hasCallback = false;
            if (_document._customCallback != null)
            {
                hasCallback = _document._customCallback(_document, this, recordType, flags, br);
                // The stream is rewound after the user callback so later readers of the same
                // record start from its first byte, whatever the callback consumed.
                if (br != null) br.BaseStream.Position = 0; // Added for better compatibility. Please do not remove it.
            }
            return hasCallback;
        }

        /// <summary>
        /// Handles the EmfSetPolyFillMode record.
        /// </summary>
        /// <param name="mode">The fill mode to be used for filling operations.</param>
        protected override void EmfSetFillMode(FillMode mode)
        {
            _document.SetFillMode(mode);
        }

        /// <summary>
        /// Handles the EmfBeginPath and EmfEndPath records.
        /// </summary>
        /// <param name="recordType">An element of the <see cref="EmfPlusRecordType"/>
        /// enumeration specifying the record type.</param>
        protected override void EmfPathCommand(EmfPlusRecordType recordType)
        {
            switch (recordType)
            {
                case EmfPlusRecordType.EmfBeginPath:
                    // A new path starts unclosed and unclipped. A _clipRect left over from an
                    // earlier path would otherwise clip lines drawn inside this one.
                    _closeFigure = false;
                    _clipRect = RectangleF.Empty;
                    // The path captures the pen and brush current at EmfBeginPath, so pen or brush
                    // records after this point do not affect it.
                    _document.BeginPath(C1PdfDocument.ToPen(_pen), C1PdfDocument.ToColor(_brush));
                    break;
                case EmfPlusRecordType.EmfEndPath:
                    _document.EndPath(_closeFigure);
                    break;
                // EmfCloseFigure only sets a flag. The flag is applied by the later EndPath or
                // FillStroke call, so record order within the path matters.
                case EmfPlusRecordType.EmfCloseFigure:
                    _closeFigure = true;
                    break;
                case EmfPlusRecordType.EmfStrokePath:
                    _document.FillStroke(_closeFigure, false, true);
                    break;
                case EmfPlusRecordType.EmfFillPath:
                    _document.FillStroke(_closeFigure, true, false);
                    break;
                case EmfPlusRecordType.EmfStrokeAndFillPath:
                    _document.FillStroke(_closeFigure, true, true);
                    break;
            }
        }

        /// <summary>
        /// Handles the EmfGdiComment record.
        /// </summary>
        /// <param name="rc">A <see cref="RectangleF"/> structure specifying the bounding rectangle.</param>
        /// <param name="comment">A string containing the comment.</param>
        protected override void EmfGdiComment(RectangleF rc, string comment)
        {
            // Both the plain and the "%PDF" prefixed forms are accepted. The text after the first
            // '|' is the target, and a comment without a '|' gives an empty target.
            if (comment.StartsWith("Link|") || comment.StartsWith("%PDFLink|"))
            {
                string[] scomment = comment.Split(new char[] { '|' });
                // The link stays set and applies to every text box drawn afterwards, until a later
                // comment replaces it or a Name comment clears it.
                _document.Hyperlink = (scomment.Length > 1) ? scomment[1] : string.Empty;
                return;
            }
            if (comment.StartsWith("Name|") || comment.StartsWith("%PDFName|"))
            {
                string[] scomment = comment.Split(new char[] { '|' });
                string name = (scomment.Length > 1) ? scomment[1] : string.Empty;
                _document.AddBookmark(name);
                // A bookmark ends any active hyperlink, so text after the bookmark is not linked.
                _document.Hyperlink = null;
                return;
            }
        }

        /// <summary>
        /// Handles the EmfExtTextOut record.
        /// </summary>
        /// <param name="pt">A <see cref="PointF"/> structure that specifies the reference point...</param>
        /// <param name="rc">A <see cref="RectangleF"/> structure specifying the bounding rectangle.</param>
        /// <param name="rcl">A <see cref="RectangleF"/> structure specifying the clipping rectangle.</param>
        /// <param name="text">A string containing the text to draw.</param>
        /// <param name="fOptions">A set of bit flags that specify how to use the application-defined rectangle.</param>
        /// <param name="lpdx">An integer array containing interchracter character spacing values.</param>
        /// <param name="pscl">Specifies a pointer to an array of <see cref="PointF"/> structures that define optional character cell widths.</param>
        protected override void EmfExtTextOut(PointF pt, RectangleF rc, RectangleF rcl, string text, int fOptions, int[] lpdx, PointF[] pscl)
        {
            C1.Util.HorizontalAlignment alignment = C1.Util.HorizontalAlignment.Left;
            // These are the Windows text-align bits. TA_CENTER (6) includes the TA_RIGHT bit (2),
            // so center must be tested first or centered text would be read as right-aligned.
            if ((_textAlign & 0x06) == 0x06) alignment = C1.Util.HorizontalAlignment.Center;
            else if ((_textAlign & 0x02) == 0x02) alignment = C1.Util.HorizontalAlignment.Right;

            // Bit 4 is ETO_CLIPPED: the text must be cut to the clipping rectangle.
            bool clipped = ((fOptions & 0x0004) != 0);
            // The 0x18 mask covers TA_BOTTOM and TA_BASELINE. When either is set, pt.Y is taken as
            // the text's lower reference line rather than its top.
            bool baseline = ((_textAlign & 0x18) != 0);

            C1.Util.StringFormat sf = new C1.Util.StringFormat();
            sf.Alignment = alignment;

            RectangleF rectangle;

            C1.Util.Font font = C1PdfDocument.ToFont((System.Drawing.Font)_metaFont, 1.0f);
            var sz = ((C1.Word.C1WordDocument)_document).MeasureString(text, font);

            // When the reference point lies outside the bounding rectangle (with one unit of
            // slack), the box is built from the point and the measured text size. Text turned by
            // about 90 or 270 degrees gets width and height swapped and extends upward from the
            // point.
            if (!RectangleF.Inflate(rc, 1, 1).Contains(pt))
            {
                if (_metaFont.FontAngle != 0 && (Math.Abs(_metaFont.FontAngle - 90) < 10 || Math.Abs(_metaFont.FontAngle - 270) < 10))
                    rectangle = new RectangleF(pt.X, pt.Y - sz.Width, sz.Height, sz.Width);
                else
                    rectangle = new RectangleF(pt.X, pt.Y, sz.Width, sz.Height);
            }
            else
            {
                rectangle = rc;
                // Inside a taller rectangle the vertical placement is inferred from where the text
                // top falls. In the upper third it stays at the top, in the middle third it is
                // centered, and in the lower third it is bottom-aligned.
                if (rectangle.Height > font.Size)
                {
                    float posy = baseline ? pt.Y : pt.Y - font.Size;
                    if (posy - rectangle.Top > rectangle.Height / 3)
                    {
                        if (rectangle.Bottom - posy > rectangle.Height / 3)
                            sf.LineAlignment = C1.Util.VerticalAlignment.Middle;
                        else
                            sf.LineAlignment = C1.Util.VerticalAlignment.Bottom;
                    }
                }
            }

            if (clipped)
            {
                // An empty clip rectangle, or one inside the bounding rectangle, falls back to the
                // bounding rectangle itself.
                if (rcl.IsEmpty || rc.Contains(rcl)) rcl = rc;

                if (!rcl.IsEmpty)
                {
                    rectangle = RectangleF.Intersect(rectangle, rcl);
                    // Text whose box lies entirely outside the clip area produces no shape.
                    if (rectangle == RectangleF.Empty)
                        return;
                }
            }
            _document.SetFont(font, false);
            _document.SetColor(_textBrush.Color);

            float e = 0;
            // For CJK text under charset 1, e is a per-character spacing correction taken from the
            // width gap against SimSun. For example, a width of 100 against 80 for 10 characters
            // gives e = 2 * 20 / 10 = 4.
            if (font.GdiCharSet == 1 && C1.Word.Objects.RtfString.IsCJK(text))
            {
                SizeF sfMeasure2 = ((C1.Word.C1WordDocument)_document).MeasureString(text, new C1.Util.Font("SimSun", font.Size));
                int l = text.Length;
                e = 2 * (sz.Width - sfMeasure2.Width) / l;
            }
            var para = _document.GetParagraph(text, sf, e);
            var r = (C1.Word.Objects.RtfObject)para;

            // Hyperlink may be null here, since a Name comment sets it to null.
            if (!string.IsNullOrEmpty(_document.Hyperlink))
            {
                var mainObj = new C1.Word.Objects.RtfHyperlink(_document.Hyperlink);
                mainObj.Add(para);
                r = mainObj;
            }

            // AddTextShape makes the new shape CurrentShape, which the fitting and rotation steps
            // below adjust.
            _document.AddTextShape(rectangle, r, false);
            float w = rectangle.Width;

            bool useDefaultCharSize = false;
            int upperChars = 0;
            // With per-character advances, w becomes the total advance in document units, and the
            // spaces between the first and last character are collected.
            if (lpdx != null)
            {
                List<int> changes = new List<int>();
                w = 0f;
                for (int i = 0; i < lpdx.Length; i++)
                {
                    int n = lpdx[i];
                    w += ConvertSize(new SizeF(n, 0)).Width;
                    if (Char.IsUpper(text, i))
                        upperChars++;
                    if ((Char.IsWhiteSpace(text, i)))
                    {
                        // Leading and trailing whitespace is ignored, so only inner gaps decide
                        // whether spacing is uniform.
                        if (i > 0 && i < lpdx.Length - 1)
                            changes.Add(n);
                    }
                }

                // Spacing counts as uniform when every inner space advance is within 1 unit of the
                // first. This needs at least two inner spaces. One space, or none, leaves
                // useDefaultCharSize false.
                if (changes.Count > 1)
                {
                    int prev = changes[0];
                    useDefaultCharSize = true;
                    for (int y = 1; y < changes.Count; y++)
                    {
                        if (Math.Abs(changes[y] - prev) > 1)
                        {
                            useDefaultCharSize = false;
                            break;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < text.Length; i++)
                {
                    if (Char.IsUpper(text, i))
                        upperChars++;
                }
            }

            // This is an empirical width estimate. The base is 0.93, plus 0.07 for bold, 0.01 for
            // italic, and up to 0.1 for the share of capitals. A bold run with 2 capitals in 10
            // characters gives 0.93 + 0.07 + 0.02 = 1.02.
            float coeff = 0.93f;
            if (_metaFont.Font.Bold)
                coeff += 0.07f;
            if (_metaFont.Font.Italic)
                coeff += 0.01f;

            // This assumes non-empty text. An empty string divides zero by zero, which gives NaN.
            coeff += (float)upperChars / text.Length * 0.1f;

            float ww = coeff * sz.Width;
            // Fitting is tried when the text is unclipped, when its advances fit the box within
            // 0.3 units, or when the estimate fits. Otherwise the shape wraps within the clipped
            // box.
            if (!clipped || w <= rectangle.Width + 0.3f || ww <= rectangle.Width)
            {
                ww *= 0.94f;
                // Both widths are rounded to 2 decimals, so float noise cannot make equal widths
                // compare as unequal.
                double t = Math.Round((double)rectangle.Width, 2, MidpointRounding.AwayFromZero);
                double l = Math.Round((double)w, 2, MidpointRounding.AwayFromZero);
                if ((t >= l) && (rectangle.Width >= ww) && useDefaultCharSize)
                {
                    // Distribute alignment spreads the run to fill the box exactly. The trailing
                    // dots get the background color so they stay unseen; they give the distributed
                    // line extra characters to spread.
                    para.Alignment = C1.Word.RtfHorizontalAlignment.Distribute;
                    var str = new RtfString(" " + new string('.', 32));
                    str.ForeColor = str.BackColor;
                    para.Add(str);
                    // A distributed run must keep its box width, so auto-fit is turned off and
                    // wrapping is turned on.
                    _document.CurrentShape.IsFitShapeToText = false;
                    _document.CurrentShape.IsWrapText = true;
                }
                else
                    _document.CurrentShape.IsFitShapeToText = _document.FitShapesToText;
            }
            else
            {
                _document.CurrentShape.IsWrapText = true;
            }

            // Angles within 10 degrees of 90 or 270 become rotated text flow. Auto-fit is turned
            // off because the box was already built with swapped sides.
            if (_metaFont.FontAngle != 0 && Math.Abs(_metaFont.FontAngle - 90) < 10)
            {
                _document.CurrentShape.TextFlow = C1.Word.RtfTextFlow.RightToLeftRotated90;
                _document.CurrentShape.IsFitShapeToText = false;
            }
            else if (_metaFont.FontAngle != 0 && Math.Abs(_metaFont.FontAngle - 270) < 10)
            {
                _document.CurrentShape.TextFlow = C1.Word.RtfTextFlow.LeftToRightRotated90;
                _document.CurrentShape.IsFitShapeToText = false;
            }
        }

        /// <summary>
        /// Handles the EmfStretchDIBits record.
        /// </summary>
        /// <param name="br">A <see cref="BinaryReader"/> object containing the associated data.</param>
        /// <param name="data">The pointer to the EMF Plus record start.</param>
        /// <param name="rcImage">A <see cref="RectangleF"/> structure specifying the bounding rectangle.</param>
        /// <param name="rcClip">A <see cref="RectangleF"/> structure specifying the clipping rectangle.</param>
        /// <param name="dwRop">A <see label="uint"/> value that identifies the raster operation code.</param>
        /// <param name="offBmiSrc">Offset to <see cref="RtfDib.BitmapInfo"/> structure.</param>
        /// <param name="cbBmiSrc">Size of <see cref="RtfDib.BitmapInfo"/> structure.</param>
        /// <param name="offBitsSrc">Offset to bitmap bits.</param>
        /// <param name="cbBitsSrc">Size of bitmap bits.</param>
        protected override void EmfStretchDIBBits(BinaryReader br, IntPtr data, RectangleF rcImage, RectangleF rcClip,
            int dwRop, int offBmiSrc, int cbBmiSrc, int offBitsSrc, int cbBitsSrc)
        {
            bool yflip = false;
            bool xflip = false;

            // The whole record buffer is copied. Offsets in the record count from its start, which
            // lies 8 bytes before this buffer, hence the "- 8L" below.
            byte[] dib_data = ((MemoryStream)br.BaseStream).ToArray();
            Bitmap bmp;
            var dib = new RtfDib(br, dib_data, offBmiSrc, cbBmiSrc, offBitsSrc, cbBitsSrc);
            if (!dib.IsValid)
            {
                RtfDib.BitmapInfo bmi = dib._bmi;
                int width = bmi.biWidth;
                int height = Math.Abs(bmi.biHeight);
                // Both the header range and the bits range must lie fully inside the buffer before
                // any pointer arithmetic or indexing, otherwise the record is dropped.
                if (!IsRangeInside(offBmiSrc - 8L, cbBmiSrc, dib_data.Length) ||
                    !IsRangeInside(offBitsSrc - 8L, cbBitsSrc, dib_data.Length))
                    return;
                long bitsStart = offBitsSrc - 8L;
                long bitsEnd = bitsStart + cbBitsSrc;
                if (bmi.biBitCount == 1)
                {
                    // One-bit masks drawn with AND or OR raster operations are skipped entirely.
                    if ((dwRop == SRCAND) || (dwRop == SRCPAINT)) return;
                }

                int destX = 0, destWidth = 0, destY = 0, destHeight = 0;

                // A negative height or width means the source is mirrored. The rectangle is
                // normalized to positive size, and the image is flipped once the bitmap is built.
                if (rcImage.Height < 0)
                {
                    rcImage = new RectangleF(rcImage.Left, rcImage.Top + rcImage.Height, rcImage.Width, -rcImage.Height);
                    yflip = true;
                }

                if (rcImage.Width < 0)
                {
                    rcImage = new RectangleF(rcImage.Left + rcImage.Width, rcImage.Top, -rcImage.Width, rcImage.Height);
                    xflip = true;
                }

                // Cropping is computed only when a clip exists, differs from the image, and does
                // not fully contain it.
                if (!rcClip.IsEmpty && (rcClip != rcImage) && (RectangleF.Union(rcClip, rcImage) != rcClip))
                {
                    // ratio and h are device units per source pixel. They convert the clipped
                    // margins into pixel counts: destX and destY are cut from the left and top,
                    // destWidth and destHeight from the right and bottom. The 0.5 tolerance
                    // ignores sub-pixel overhang.
                    float ratio = rcImage.Width / width;
                    float h = rcImage.Height / height;

                    RectangleF rc = RectangleF.Intersect(rcClip, rcImage);

                    if ((rc.Left > rcImage.Left) && (rcImage.Left > 0))
                        destX = (int)((rc.Left - rcImage.Left) / ratio);
                    if ((rc.Right < rcImage.Right - 0.5f) && (rcImage.Right > 0))
                        destWidth = (int)((rcImage.Right - rc.Right - 0.5f) / ratio);
                    if ((rc.Top > rcImage.Top) && (rcImage.Top > 0))
                        destY = (int)((rc.Top - rcImage.Top) / h);
                    if ((rc.Bottom < rcImage.Bottom - 0.5f) && (rcImage.Bottom > 0))
                        destHeight = (int)((rcImage.Bottom - rc.Bottom - 0.5f) / h);
                }

                // A new Bitmap is 32-bit ARGB and starts fully transparent, so pixels left
                // unwritten stay see-through.
                bmp = new Bitmap(width, height);
                // 32-bit SRCCOPY data is copied directly. Every other case is rendered by GDI
                // StretchDIBits through a device context, using the current stretch mode.
                if ((dwRop == SRCCOPY) && (bmi.biBitCount == 32))
                    dib.SetBitmap(bmp);
                else
                {
                    using (Graphics gs = Graphics.FromImage(bmp))
                    {
                        IntPtr hdc = gs.GetHdc();
                        SetStretchBltMode(hdc, (int)_stretchBltMode);
                        // The source Y of a bottom-up DIB counts from its bottom row, so it skips the
                        // bottom crop; a top-down DIB counts from its top row and skips the top crop.
                        StretchDIBits(hdc, 0, 0, width - destWidth - destX, height - destHeight - destY, destX, bmi.biHeight < 0 ? destY : destHeight,
                            width - destWidth - destX, height - destHeight - destY, new IntPtr(data.ToInt64() + offBitsSrc - 8), new IntPtr(data.ToInt64() + offBmiSrc - 8), 0, dwRop);
                        gs.ReleaseHdc(hdc);
                    }
                }

                // Palette images of 4 and 8 bits are then painted pixel by pixel from the color
                // table, within the cropped window.
                if (bmi.bmiColors.Length != 0 && (bmi.biBitCount == 4 || bmi.biBitCount == 8) && bmi.biHeight != 0)
                {
                    bool isNibble = bmi.biBitCount == 4;
                    int rows = Math.Abs(bmi.biHeight);
                    // The stride is derived from biSizeImage, so rows are assumed evenly sized.
                    // Rows are stored bottom-up, hence rows - y - 1.
                    int stride = bmi.biSizeImage / rows;
                    for (int y = destY; y < rows - destHeight; y++)
                    {
                        for (int x = destX; x < bmi.biWidth - destWidth; x++)
                        {
                            long index = (long)(rows - y - 1) * stride + (isNibble ? x / 2 : x);
                            long pos = bitsStart + index;
                            // Reads outside the bits range are skipped, so truncated data leaves
                            // those pixels unchanged rather than throwing.
                            if (pos < bitsStart || pos >= bitsEnd)
                                continue;
                            byte colorIndex = dib_data[pos];
                            if (isNibble)
                            {
                                // In 4-bit data the even pixel is the high nibble and the odd
                                // pixel is the low nibble.
                                if (x % 2 == 0)
                                    colorIndex = (byte)((colorIndex >> 4) & 0x0F);
                                else
                                    colorIndex = (byte)(colorIndex & 0x0F);
                            }
                            if (colorIndex >= bmi.bmiColors.Length)
                                continue;
                            int rgb = bmi.bmiColors[colorIndex];
                            // Pure white palette entries are not written, which leaves them
                            // transparent on the new bitmap.
                            if (rgb != 0xFFFFFF)
                            {
                                // Palette entries are 0x00RRGGBB. For example, 0x336699 gives R
                                // 0x33, G 0x66, B 0x99.
                                Color color = Color.FromArgb((rgb >> 16) & 0xFF, (rgb >> 8) & 0xFF, rgb & 0xFF);
                                bmp.SetPixel(x - destX, y - destY, color);
                            }
                        }
                    }
                }
            }
            else
            {
                bmp = (Bitmap)dib.GetImage();
                if (rcImage.Height < 0)
                {
                    rcImage = new RectangleF(rcImage.Left, rcImage.Top + rcImage.Height, rcImage.Width, -rcImage.Height);
                    yflip = true;
                }

                if (rcImage.Width < 0)
                {
                    rcImage = new RectangleF(rcImage.Left + rcImage.Width, rcImage.Top, -rcImage.Width, rcImage.Height);
                    xflip = true;
                }
            }

            // Mirroring is applied after decoding, so the normalized rcImage matches the pixel
            // orientation.
            if (xflip)
                bmp.RotateFlip(RotateFlipType.RotateNoneFlipX);
            if (yflip)
                bmp.RotateFlip(RotateFlipType.RotateNoneFlipY);
            _document.DrawImage(bmp, rcImage, rcClip);
        }

        /// <summary>
        /// Handles the EmfFillRectangle record.
        /// </summary>
        /// <param name="rc">A <see cref="RectangleF"/> structure specifying the bounding rectangle.</param>
        protected override void EmfFillRectangle(RectangleF rc)
        {
            if (_brush is SolidBrush)
            {
                ((C1.Word.C1WordDocument)_document).FillRectangle(C1PdfDocument.ToColor(_brush), rc);
            }
        }

        /// <summary>
        /// Handles the EmfDrawLine record.
        /// </summary>
        /// <param name="pt1">A <see cref="PointF"/> structure representing the start point of the line.</param>
        /// <param name="pt2">A <see cref="PointF"/> structure representing the end point of the line.</param>
        protected override void EmfDrawLine(PointF pt1, PointF pt2)
        {
            DrawLine(pt1, pt2);
        }

        /// <summary>
        /// Handles the EmfDrawRectangle record.
        /// </summary>
        /// <param name="rc">A <see cref="RectangleF"/> structure specifying the bounding rectangle.</param>
        protected override void EmfDrawRectangle(RectangleF rc)
        {
            if ((_brush is SolidBrush))
            {
                ((C1.Word.C1WordDocument)_document).FillRectangle(C1PdfDocument.ToColor(_brush), rc);
            }
            _document.DrawRectangle(_pen, rc);
        }

        /// <summary>
        /// Handles the EmfDrawEllipse record.
        /// </summary>
        /// <param name="rc">A <see cref="RectangleF"/> structure specifying the bounding rectangle.</param>
        protected override void EmfDrawEllipse(RectangleF rc)
        {
            if ((_brush is SolidBrush))
            {
                ((C1.Word.C1WordDocument)_document).FillEllipse(C1PdfDocument.ToColor(_brush), rc);
            }
            _document.DrawEllipse(_pen, rc);
        }

        /// <summary>
        /// Handles the EmfDrawRoundRectangle record.
        /// </summary>
        /// <param name="rc">A <see cref="RectangleF"/> structure specifying the bounding rectangle.</param>
        /// <param name="corner">A <see cref="SizeF"/> structure representing the corner of the bounding rectangle.</param>
        protected override void EmfDrawRoundRectangle(RectangleF rc, SizeF corner)
        {
            if ((_brush is SolidBrush))
            {
                ((C1.Word.C1WordDocument)_document).FillRectangle(C1PdfDocument.ToColor(_brush), rc, corner);
            }
            _document.DrawRectangle(_pen, rc, corner);
        }

        /// <summary>
        /// Handles the EmfArc record.
        /// </summary>
        /// <param name="rc">A <see cref="RectangleF"/> structure specifying the bounding rectangle.</param>
        /// <param name="startAngle">A <see label="float"/> representing the start 
        /// angle of the arc, measured in degrees clockwise from the x-axis.</param>
        /// <param name="sweepAngle">A <see label="float"/> representing the 
        /// angle between <i>startAngle</i> and the end of the arc.</param>
        /// <param name="pie"><see label="true"/> to draw a pie;
        /// otherwise, <see label="false."/></param>
        /// <param name="fill"><see label="true"/> to fill figure; otherwise, <see label="false"/>.</param>
        protected override void EmfPieArc(RectangleF rc, float startAngle, float sweepAngle, bool pie, bool fill)
        {
        }

        protected override void EmfPieArc(RectangleF rc, PointF ptlStart, PointF ptlEnd, bool pie, bool fill)
        {
            float xRadius = rc.Width / 2f;
            float yRadius = rc.Height / 2f;
            float xc = rc.X + xRadius;
            float yc = rc.Y + yRadius;
            // Points are mapped onto a circle by scaling X by the axis ratio, so atan2 gives the
            // angle on the ellipse's parameter. For rc 0,0,200,100 the ratio is 0.5: (200,50)
            // gives 0 degrees and (100,100) gives 90 degrees. A zero height falls back to a ratio
            // of 1.
            float ratio = yRadius > 0f ? yRadius / xRadius : 1f;
            float startAngle = (float)Math.Atan2(ptlStart.Y - yc, ratio * (ptlStart.X - xc));
            float endAngle = (float)Math.Atan2(ptlEnd.Y - yc, ratio * (ptlEnd.X - xc));
            // Angles are rounded to 2 decimals, so equal endpoints produce identical angles.
            startAngle = (float)Math.Round(startAngle * 180f / Math.PI, 2);
            endAngle = (float)Math.Round(endAngle * 180f / Math.PI, 2);

            // The end is wrapped to the arc direction. Clockwise, the 0-to-90 example becomes a
            // sweep of -270. Counterclockwise, it stays +90. Equal start and end give a zero
            // sweep.
            if (_clockWiseArcs)
            {
                while (endAngle > startAngle)
                    endAngle -= 360;
            }
            else
            {
                while (endAngle < startAngle)
                    endAngle += 360;
            }

            if (pie)
            {
                if (fill && (_brush is SolidBrush))
                {
                    ((C1.Word.C1WordDocument)_document).FillPie(C1PdfDocument.ToColor(_brush), rc, startAngle, endAngle - startAngle);
                }
                _document.DrawPie(_pen, rc, startAngle, endAngle - startAngle);
            }
            else
            {
                _document.DrawArc(_pen, rc, startAngle, endAngle - startAngle);
            }
        }

        /// <summary>
        /// Handles the EmfPolygon record.
        /// </summary>
        /// <param name="points">An array of <see cref="PointF"/> structures representing the polygon vertexes.</param>
        /// <param name="close"><see label="true"/> to close polygon; otherwise, <see label="false."/></param>
        protected override void EmfPolygon(PointF[] points, bool close)
        {
            if (close)
            {
                RectangleF rc;
                // Four corners with matching diagonals are emitted as a native rectangle rather
                // than a polygon.
                if (IsRectangle(points, out rc))
                {
                    if ((_brush is SolidBrush))
                    {
                        ((C1.Word.C1WordDocument)_document).FillRectangle(C1PdfDocument.ToColor(_brush), rc);
                    }
                    _document.DrawRectangle(_pen, rc);
                }
                else
                {
                    if ((_brush is SolidBrush))
                    {
                        _document.FillPolygon(C1PdfDocument.ToColor(_brush), points, FillMode.Alternate);
                    }
                    _document.DrawPolygon(_pen, points);
                }
            }
            else
            {
                // A two-point open polyline goes through DrawLine, so it honors _clipRect.
                if (points.Length == 2)
                    DrawLine(points[0], points[1]);
                else
                    _document.DrawLines(_pen, points);
            }
        }

        private static bool IsRangeInside(long offset, long count, long length)
        {
            // Both offset and count must be non-negative, and the range end must not pass length.
            // For example, offset 10 with count 5 fits a length of 15 but not 14.
            return offset >= 0 && count >= 0 && offset + count <= length;
        }

        /// <summary>
        /// This detects an axis-aligned rectangle by comparing the boxes spanned by the two
        /// diagonals, which must be equal and non-empty. Point order matters: a rotated square
        /// fails because its diagonal boxes differ.
        /// </summary>
        private bool IsRectangle(PointF[] pts, out RectangleF rc)
        {
            rc = RectangleF.Empty;
            if (pts.Length != 4) return false;
            RectangleF rc1 = new RectangleF(Math.Min(pts[0].X, pts[2].X), Math.Min(pts[0].Y, pts[2].Y),
                Math.Abs(pts[0].X - pts[2].X), Math.Abs(pts[0].Y - pts[2].Y));
            RectangleF rc2 = new RectangleF(Math.Min(pts[1].X, pts[3].X), Math.Min(pts[1].Y, pts[3].Y),
                Math.Abs(pts[1].X - pts[3].X), Math.Abs(pts[1].Y - pts[3].Y));
            if (rc1.IsEmpty || !rc1.Equals(rc2)) return false;
            rc = rc1;
            return true;
        }

        private RectangleF GetBounds(PointF[] pts)
        {
            // An empty array leaves min above max, which gives a negative-size rectangle.
            float minx = float.MaxValue;
            float miny = float.MaxValue;
            float maxx = float.MinValue;
            float maxy = float.MinValue;

            for (int i = 0; i < pts.Length; i++)
            {
                if (minx > pts[i].X) minx = pts[i].X;
                if (maxx < pts[i].X) maxx = pts[i].X;
                if (miny > pts[i].Y) miny = pts[i].Y;
                if (maxy < pts[i].Y) maxy = pts[i].Y;
            }
            return new RectangleF(minx, miny, maxx - minx, maxy - miny);
        }

        /// <summary>
        /// EmfPolyPolygon
        /// </summary>
        /// <param name="points"></param>
        /// <param name="close"></param>
        protected override void EmfPolyPolygon(PointF[][] points, bool close)
        {
            RectangleF rc;
            var backs = new List<PointF[]>();
            for (int j = 0; j < points.GetLength(0); j++)
            {
                if (close)
                {
                    // determine if current polygon is the subset of some other polygon
                    bool isSubset = false;
                    rc = GetBounds(points[j]);
                    for (int i = 0; i < points.GetLength(0); i++)
                    {
                        if (i == j) continue;
                        RectangleF rc1 = GetBounds(points[i]);
                        if (rc1.Contains(rc))
                        {
                            backs.Add(points[j]);
                            isSubset = true;
                            break;
                        }
                    }

                    if (!isSubset)
                    {
                        if (IsRectangle(points[j], out rc))
                        {
                            if ((_brush is SolidBrush))
                            {
                                _document.FillPolygon(C1PdfDocument.ToColor(_brush), points[j], FillMode.Alternate);
                            }
                            _document.DrawRectangle(_pen, rc);
                        }
                        else
                        {
                            if ((_brush is SolidBrush))
                            {
                                _document.FillPolygon(C1PdfDocument.ToColor(_brush), points[j], FillMode.Alternate);
                            }
                            _document.DrawPolygon(_pen, points[j]);
                        }
                    }
                }
                else
                {
                    if (points[j].Length == 2)
                        DrawLine(points[j][0], points[j][1]);
                    else
                        _document.DrawLines(_pen, points[j]);
                }
            }

            // Now draw subsets of polygons with background brush, but with overlapping by basic brush
            for (int i = 0; i < backs.Count; i++)
            {
                PointF[] pts = backs[i];
                if (IsRectangle(pts, out rc))
                {
                    ((C1.Word.C1WordDocument)_document).FillRectangle(_bkBrush.Color, rc);
                    _document.DrawRectangle(_pen, rc);
                }
                else
                {
                    _document.FillPolygon(_bkBrush.Color, pts, FillMode.Alternate);
                    _document.DrawPolygon(_pen, pts);
                }
            }
        }

        /// <summary>
        /// Handles the EmfPolyBezier record.
        /// </summary>
        /// <param name="points">Array of <see cref="PointF"/> structures that represent Bezier points.</param>
        protected override void EmfPolyBezier(PointF[] points)
        {
            // A curve whose first and last points coincide is closed and may be filled. An open
            // curve is only stroked.
            if ((points[0].X == points[points.Length - 1].X) && (points[0].Y == points[points.Length - 1].Y))
            {
                if ((_brush is SolidBrush))
                {
                    _document.FillBeziers(C1PdfDocument.ToColor(_brush), points);
                }
                _document.DrawBeziers(_pen, points);
            }
            else
                _document.DrawBeziers(_pen, points);
        }

        /// <summary>
        /// Handles the EmfStrokePath and EmfFillPath records.
        /// </summary>
        /// <param name="path">A <see cref="GraphicsPath"/> object with points to stroke
        /// or fill the polygon.</param>
        /// <param name="close"><see label="true"/> to close polygon before filling,
        /// <see label="false"/> to ignore it.</param>
        protected override void EmfPath(GraphicsPath path, bool close)
        {
            if ((_brush is SolidBrush))
            {
                ((C1.Word.C1WordDocument)_document).FillPath(C1PdfDocument.ToColor(_brush), path.PathPoints, path.PathTypes,
                    (path.FillMode == FillMode.Winding));
            }
            _document.DrawPath(_pen, path.PathPoints, path.PathTypes, close);
        }

        /// <summary>
        /// Handles the EmfDrawImage and EmfBitBlt record.
        /// </summary>
        /// <param name="rc">A <see cref="RectangleF"/> structure specifying the bounding rectangle.</param>
        /// <param name="img">Bitmap image to draw.</param>
        /// <param name="unit">A <see categoy="GraphicsUnit"/> enumeration that
        /// specifies the units of measure used by the bitmap image.</param>
        protected override void EmfDrawImage(RectangleF rc, Image img, GraphicsUnit unit)
        {
        }

        /// <summary>
        /// Handles the EmfDrawString record.
        /// </summary>
        /// <param name="text">A string of characters to draw.</param>
        /// <param name="font">A <see cref="Font"/> object that defines the character font.</param>
        /// <param name="brush">A <see cref="Brush"/> interface used to draw the string.</param>
        /// <param name="rc">A <see cref="RectangleF"/> structure specifying the bounding rectangle.</param>
        /// <param name="sf">A <see cref="StringFormat"/> object representing font alignment.</param>
        /// <param name="widthCoeff">A <see label="float"/> coefficient that affects the output precision.</param>
        protected override void EmfDrawString(string text, Font font, Brush brush, RectangleF rc, StringFormat sf, float widthCoeff)
        {
        }

        private void DrawLine(PointF pt1, PointF pt2)
        {
            DrawLine(pt1.X, pt1.Y, pt2.X, pt2.Y);
        }

        private void DrawLine(float x1, float y1, float x2, float y2)
        {
            bool drawLine = true;
            // Lines are clipped to _clipRect using the Liang-Barsky parameters. Factor1 and
            // Factor2 are the kept fraction of the segment, starting as the full 0 to 1.
            if (!_clipRect.IsEmpty)
            {
                drawLine = false;
                Factor1 = 0f;
                Factor2 = 1.0f;

                float dx = x2 - x1;
                // The four tests are the left, right, top and bottom edges in turn. The line is
                // dropped as soon as one edge rejects it.
                if (IsLineAccept(-dx, x1 - _clipRect.Left))
                {
                    if (IsLineAccept(dx, _clipRect.Right - x1))
                    {
                        float dy = y2 - y1;
                        if (IsLineAccept(-dy, y1 - _clipRect.Top))
                        {
                            if (IsLineAccept(dy, _clipRect.Bottom - y1))
                            {
                                // The end point is trimmed first, because the start-point update
                                // must still use the original x1 and y1 together with dx and dy.
                                // For example, Factor1 0.25 and Factor2 0.5 on a span from 0 to
                                // 100 give 25 to 50.
                                if (Factor2 < 1f)
                                {
                                    x2 = x1 + Factor2 * dx;
                                    y2 = y1 + Factor2 * dy;
                                }
                                if (Factor1 > 0f)
                                {
                                    x1 = x1 + Factor1 * dx;
                                    y1 = y1 + Factor1 * dy;
                                }
                                drawLine = true;
                            }
                        }
                    }
                }
            }

            if (drawLine)
            {
                _document.DrawLine(_pen, x1, y1, x2, y2);
            }
        }

        [System.Runtime.InteropServices.DllImport("GDI32.DLL")]
        internal static extern int SetStretchBltMode(IntPtr hdc, int iStretchMode);

        [System.Runtime.InteropServices.DllImport("GDI32.DLL")]
        internal static extern int StretchDIBits(IntPtr hdc, int XDest, int YDest, int nDestWidth,
            int nDestHeight, int XSrc, int YSrc, int nSrcWidth, int nSrcHeight, IntPtr lpBits,
            IntPtr lpBitsInfo, uint iUsage, int dwRop);

        private bool _closeFigure = false;

        /// <summary>
        /// These are static scratch values shared by all instances. They are reset at the start of
        /// each clipped DrawLine.
        /// </summary>
        private static float Factor1;
        private static float Factor2;

        private static bool IsLineAccept(float p, float q)
        {
            // refuse the line, if it is parallel to window boundary
            bool flag = true;
            // A segment parallel to this edge is kept only if it lies on the inner side (q >= 0).
            if (p == 0)
            {
                if (q < 0)      // p == 0 and q < 0, discard it
                    flag = false;
            }
            else
            {
                float r = q / p;
                // With p < 0 the segment enters across this edge, which can raise the entry
                // fraction. With p > 0 it leaves, which can lower the exit fraction. The line is
                // rejected if entry would pass exit.
                if (p < 0)
                {
                    if (r > Factor2)    // p < 0 and q/p > Factor2, discard it
                        flag = false;
                    else if (r > Factor1)
                        Factor1 = r;    // p < 0 and q/p > Factor1, Factor1 = q/p
                }
                else if (r < Factor1)   // p > 0 and q/p < Factor1, discard it
                    flag = false;
                else if (r < Factor2)
                    Factor2 = r;        // p > 0 and q/p < Factor2, Factor2 = q/p
            }
            return flag;
        }

    }
}
