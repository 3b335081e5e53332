/*
 * Reads, holds and writes one RTF picture, keeping its image, target size in points, crop margins
 * and scale percentages. ReadRtf fills these from a \pict group, taking the data as hex text or as
 * a \bin block. WriteRtf and the two Write helpers emit the same keywords back and re-encode the
 * image as hex. RegisterColors must run before writing so that zero sizes are fixed from the image
 * and the page. Width and Height treat zero as automatic and fall back to the image's natural size
 * from GetImageSize. ProportionalResize keeps the image's aspect ratio when both dimensions are
 * set.
 */
using System;
using System.Text;
using System.Drawing;
using System.IO;
using System.Xml;

using C1.Util;
using GrapeCity.Documents.Imaging;
using GrapeCity.Documents.Drawing;

namespace C1.Word.Objects
{
    /// <summary>
    /// Provides access to RTF picture.
    /// </summary>
    public class RtfPicture : RtfFilledObject, IDocumentContent, IContent, IParagraphContent
    {
        /// <summary>
        /// Holds the decoded image, or null when there is none; IsEmpty, ImageFormat and the size
        /// fallbacks all test for null.
        /// </summary>
        private GrapeCity.Documents.Drawing.Image _img;
        /// <summary>
        /// Target size in points, where zero means automatic and the getters then return the
        /// image's natural size instead.
        /// </summary>
        private float _width, _height;
        /// <summary>
        /// Crop margins in points, filled from the piccrop keywords (twips divided by 20) and
        /// always written back out.
        /// </summary>
        private float _clipLeft, _clipTop, _clipRight, _clipBottom;
        /// <summary>
        /// Scale percentages, where 100 means unscaled; they are written only when not 100.
        /// </summary>
        private int _scaleX, _scaleY;
        String _title;
        private bool _proportionalScale;
        RtfHorizontalAlignment _align;

        /// <summary>
        /// Initializes a new instance of the <see cref="RtfPicture"/> class.
        /// </summary>
        /// <param name="img">Initial picture image</param>
        public RtfPicture(GrapeCity.Documents.Drawing.Image img) : this(null, img) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="RtfPicture"/> class.
        /// </summary>
        /// <param name="owner">Owner RTF object</param>
        /// <param name="img">Initial picture image</param>
        public RtfPicture(RtfObject owner, GrapeCity.Documents.Drawing.Image img) : this(owner)
        {
            _img = img;
        }
        /// <summary>
        /// Used by the reader, which creates the picture before its image is known and sets the
        /// image later through SetImage.
        /// </summary>
        internal RtfPicture(RtfObject owner)
            : base(owner)
        {
            Initialize();
        }

        /// <summary>
        /// Sets the defaults shared by the constructor and ResetState: undefined alignment and 100
        /// percent scale on both axes.
        /// </summary>
        void Initialize()
        {
            _align = RtfHorizontalAlignment.Undefined;
            _scaleX = 100;
            _scaleY = 100;
        }

        #region ** object model

        /// <summary>
        /// Gets the picture image.
        /// </summary>
        public GrapeCity.Documents.Drawing.Image Image { get { return _img; } }
        /// <summary>Gets or sets the catch text alignment type.</summary>
        public RtfHorizontalAlignment Alignment
        {
            // Justify is reported as Left, so callers never see Justify even after it has been
            // set.
            get { return (_align == RtfHorizontalAlignment.Justify) ? RtfHorizontalAlignment.Left : _align; }
            // Also pushes the value into the owning document's current alignment, so this setter
            // needs a Document to be available.
            set { this.Document.CurrentAlignment = _align = value; }
        }

        /// <summary>Gets or sets the RTF picture title.</summary>
        public String Title
        {
            get
            {
                // A null title is returned as an empty string, so callers never get null.
                if (_title == null)
                    return string.Empty;
                return _title;
            }
            set { _title = value; }
        }

        /// <summary>Gets or sets the catch image width.</summary>
        public float Width
        {
            // Zero means automatic and yields the natural width, for example 960 pixels at 96 dpi
            // gives 720.
            get { return (_width == 0.0f ? (float)HasHorizontalGrid.Width : _width); }
            set { 
                _width = value; 
                // Resizes only when the other dimension is already set, because ProportionalResize
                // divides by both.
                if( (_height > 0) && _proportionalScale )
                    ProportionalResize();
            }
        }

        /// <summary>Gets or sets the catch image height.</summary>
        public float Height
        {
            get { return (_height == 0.0f ? (float)HasHorizontalGrid.Height : _height); }
            set {
                _height = value; 
                if( (_width > 0) && _proportionalScale )
                    ProportionalResize();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the width and height are scaled proportionally as one of them changes.
        /// </summary>
        public bool ProportionalScale
        {
            get { return _proportionalScale; }
            set { _proportionalScale = value; }
        }

        /// <summary>Gets or sets the clip image left.</summary>
        public float ClipLeft { get { return _clipLeft; } set { _clipLeft = value; } }
        /// <summary>Gets or sets the clip image top.</summary>
        public float ClipTop { get { return _clipTop; } set { _clipTop = value; } }
        /// <summary>Gets or sets the clip image right.</summary>
        public float ClipRight { get { return _clipRight; } set { _clipRight = value; } }
        /// <summary>Gets or sets the clip image bottom.</summary>
        public float ClipBottom { get { return _clipBottom; } set { _clipBottom = value; } }
        #endregion

        #region ** internal inteface
        /// <summary>
        /// Visible width after cropping, for example width 200 with crops of 10 and 30 gives 160.
        /// </summary>
        internal float OwnerDocument { get { return (_width == 0.0f ? (float)HasHorizontalGrid.Width : _width) - _clipLeft - _clipRight; } }
        /// <summary>
        /// The same as OwnerDocument, but for the height: the top and bottom crops are taken from
        /// the effective height.
        /// </summary>
        internal float ShapeKey { get { return (_height == 0.0f ? (float)HasHorizontalGrid.Height : _height) - _clipTop - _clipBottom; } }
        /// <summary>
        /// Backing for the picscalex percentage that is read and written in the RTF.
        /// </summary>
        internal int HasRightBorder { get { return _scaleX; } set { _scaleX = value; } }
        internal int HasBottomBorder { get { return _scaleY; } set { _scaleY = value; } }
        /// <summary>
        /// Gets or sets an image format.
        /// </summary>
        public ImageEncoding ImageFormat
        {
            get
            {
                // Without an image the sentinel value 255 is returned, and the writers and ReadRtf
                // treat that value as "no recognised blip format".
                if (_img != null)
                    return _img.Encoding;
                else
                    return (ImageEncoding)255;
            }
        }
        #endregion

        #region ** Image protected methods
        /// <summary>
        /// Natural image size in points, or SizeF.Empty when no image has been loaded.
        /// </summary>
        internal SizeF HasHorizontalGrid
        {
            get
            {
                if (_img != null)
                {
                    return GetImageSize(_img);
                }
                return SizeF.Empty;
            }
        }

        /// <summary>
        /// Creates the image from a buffer of data.
        /// </summary>
        /// <param name="buffer">A byte array containing data.</param>
        protected virtual void SetImage(byte[] buffer)
        {
            MemoryStream ms = null;
            // If decoding fails, the exception is ignored and _img keeps whatever value it had
            // before.
            try
            {
                ms = new MemoryStream(buffer);
                _img = GrapeCity.Documents.Drawing.Image.FromStream(ms, false, 0);
            }
            catch
            {
            }
        }
        #endregion
        internal override void ReadRtf(RtfReader r)
        {
            // Set after \blipuid so that the next text token, the uid text, is left out of the hex
            // data.
            bool blpUID = false;
            float pictw = 0.0f;
            float picth = 0.0f;
            int level = r.Level;
            // Starts at the sentinel, so hex text is collected only after a bmp, jpeg or png blip
            // keyword.
            ImageEncoding format = (ImageEncoding)255;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            while (r.ReadNextContent(false, false))
            {
                switch (r.TokenType)
                {
                    case RtfTokenType.Text2:
                        // Collects hex text only when a supported blip format has been seen and
                        // the token is not the blipuid text.
                        if (blpUID == false && format != (ImageEncoding)255 && r.TokenText != "")
                            sb.Append(r.TokenText);
                        // The flag covers only one text token, so the hex data that follows is
                        // collected again.
                        blpUID = false;
                        break;
                    case RtfTokenType.Keyword:
                        switch (r.TokenTag)
                        {
                            case "pict":
                                break;
                            case "emfblip":
                                break;
                            case "brdrt":
                            case "brdrl":
                            case "brdrb":
                            case "brdrr":
                                // Border keywords are passed to the inherited border reader, which
                                // consumes their parameters.
                                this.ReadBorder(r, r.TokenTag);
                                break;
                            case "bmpblip":
                                format = ImageEncoding.Bmp;
                                break;
                            case "jpegblip":
                                format = ImageEncoding.Jpeg;
                                break;
                            case "pngblip":
                                format = ImageEncoding.Png;
                                break;
                            case "blipuid":
                                blpUID = true;
                                break;                                
                            default:
                                RtfDocumentSection.SkipToken(r);
                                break;
                        }
                        break;
                    case RtfTokenType.Value:
                        RtfPropertyToken k = (RtfPropertyToken)r.TokenValue;
                        switch (r.TokenTag)
                        {
                            case "wmetafile":
                                // Only an 8-bit metafile is accepted; other values throw. Even for
                                // 8 the format returns to the sentinel, so the metafile's hex text
                                // is not collected.
                                if(k.Value != 8)
                                    throw new NotSupportedException("Not support not 8 bit metafiles.");
                                format = (ImageEncoding)255;
                                break;
                            case "picw":
                                break;
                            case "pich":
                                break;
                            case "picwgoal":
                                // RTF goal sizes are in twips, and 20 twips make a point, so 2880
                                // becomes 144.
                                pictw = k.Value / 20.0f;
                                break;
                            case "pichgoal":
                                picth = k.Value / 20.0f;
                                break;
                            case "picscalex":
                                this.HasRightBorder = k.Value;
                                break;
                            case "picscaley":
                                this.HasBottomBorder = k.Value;
                                break;
                            case "piccropl":
                                this.ClipLeft = k.Value / 20.0f;
                                break;
                            case "piccropr":
                                this.ClipRight = k.Value / 20.0f;
                                break;
                            case "piccropt":
                                this.ClipTop = k.Value / 20.0f;
                                break;
                            case "piccropb":
                                this.ClipBottom = k.Value / 20.0f;
                                break;
                            // Binary picture data: after a single space, exactly k.Value raw bytes
                            // follow. The size is applied and reading stops at once, without
                            // waiting for the group end.
                            case "bin":
                                C1WordDocument.Assert(r.ReadChar() == ' ');
                                byte[] byte_value = r.ReadBytes(k.Value);
                                SetImage(byte_value);
                                _height = picth;
                                _width = pictw;
                                return;
                            default:
                                RtfDocumentSection.SkipToken(r);
                                break;
                        }
                        break;
                    case RtfTokenType.GroupStart:
                        RtfGroupToken ge = (RtfGroupToken)r.TokenValue;

                        // A group boundary below the starting level with LastKey ends the picture.
                        // The collected hex is then decoded and the goal size applied.
                        if ((level > r.Level) && ge.LastKey)
                        {
                            if (sb.Length > 0)
                            {
                                // Each pair of hex characters becomes one byte, for example "A1B2"
                                // gives 0xA1 and 0xB2. With an odd count the last character is
                                // dropped by the integer division.
                                byte[] value = new byte[sb.Length / 2];
                                for (int i = 0; i < value.Length; i++)
                                {
                                    value[i] = Convert.ToByte(sb.ToString(i * 2, 2), 16);
                                }                               
                                SetImage(value);
                            }

                            // Goal sizes are applied even when no data was found. A value of zero
                            // leaves that dimension automatic.
                            _height = picth;
                            _width = pictw;

                            return;
                        }
                        break;
                    case RtfTokenType.Binary:
                        break;
                    case RtfTokenType.GroupEnd:
                        break;

                    default:
                        RtfDocumentSection.SkipToken(r);
                        break;

                }

            }
        }

        internal override void WriteRtf(RtfWriter w)
        {
            // The paragraph alignment keyword is written before the pict group opens. With Left,
            // nothing is written.
            switch (Alignment)
            {
                case RtfHorizontalAlignment.Center:
                    w.WriteKeyword("qc");
                    break;
                case RtfHorizontalAlignment.Right:
                    w.WriteKeyword("qr");
                    break;
                case RtfHorizontalAlignment.Justify:
                    w.WriteKeyword("qj");
                    break;
                case RtfHorizontalAlignment.Left:
                    break;
            }

            w.BeginGroup();
            w.WriteKeyword("pict");

            // Writes the inherited properties inside the pict group, before the blip keyword and
            // the sizes.
            base.WriteRtf(w);

            ImageEncoding imageformat = this.ImageFormat;
            // Both helpers get the same format, so the blip keyword matches the way WriteImageData
            // encodes the data.
            WriteImageProperties(w, imageformat);
            WriteImageData(w, imageformat);

            w.EndGroup();
        }

        internal void WriteImageProperties(RtfWriter w, ImageEncoding imageformat)
        {
            // Natural size in points, written as picw and pich; this call reads _img without a
            // null check.
            SizeF sz = GetImageSize(_img);

            float height = this.Height;
            float width = this.Width;

            // Every format other than Jpeg and Bmp, the sentinel included, is labelled as PNG,
            // because WriteImageData encodes those formats as PNG.
            if (imageformat == ImageEncoding.Jpeg)
                w.WriteKeyword("jpegblip");
            else if (imageformat == ImageEncoding.Bmp)
                w.WriteKeyword("bmpblip");
            else
                w.WriteKeyword("pngblip");

            // When a size is zero, only the blip keyword is written, and size, scale and crop are
            // left out.
            if (width == 0 || height == 0)
                return;

            if (imageformat != (ImageEncoding)255)
            {
                w.WriteControlWord("picw", sz.Width);
                w.WriteControlWord("pich", sz.Height);
            }

            // Goal sizes use the effective Width and Height, so automatic sizes come out as the
            // natural size.
            w.WriteControlWord("picwgoal", width);
            w.WriteControlWord("pichgoal", height);

            if (imageformat != (ImageEncoding)255)
            {
                if (HasRightBorder != 100)
                    w.WriteControlWord("picscalex", HasRightBorder);
                if (HasBottomBorder != 100)
                    w.WriteControlWord("picscaley", HasBottomBorder);
            }
            // Crop values are written even when they are zero.
            w.WriteControlWord("piccropl", ClipLeft);
            w.WriteControlWord("piccropr", ClipRight);
            w.WriteControlWord("piccropt", ClipTop);
            w.WriteControlWord("piccropb", ClipBottom);
        }

        internal void WriteImageData(RtfWriter w, ImageEncoding imageformat)
        {
            // A zero-pixel image writes no data, and the group then holds only keywords.
            if ((_img.Width == 0 || _img.Height == 0))
                return;

            byte[] buffer;
            using (MemoryStream output = new MemoryStream())
            {
                // The image is re-encoded rather than copied, so Jpeg and Bmp stay as they are and
                // any other format becomes PNG.
                SaveImage(output, _img, (imageformat == ImageEncoding.Jpeg || imageformat == ImageEncoding.Bmp) ? imageformat : ImageEncoding.Png);
                buffer = output.ToArray();
            }
            string shex;
            int length = buffer.Length;
            int i = 0;
            StringBuilder sb = new StringBuilder();
            for (i = 0; i < length; i++)
            {
                // Two uppercase hex digits per byte, the same form ReadRtf decodes, so 255 becomes
                // "FF".
                sb.Append(buffer[i].ToString("X2"));
            }
            shex = sb.ToString();
            w.WriteText(shex, true, false);
        }
        #region ** IDocumentContent Members

        /// <summary>
        /// Read rtf object from IDocumentContent format.
        /// </summary>
        /// <param name="r">IDocumentContent Reader.</param>
        internal override void ReadXml(XmlReader r)
        {
        }

        /// <summary>
        /// Write rtf object to IDocumentContent format.
        /// </summary>
        /// <param name="w">IDocumentContent Writer.</param>
        internal override void WriteXml(XmlWriter w)
        {
        }

        #endregion

        #region OOXML
        internal override void ReadText(System.IO.TextReader r)
        {
        }

        /// <summary>
        /// Write rtf object to OOXCML format.
        /// </summary>
        /// <param name="w">OOXCML Writer.</param>
        internal override void WriteText(System.IO.TextWriter w)
        {
        }
        #endregion

        #region ** IContent Members

        /// <summary>
        /// Gets a value indicating whether content is empty or not.
        /// </summary>
        public override bool IsEmpty
        {
            // Only the image decides emptiness, so a sized picture without an image still counts
            // as empty.
            get { return ((_img == null)); }
        }

        /// <summary>
        /// Gets the text value of the picture.
        /// </summary>
        /// <returns></returns>
        public override string GetTextValue()
        {
            return SvgRendering.ToBase64(_img);
        }
        internal override void ResetState()
        {
            base.ResetState();

            Initialize();
            // The image is cleared after Initialize; the size and crop fields are not reset here.
            _img = null;
        }
        internal override void RegisterColors(C1WordDocument document)
        {
            // Fills any automatic dimension from the natural size, capped at the page's client
            // rectangle. For example an 800 x 600 image on a 500 x 700 page gives 500 x 600, and
            // ProportionalResize then makes it 500 x 375.
            if (((_width == 0) || (_height == 0)))
            {
                if (_width == 0)
                    _width = Math.Min(Width, document.ClientRectangle.Width);
                if (_height == 0)
                    _height = Math.Min(Height, document.ClientRectangle.Height);

                ProportionalResize();
            }
            base.RegisterColors(document);
        }

        /// <summary>
        /// Shrinks one dimension to match the image's aspect ratio. For example a 400 x 200 image
        /// in a 100 x 100 box has width ratio 4 above height ratio 2, so the height becomes 50.
        /// </summary>
        void ProportionalResize()
        {
            if (_img != null)
            {
                SizeF imageSize = GetImageSize(_img);
                float imageWidth = imageSize.Width;
                float imageHeight = imageSize.Height;
                if (imageWidth > _width)
                {
                    if((imageWidth / _width) > (imageHeight / _height))
                    {
                        _height = (float)(_width / imageWidth) * imageHeight;
                        return;
                    }
                }
                // Reached when the width is not the limiting side. For example a 200 x 400 image
                // in a 100 x 100 box gets its width set to 100 / 400 * 200 = 50.
                if (imageHeight > _height)
                    _width = (float)(_height / imageHeight) * imageWidth;
            }
        }
        internal static SizeF GetImageSize(GrapeCity.Documents.Drawing.Image image)
        {
            float _hres = image.HorizontalResolution;
            float _vres = image.VerticalResolution;
            // A zero resolution is treated as 96 dpi, so the division never uses zero.
            if (_hres == 0f) _hres = 96f;
            if (_vres == 0f) _vres = 96f;
            // Pixels times 72 divided by dpi gives points, rounded to four decimals, so 960 pixels
            // at 96 dpi gives 720.
            float width = (float)Math.Round(image.Width * 72 / _hres, 4);
            float height = (float)Math.Round(image.Height * 72 / _vres, 4);

            return new SizeF(width, height);
        }
        internal static ImageEncoding GetEncoding(GrapeCity.Documents.Drawing.Image img)
        {
            return NormalizeEncoding(img.Encoding);
        }
        internal static ImageEncoding NormalizeEncoding(ImageEncoding encoding)
        {
            // Every value, Jpeg and Png included, is returned unchanged.
            switch(encoding)
            {
                default:
                case ImageEncoding.Jpeg:
                case ImageEncoding.Png:
                    return encoding;
            }
        }
        internal static void SaveImage(Stream s, GrapeCity.Documents.Drawing.Image image, ImageEncoding imageformat)
        {
            var b = image.ToGcBitmap();
            switch (imageformat)
            {
                case ImageEncoding.Bmp:
                    b.SaveAsBmp(s);
                    break;
                case ImageEncoding.Gif:
                    b.SaveAsGif(s);
                    break;
                case ImageEncoding.Jpeg:
                    // JPEG is saved at quality 95; each format that has no case here falls back to
                    // PNG.
                    b.SaveAsJpeg(s, null, 95);
                    break;
                case ImageEncoding.Tiff:
                    b.SaveAsTiff(s);
                    break;
                case ImageEncoding.Ico:
                    b.SaveAsIco(s);
                    break;
                default:
                    b.SaveAsPng(s);
                    break;

            }
            // Flushes so that the caller's ToArray sees all the bytes written.
            s.Flush();
        }
        #endregion
    }
}
