using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

using C1.Util.DX;
using C1.Util.DX.DXGI;
using C1.Util.DX.WIC;
using C1.Util.DX.Direct2D;

using WIC = C1.Util.DX.WIC;
using DXGI = C1.Util.DX.DXGI;
using Direct2D = C1.Util.DX.Direct2D;

namespace C1.Win.Bitmap
{
    /// <summary>
    /// Represents a bitmap image loaded through the Windows Imaging Component (WIC).
    /// An imaging factory created by an instance is shared with the instances produced by <see cref="Transform"/>, 
    /// and it is disposed together with the last of these instances.
    /// </summary>
    public class C1Bitmap : IDisposable
    {
        #region Initialization

        /// <summary>
        /// Creates its own factory with a counter starting at one. This instance and every instance
        /// derived from it through Transform share the factory, and the last of them disposes it.
        /// </summary>
        public C1Bitmap()
        {
            _imagingFactory = ImagingFactory.Create();
            _refCounter = new CounterForSharedUse();
        }

        /// <summary>
        /// Creates an instance of the <see cref="C1Bitmap"/> class with given WIC imaging factory.
        /// </summary>
        public C1Bitmap(ImagingFactory imagingFactory)
        {
            // No counter is created, so the caller keeps ownership of the factory. Neither this
            // instance nor any instance derived from it through Transform disposes it.
            _imagingFactory = imagingFactory;
        }

        /// <summary>
        /// Creates an instance of the <see cref="C1Bitmap"/> class that shares the imaging factory of an already existing instance.
        /// </summary>
        private C1Bitmap(C1Bitmap other)
        {
            // A source without a factory yields an instance without one. A source without a
            // counter passes its factory on uncounted.
            ImagingFactory imgF = other._imagingFactory;
            if (imgF != null)
            {
                _imagingFactory = imgF;
                CounterForSharedUse refCount = other._refCounter;
                if (refCount != null)
                {
                    _refCounter = refCount;
                    refCount.AddRef();
                }
            }
        }

        #endregion

        #region Fields and properties

        private WIC.Bitmap _bitmap = null;

        private ImagingFactory _imagingFactory = null;
        private CounterForSharedUse _refCounter = null;

        private ContainerFormat _isubFormat = ContainerFormat.Unknown;

        /// <summary>
        /// Global image metadata.
        /// </summary>
        public Dictionary<string, object> GlobalMetadata => _metaGlobal;
        private Dictionary<string, object> _metaGlobal = null;

        /// <summary>
        /// Frame image metadata.
        /// </summary>
        public Dictionary<string, object> FrameMetadata => _metaFrame;
        private Dictionary<string, object> _metaFrame = null;

        /// <summary>
        /// These are cached copies of the native bitmap's size, format and DPI. fillMetaBitmapInfo
        /// sets them and DiscardImage resets them. They are meaningful only while _bHasMetadata is
        /// true.
        /// </summary>
        private PixelFormat _iPixFormat = PixelFormat.Unknown;
        private int _iPixWidth = 0;
        private int _iPixHeight = 0;
        private double _iDPI_X = 0.0;
        private double _iDPI_Y = 0.0;

        // Whether the metadata of the source image is read while loading.
        private bool _bExtendedMetadata = false;

        private bool _bIsDisposed = false;

        /// <summary>
        /// Gets <c>true</c>, if the <see cref="C1Bitmap"/> instance has been disposed; <c>false</c>, if it is not.
        /// </summary>
        public bool IsDisposed => _bIsDisposed;

        /// <summary>
        /// Gets <c>true</c> if the <see cref="C1Bitmap"/> instance contains the source image loaded by the method(s) Load(); otherwise, <c>false</c>. 
        /// </summary>
        public bool HasImage => _bitmap != null;

        /// <summary>
        /// Gets <c>true</c> if the <see cref="C1Bitmap"/> instance contains the image metadata loaded by the method(s) LoadMetadata(); otherwise, <c>false</c>. 
        /// </summary>
        public bool HasMetadata => _bHasMetadata;

        private bool _bHasMetadata = false;

        /// <summary>Container image format.</summary>
        public ContainerFormat ContainerFormat => _isubFormat;

        /// <summary>Pixel format of the image in RAM.</summary>
        public PixelFormat PixelFormat => _iPixFormat;

        /// <summary>Width of the image in pixels.</summary>
        public int PixelWidth => _iPixWidth;

        /// <summary>Height of the image in pixels.</summary>
        public int PixelHeight => _iPixHeight;

        /// <summary>Value of the horizontal resolution (density) of the image, i.e. the number of pixels per unit distance 
        /// along the X axis.</summary> 
        public double DpiX => _iDPI_X;

        /// <summary>Value of the vertical resolution (density) of the image, i.e. the number of pixels per unit distance 
        /// along the Y axis.</summary>
        public double DpiY => _iDPI_Y;

        /// <summary>
        /// Gets or sets a value indicating whether the global and frame metadata of the source image are read 
        /// while the image is loaded.
        /// </summary>
        public bool ExtendedMetadata
        {
            // ExtendedMetadata is consulted only while loading. Changing it does not affect an
            // image already loaded.
            get { return _bExtendedMetadata; }
            set { _bExtendedMetadata = value; }
        }

        #endregion 

        #region Interface IDisposable

        /// <summary>
        /// Inherited from IDisposable, <c>Dispose</c> frees the memory used by the <see cref="C1Bitmap"/> instance.
        /// </summary> 
        /// <filterpriority>2</filterpriority>
        public void Dispose()
        {
            Dispose(true);   // the garbage collector must not call Finalize for this object instance
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Frees the resources used by the <see cref="C1Bitmap"/> instance.
        /// </summary> 
        protected virtual void Dispose(bool disposing)
        {
            if (disposing && !_bIsDisposed)
            {
                DiscardImage();

                // Only the last instance sharing the factory disposes it. The counter starts at
                // one in the parameterless constructor, and each Transform result adds one.
                // Instances built on a caller's factory have no counter and never dispose it.
                if (_refCounter != null && _refCounter.Release())
                    _imagingFactory.Dispose();

                _imagingFactory = null;
                _refCounter = null;
            }
            // On the finalizer path, with disposing false, the native wrappers and the factory are
            // not touched and only the flag is set. A second Dispose call does nothing, because
            // the flag is already set.
            _bIsDisposed = true;
        }

        /// <summary>
        /// <c>Finalize</c> frees the memory in the case when the garbage collector forgets to call <c>Dispose</c>.
        /// </summary>
        ~C1Bitmap()
        {
            Dispose(false);
        }

        #endregion

        #region COM-wrappers and their container-instances

        /// <summary>
        /// Gets the unmanaged Windows Imaging Component (WIC) factory.
        /// </summary>
        public ImagingFactory ImagingFactory => _imagingFactory;

        /// <summary>
        /// Gets the wrapper of the unmanaged Windows Imaging Component (WIC) bitmap.
        /// </summary>
        public WIC.Bitmap NativeBitmap => _bitmap;

        #endregion

        #region Methods for preparing the native bitmap buffer.

        /// <summary>
        /// Creates an empty bitmap image. If the instance of the <see cref="C1Bitmap"/> class already contains a loaded image,
        /// the image will be discarded and replaced with an empty image of the specified size.
        /// </summary>
        /// <param name="width">
        /// Image width in pixels.
        /// </param>
        /// <param name="height">
        /// Image height in pixels.
        /// </param>
        /// <param name="pixelFormat">
        /// Pixel format of the image.
        /// </param>
        public void CreateImage(int width, int height, PixelFormat pixelFormat)
        {
            // Discarding happens before validation, so even rejected arguments leave the instance
            // without an image.
            DiscardImage();

            if (width <= 0 || height <= 0)
                throw new ArgumentException("Unable to create an image of empty size.", width <= 0 ? "width" : "height");
            if (pixelFormat == PixelFormat.Unknown)
                throw new FormatException(string.Format("PixelFormat ({0}) of the image is unsupported.", pixelFormat));

            _bitmap = _imagingFactory.CreateBitmap(
                width, 
                height, 
                PixelFormatToGuid(pixelFormat), 
                BitmapCreateCacheOption.CacheOnLoad);
            // A new image starts at 96 DPI on both axes, the same default the byte-array and
            // pointer imports use.
            _iDPI_X = _iDPI_Y = 96.0;
            _bitmap.SetResolution(_iDPI_X, _iDPI_Y);

            _iPixWidth = width;
            _iPixHeight = height;
            _iPixFormat = pixelFormat;

            // Marks the cached size, format and DPI as valid, which is what lets DiscardImage
            // reset them later.
            _bHasMetadata = true;
        }

        /// <summary>
        /// Discards the bitmap image contained in the instance of the <see cref="C1Bitmap"/> class.
        /// </summary>
        public void DiscardImage()
        {
            if (_bitmap != null)
            {
                _bitmap.Dispose();
                _bitmap = null;
            }

            // The cached fields are reset only when they were marked valid. HasMetadata covers
            // both full loads and metadata-only loads.
            if (_bHasMetadata)
            {
                _bHasMetadata = false;

                _isubFormat = ContainerFormat.Unknown;
                _metaGlobal = null;
                _metaFrame = null;

                _iPixWidth = _iPixHeight = 0;
                _iPixFormat = PixelFormat.Unknown;
                _iDPI_X = _iDPI_Y = 0.0;
            }
        }

        /// <summary>
        /// Sets the horizontal and vertical resolutions (density) of the source image using one and the same value.
        /// </summary>
        /// <param name="dpi">
        /// A new resolution value in dots per inch.
        /// </param>
        public void SetDpi(double dpi)
        {
            SetDpi(dpi, dpi);
        }

        /// <summary>
        /// Sets the horizontal and vertical resolutions (density) of the source image using two different values.
        /// </summary>
        /// <param name="dpiX">
        /// A new horizontal resolution value in dots per inch.
        /// </param>
        /// <param name="dpiY">
        /// A new vertical resolution value in dots per inch.
        /// </param>
        public void SetDpi(double dpiX, double dpiY)
        {
            if (_bitmap == null)
                throw new Exception("Image was not loaded into C1Bitmap.");
            // The native resolution is set first, so the cached values change only if that call
            // succeeds.
            _bitmap.SetResolution(dpiX, dpiY);
            _iDPI_X = dpiX;
            _iDPI_Y = dpiY;
        }

        /// <summary>
        /// Gets the image stride, i.e. the number of bytes of the image buffer which 
        /// correspond to one row of the image.
        /// </summary>
        /// <returns>
        /// Returns the image stride.
        /// </returns>
        public int GetImageStride()
        {
            if (_bitmap == null)
                throw new Exception("Image was not loaded into C1Bitmap.");
            int iStride;
            // The whole bitmap is locked for reading only to obtain the stride, then released at
            // once. The stride can exceed the packed row size because of row padding.
            using (var lockBitmap = _bitmap.Lock(IntPtr.Zero, BitmapLockFlags.Read))
            {
                iStride = lockBitmap.GetStride();
            }
            return iStride;
        }

        #endregion

        #region Loading the source image from external storages

        /// <summary>
        /// Loads the first frame of the source image stored in the stream, 
        /// applying the specified transformations.
        /// </summary>
        /// <param name="stream">
        /// Stream containing the source image. The stream pointer must be positioned 
        /// at the beginning of the image.
        /// </param>
        /// <param name="transforms">
        /// List of image transformations.
        /// </param>
        public void Load(Stream stream, params BaseTransform[] transforms)
        {
            Load(stream, ContainerFormat.Unknown, null, transforms);
        }

        /// <summary>
        /// Loads the first frame of the source image stored in the stream, 
        /// applying the specified transformations.
        /// </summary>
        /// <param name="stream">
        /// Stream containing the source image. The stream pointer must be positioned 
        /// at the beginning of the image.
        /// </param>
        /// <param name="containerFormat">
        /// Image container format.
        /// </param>
        /// <param name="imageRect">
        /// The rectangle to load.
        /// </param>
        /// <param name="transforms">
        /// List of image transformations.
        /// </param>
        public void Load(Stream stream, 
                         ContainerFormat containerFormat, 
                         ImageRect? imageRect, 
                         params BaseTransform[] transforms)
        {
            // The previous image is discarded before anything can fail. A failed load therefore
            // leaves the instance without an image instead of keeping the old one.
            DiscardImage();

            WicStream wicStream = null;
            BitmapFrameDecode decFrame = null;
            BitmapDecoder decoder = null;

            // A known format selects its decoder up front. Unknown, or any value without a case,
            // leaves decoder null, and WIC then chooses a decoder from the stream contents below.
            switch (containerFormat)
            {
                case ContainerFormat.Bmp:
                    decoder = BmpBitmapDecoder.Create(_imagingFactory);
                    break;
                case ContainerFormat.Gif:
                    decoder = GifBitmapDecoder.Create(_imagingFactory);
                    break;
                case ContainerFormat.Ico:
                    decoder = _imagingFactory.CreateDecoder(ContainerFormatGuids.Ico, null);
                    break;
                case ContainerFormat.Jpeg:
                    decoder = JpegBitmapDecoder.Create(_imagingFactory);
                    break;
                case ContainerFormat.JpegXR:
                    decoder = WmpBitmapDecoder.Create(_imagingFactory);
                    break;
                case ContainerFormat.Png:
                    decoder = PngBitmapDecoder.Create(_imagingFactory);
                    break;
                case ContainerFormat.Tiff:
                    decoder = TiffBitmapDecoder.Create(_imagingFactory);
                    break;
            }
            try
            {
                wicStream = WicStream.Create(_imagingFactory, stream);

                // CacheOnLoad reads the metadata while the decoder initializes. CacheOnDemand
                // defers it until it is queried.
                DecodeOptions metadataOption = _bExtendedMetadata ? DecodeOptions.CacheOnLoad : DecodeOptions.CacheOnDemand;
                if (decoder == null)
                {
                    decoder = BitmapDecoder.Create(_imagingFactory, wicStream, metadataOption);
                }
                else
                {
                    decoder.Initialize(wicStream, metadataOption);
                }

                // fillDecoderInfo sets _isubFormat, which readFrameMetada switches on, so it has
                // to run first.
                fillDecoderInfo(decoder);

                // Only frame 0 is decoded. Any further frames of a GIF or TIFF are not read.
                decFrame = decoder.GetFrame(0);

                // Reading frame metadata 
                if (_bExtendedMetadata)
                    readFrameMetada(decFrame);

                build(decFrame, imageRect, transforms);
            }
            finally
            {
                // The frame and the stream are released before the decoder they were obtained
                // through.
                DXUtil.Dispose(ref decFrame);
                DXUtil.Dispose(ref wicStream);
                DXUtil.Dispose(ref decoder);
            }
        }

        /// <summary>
        /// Loads only frame metadata (not including an image) from the source stream.
        /// </summary>
        /// <param name="stream">
        /// Stream containing the source image. The stream pointer must be positioned 
        /// at the beginning of the image.
        /// </param>
        /// <param name="containerFormat">
        /// Image container format.
        /// </param>
        public void LoadMetadata(Stream stream, ContainerFormat containerFormat)
        {
            DiscardImage();

            WicStream wicStream = null;
            BitmapFrameDecode decFrame = null;
            BitmapDecoder decoder = null;

            switch (containerFormat)
            {
                case ContainerFormat.Bmp:
                    decoder = BmpBitmapDecoder.Create(_imagingFactory);
                    break;
                case ContainerFormat.Gif:
                    decoder = GifBitmapDecoder.Create(_imagingFactory);
                    break;
                case ContainerFormat.Ico:
                    decoder = _imagingFactory.CreateDecoder(ContainerFormatGuids.Ico, null);
                    break;
                case ContainerFormat.Jpeg:
                    decoder = JpegBitmapDecoder.Create(_imagingFactory);
                    break;
                case ContainerFormat.JpegXR:
                    decoder = WmpBitmapDecoder.Create(_imagingFactory);
                    break;
                case ContainerFormat.Png:
                    decoder = PngBitmapDecoder.Create(_imagingFactory);
                    break;
                case ContainerFormat.Tiff:
                    decoder = TiffBitmapDecoder.Create(_imagingFactory);
                    break;
            }
            try
            {
                wicStream = WicStream.Create(_imagingFactory, stream);

                if (decoder == null)
                {
                    // Here metadata is always cached on load, whatever ExtendedMetadata is set to.
                    decoder = BitmapDecoder.Create(_imagingFactory, wicStream, DecodeOptions.CacheOnLoad);
                }
                else
                {
                    decoder.Initialize(wicStream, DecodeOptions.CacheOnLoad);
                }

                fillDecoderInfo(decoder);

                decFrame = decoder.GetFrame(0);

                // Reading frame metadata 
                if (_bExtendedMetadata)
                    readFrameMetada(decFrame);

                // Size, DPI and format come from the frame without decoding pixels. Afterwards
                // HasMetadata is true and HasImage stays false. No transforms or rectangle apply
                // here.
                fillMetaBitmapInfo(decFrame);
            }
            finally
            {
                DXUtil.Dispose(ref decFrame);
                DXUtil.Dispose(ref wicStream);
                DXUtil.Dispose(ref decoder);
            }
        }

        /// <summary>
        /// Loads the first frame of the source image in the specified file, 
        /// applying the specified transformations.
        /// </summary>
        /// <param name="fileName">
        /// Full path or relative (to the executable file) path to the image file.
        /// </param>
        /// <param name="transforms">
        /// List of image transformations.
        /// </param>
        public void Load(string fileName, params BaseTransform[] transforms)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                Load(stream, transforms);
            }
        }

        /// <summary>
        /// Loads the first frame of the source image in the specified file, 
        /// applying the specified transformations.
        /// </summary>
        /// <param name="fileName">
        /// Full path or relative (to the executable file) path to the image file.
        /// </param>
        /// <param name="containerFormat">
        /// Image container format.
        /// </param>
        /// <param name="imageRect">
        /// The rectangle to load.
        /// </param>
        /// <param name="transforms">
        /// List of image transformations.
        /// </param>
        public void Load(string fileName, 
                         ContainerFormat containerFormat, 
                         ImageRect? imageRect, 
                         params BaseTransform[] transforms)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                Load(stream, containerFormat, imageRect, transforms);
            }
        }

        /// <summary>
        /// Loads only frame metadata (without an image) from the source file.
        /// </summary>
        /// <param name="fileName">
        /// Full path or relative (to the executable file) path to the image file.
        /// </param>
        /// <param name="containerFormat">
        /// Image container format.
        /// </param>
        public void LoadMetadata(string fileName, ContainerFormat containerFormat) 
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                LoadMetadata(stream, containerFormat);
            }
        }

        /// <summary>
        /// Fills in the decoder data.
        /// </summary>
        private void fillDecoderInfo(BitmapDecoder a_decoder)
        {
            // Determining the container format 
            Guid containerFmt = a_decoder.GetContainerFormat();
            if (containerFmt == ContainerFormatGuids.Png)
                _isubFormat = ContainerFormat.Png;
            else if (containerFmt == ContainerFormatGuids.Jpeg)
                _isubFormat = ContainerFormat.Jpeg;
            else if (containerFmt == ContainerFormatGuids.Gif)
            {
                _isubFormat = ContainerFormat.Gif;
                if (_bExtendedMetadata)
                {
                    // Container-level metadata is collected only for GIF, and only with
                    // ExtendedMetadata. Every other container leaves GlobalMetadata null.
                    MetadataQueryReader qReader = a_decoder.GetMetadataQueryReader();
                    if (qReader != null)
                    {
                        _metaGlobal = new Dictionary<string, object>();

                        // Data in GlobalMetadata is stored as name - value pair.
                        foreach (var sName in qReader.QueryPaths)
                        {
                            object value;
                            if (qReader.TryGetMetadataByName(sName, out value).Success)
                            {
                                // Paths whose value cannot be read are skipped. Add throws if the
                                // reader yields the same path twice.
                                _metaGlobal.Add(sName, value);
                            }
                        }

                        qReader.Dispose();
                    }
                }
            }
            else if (containerFmt == ContainerFormatGuids.Ico)
                _isubFormat = ContainerFormat.Ico;
            else if (containerFmt == ContainerFormatGuids.Tiff)
                _isubFormat = ContainerFormat.Tiff;
            else if (containerFmt == ContainerFormatGuids.Bmp)
                _isubFormat = ContainerFormat.Bmp;
            else if (containerFmt == ContainerFormatGuids.Wmp)
                _isubFormat = ContainerFormat.JpegXR;
            else
                _isubFormat = ContainerFormat.Unknown;
        }

        private void readFrameMetada(BitmapFrameDecode a_decFrame)
        {
            // Frame metadata is read only for these containers. BMP, ICO and unrecognized
            // containers leave FrameMetadata null.
            switch (_isubFormat)
            {
                case ContainerFormat.Gif:
                case ContainerFormat.Jpeg:
                case ContainerFormat.JpegXR:
                case ContainerFormat.Png:
                case ContainerFormat.Tiff:
                    MetadataQueryReader qReader = a_decFrame.GetMetadataQueryReader();
                    if (qReader != null)
                    {
                        // The dictionary is created on the first readable value. When no value can
                        // be read, FrameMetadata stays null rather than becoming an empty
                        // dictionary.
                        Dictionary<string, object> dicM = null;
                        // Data in FrameMetadata is stored as name - value pair. 
                        foreach (var sName in qReader.QueryPaths)
                        {
                            object value;
                            if (qReader.TryGetMetadataByName(sName, out value).Success)
                            {
                                if (dicM == null)
                                    dicM = new Dictionary<string, object>();
                                dicM.Add(sName, value);
                            }
                        }
                        _metaFrame = dicM;
                        qReader.Dispose();
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds _bitmap from a_source through the transform chain. Each transform wraps the
        /// previous source. Every wrapper it returns is kept in lTrans, so the finally block
        /// disposes all of them, including those made before a transform that throws. a_source
        /// itself is never disposed here and stays owned by the caller.
        /// </summary>
        private void build(WIC.BitmapSource a_source, ImageRect? a_imageRect, BaseTransform[] a_trans)
        {
            WIC.BitmapSource bmpSrc = a_source;

            int n = a_trans != null ? a_trans.Length : 0;
            List<ComObject> lTrans = null;
            if (n > 0)
                lTrans = new List<ComObject>(n);
            try
            {
                for (int i = 0; i < n; i++)
                {
                    bmpSrc = a_trans[i].inject(_imagingFactory, bmpSrc);
                    lTrans.Add(bmpSrc);
                }

                if (a_imageRect == null)
                {
                    // With CacheOnLoad the new bitmap holds its own copy of the pixels. The
                    // intermediate wrappers can then be disposed in the finally block without
                    // affecting _bitmap.
                    _bitmap = _imagingFactory.CreateBitmapFromSource(bmpSrc, BitmapCreateCacheOption.CacheOnLoad);
                }
                else
                {
                    ImageRect r = a_imageRect.Value;
                    // The rectangle applies to the output of the last transform, so its
                    // coordinates are in transformed space, not in the space of the decoded frame.
                    _bitmap = _imagingFactory.CreateBitmapFromSourceRect(bmpSrc, r.X, r.Y, r.Width, r.Height);
                }

                // Size, resolution and format are read from the result, so they reflect both the
                // transforms and the rectangle, not the decoded frame.
                fillMetaBitmapInfo(_bitmap);
            }
            finally
            {
                if (lTrans != null)
                {
                    for (int i = 0; i < lTrans.Count; i++)
                    {
                        lTrans[i].Dispose();
                    }
                }
            }
        }

        private void fillMetaBitmapInfo(WIC.BitmapSource a_bitm)
        {
            a_bitm.GetSize(out _iPixWidth, out _iPixHeight);
            a_bitm.GetResolution(out _iDPI_X, out _iDPI_Y);
            _iPixFormat = PixelFormatFromGuid(a_bitm.GetPixelFormat());

            _bHasMetadata = true;
        }

        #endregion

        #region Exporting the image to external storages

        /// <summary>
        /// Saves the image to the provided stream in the specified container format.
        /// </summary>
        /// <param name="stream">
        /// The stream in which the final image will be saved.
        /// </param>
        /// <param name="format">
        /// Container format in which the image will be saved.
        /// </param>
        /// <param name="options">
        /// Object containing the properties of the image.
        /// </param>
        public void Save(Stream stream, ContainerFormat format, BaseOptions options = null)
        {
            // options is cast to the type that belongs to the format. Options of another type
            // throw InvalidCastException, while null passes through and leaves the encoder
            // defaults. Ico and Unknown have no encoder here and throw ArgumentException.
            switch (format)
            {
                case ContainerFormat.Bmp:
                    SaveAsBmp(stream, (BmpOptions)options);
                    break;
                case ContainerFormat.Gif:
                    SaveAsGif(stream, (GifOptions)options);
                    break;
                case ContainerFormat.Jpeg:
                    SaveAsJpeg(stream, (JpegOptions)options);
                    break;
                case ContainerFormat.JpegXR:
                    SaveAsJpegXR(stream, (JpegXROptions)options);
                    break;
                case ContainerFormat.Png:
                    SaveAsPng(stream, (PngOptions)options);
                    break;
                case ContainerFormat.Tiff:
                    SaveAsTiff(stream, (TiffOptions)options);
                    break;
                default:
                    throw new ArgumentException(string.Format("No encoder for {0} format.", format), "format");
            }
        }

        /// <summary>
        /// Saves the image to the provided stream in the BMP format.
        /// </summary>
        /// <param name="stream">
        /// The stream in which the final image will be saved.
        /// </param>
        /// <param name="options">
        /// Object containing the properties of the image.
        /// </param>
        public void SaveAsBmp(Stream stream, BmpOptions options)
        {
            if (_bitmap == null)
                throw new Exception("Image was not loaded into C1Bitmap.");

            using (BmpBitmapEncoder bmpEncoder = BmpBitmapEncoder.Create(_imagingFactory, stream))
            {
                BitmapFrameEncode bmpFrame = BitmapFrameEncode.Create(bmpEncoder);
                // Frame options must be set before Initialize, since that is when the frame takes
                // them.
                if (options != null)
                {
                    if (options.EnableV5Header32bppBGRA != null)
                        bmpFrame.Options.EnableV5Header32bppBGRA = options.EnableV5Header32bppBGRA.Value;
                }
                bmpFrame.Initialize();
                if (options == null || options.SourceRect == null)
                {
                    // IntPtr.Zero writes the whole image. Otherwise the address of the local copy
                    // r limits the write to that rectangle.
                    bmpFrame.WriteSource(_bitmap, IntPtr.Zero);
                }
                else
                {
                    var r = options.SourceRect.Value;
                    unsafe
                    {
                        bmpFrame.WriteSource(_bitmap, new IntPtr(&r));
                    }
                }
                // The frame is committed before the encoder, because the encoder commit completes
                // the container in the stream.
                bmpFrame.Commit();
                bmpEncoder.Commit();
                bmpFrame.Dispose();
            }
        }

        /// <summary>
        /// Saves the image to the provided stream in the GIF format.
        /// </summary>
        /// <param name="stream">
        /// The stream in which the final image will be saved.
        /// </param>
        /// <param name="options">
        /// Object containing the properties of the image.
        /// </param>
        public void SaveAsGif(Stream stream, GifOptions options)
        {
            if (_bitmap == null)
                throw new Exception("Image was not loaded into C1Bitmap.");

            using (GifBitmapEncoder gifEncoder = GifBitmapEncoder.Create(_imagingFactory, stream))
            {
                BitmapFrameEncode gifFrame = BitmapFrameEncode.Create(gifEncoder);
                // GIF gets no frame options here, so the frame is initialized with the encoder
                // defaults.
                gifFrame.Initialize();
                if (options == null || options.SourceRect == null)
                {
                    gifFrame.WriteSource(_bitmap, IntPtr.Zero);
                }
                else
                {
                    var r = options.SourceRect.Value;
                    unsafe
                    {
                        gifFrame.WriteSource(_bitmap, new IntPtr(&r));
                    }
                }
                gifFrame.Commit();
                gifEncoder.Commit();
                gifFrame.Dispose();
            }
        }

        /// <summary>
        /// Saves the image to the provided stream in the JPEG format.
        /// </summary>
        /// <param name="stream">
        /// The stream in which the final image will be saved.
        /// </param>
        /// <param name="options">
        /// Object containing the properties of the image.
        /// </param>
        public void SaveAsJpeg(Stream stream, JpegOptions options)
        {
            if (_bitmap == null)
                throw new Exception("Image was not loaded into C1Bitmap.");

            using (JpegBitmapEncoder jpegEncoder = JpegBitmapEncoder.Create(_imagingFactory, stream))
            {
                BitmapFrameEncode jpegFrame = BitmapFrameEncode.Create(jpegEncoder);
                if (options != null)
                {
                    if (options.ImageQuality != null)
                        jpegFrame.Options.ImageQuality = options.ImageQuality.Value;
                    if (options.TransformOptions != null)
                        jpegFrame.Options.BitmapTransform = options.TransformOptions.Value;
                    if (options.SuppressApp0 != null)
                        jpegFrame.Options.SuppressApp0 = options.SuppressApp0.Value;
                }
                jpegFrame.Initialize();
                if (options == null || options.SourceRect == null)
                {
                    jpegFrame.WriteSource(_bitmap, IntPtr.Zero);
                }
                else
                {
                    var r = options.SourceRect.Value;
                    unsafe
                    {
                        jpegFrame.WriteSource(_bitmap, new IntPtr(&r));
                    }
                }
                jpegFrame.Commit();
                jpegEncoder.Commit();
                jpegFrame.Dispose();
            }
        }

        /// <summary>
        /// Saves the image to the provided stream in the JPEG XR format.
        /// </summary>
        /// <param name="stream">
        /// The stream in which the final image will be saved.
        /// </param>
        /// <param name="options">
        /// Object containing the properties of the image.
        /// </param>
        public void SaveAsJpegXR(Stream stream, JpegXROptions options)
        {
            if (_bitmap == null)
                throw new Exception("Image was not loaded into C1Bitmap.");

            using (WmpBitmapEncoder wmpEncoder = WmpBitmapEncoder.Create(_imagingFactory, stream))
            {
                BitmapFrameEncode wmpFrame = BitmapFrameEncode.Create(wmpEncoder);
                // Each option is applied only when it has a value, so unset options keep the
                // encoder defaults.
                if (options != null)
                {
                    if (options.AlphaDataDiscard != null)
                        wmpFrame.Options.AlphaDataDiscard = options.AlphaDataDiscard.Value;
                    if (options.AlphaQuality != null)
                        wmpFrame.Options.AlphaQuality = options.AlphaQuality.Value;
                    if (options.TransformOptions != null)
                        wmpFrame.Options.BitmapTransform = options.TransformOptions.Value;
                    if (options.CompressedDomainTranscode != null)
                        wmpFrame.Options.CompressedDomainTranscode = options.CompressedDomainTranscode.Value;
                    if (options.FrequencyOrder != null)
                        wmpFrame.Options.FrequencyOrder = options.FrequencyOrder.Value;
                    if (options.HorizontalTileSlices != null)
                        wmpFrame.Options.HorizontalTileSlices = options.HorizontalTileSlices.Value;
                    if (options.IgnoreOverlap != null)
                        wmpFrame.Options.IgnoreOverlap = options.IgnoreOverlap.Value;
                    if (options.ImageDataDiscard != null)
                        wmpFrame.Options.ImageDataDiscard = options.ImageDataDiscard.Value;
                    if (options.ImageQuality != null)
                        wmpFrame.Options.ImageQuality = options.ImageQuality.Value;
                    if (options.InterleavedAlpha != null)
                        wmpFrame.Options.InterleavedAlpha = options.InterleavedAlpha.Value;
                    if (options.Lossless != null)
                        wmpFrame.Options.Lossless = options.Lossless.Value;
                    if (options.Overlap != null)
                        wmpFrame.Options.Overlap = options.Overlap.Value;
                    if (options.ProgressiveMode != null)
                        wmpFrame.Options.ProgressiveMode = options.ProgressiveMode.Value;
                    if (options.Quality != null)
                        wmpFrame.Options.Quality = options.Quality.Value;
                    if (options.StreamOnly != null)
                        wmpFrame.Options.StreamOnly = options.StreamOnly.Value;
                    if (options.Subsampling != null)
                        wmpFrame.Options.Subsampling = options.Subsampling.Value;
                    if (options.UseCodecOptions != null)
                        wmpFrame.Options.UseCodecOptions = options.UseCodecOptions.Value;
                    if (options.VerticalTileSlices != null)
                        wmpFrame.Options.VerticalTileSlices = options.VerticalTileSlices.Value;
                }
                wmpFrame.Initialize();
                if (options == null || options.SourceRect == null)
                {
                    wmpFrame.WriteSource(_bitmap, IntPtr.Zero);
                }
                else
                {
                    var r = options.SourceRect.Value;
                    unsafe
                    {
                        wmpFrame.WriteSource(_bitmap, new IntPtr(&r));
                    }
                }
                wmpFrame.Commit();
                wmpEncoder.Commit();
                wmpFrame.Dispose();
            }
        }

        /// <summary>
        /// Saves the image to the provided stream in the PNG format.
        /// </summary>
        /// <param name="stream">
        /// The stream in which the final image will be saved.
        /// </param>
        /// <param name="options">
        /// Object containing the properties of the image.
        /// </param>
        public void SaveAsPng(Stream stream, PngOptions options)
        {
            if (_bitmap == null)
                throw new Exception("Image was not loaded into C1Bitmap.");

            using (PngBitmapEncoder pngEncoder = PngBitmapEncoder.Create(_imagingFactory, stream))
            {
                BitmapFrameEncode pngFrame = BitmapFrameEncode.Create(pngEncoder);
                if (options != null)
                {
                    if (options.Interlace != null)
                        pngFrame.Options.InterlaceOption = options.Interlace.Value;
                    if (options.Filter != null)
                        pngFrame.Options.FilterOption = options.Filter.Value;
                }
                pngFrame.Initialize();
                if (options == null || options.SourceRect == null)
                {
                    pngFrame.WriteSource(_bitmap, IntPtr.Zero);
                }
                else
                {
                    var r = options.SourceRect.Value;
                    unsafe
                    {
                        pngFrame.WriteSource(_bitmap, new IntPtr(&r));
                    }
                }
                pngFrame.Commit();
                pngEncoder.Commit();
                pngFrame.Dispose();
            }
        }

        /// <summary>
        /// Saves the image to the provided stream in the TIFF format.
        /// </summary>
        /// <param name="stream">
        /// The stream in which the final image will be saved.
        /// </param>
        /// <param name="options">
        /// Object containing the properties of the image.
        /// </param>
        public void SaveAsTiff(Stream stream, TiffOptions options)
        {
            if (_bitmap == null)
                throw new Exception("Image was not loaded into C1Bitmap.");

            using (TiffBitmapEncoder tiffEncoder = TiffBitmapEncoder.Create(_imagingFactory, stream))
            {
                BitmapFrameEncode tiffFrame = BitmapFrameEncode.Create(tiffEncoder);
                if (options != null)
                {
                    if (options.CompressionQuality != null)
                        tiffFrame.Options.CompressionQuality = options.CompressionQuality.Value;
                    if (options.TIFFCompressionMethod != null)
                        tiffFrame.Options.TiffCompressionMethod = options.TIFFCompressionMethod.Value;
                }
                tiffFrame.Initialize();
                if (options == null || options.SourceRect == null)
                {
                    tiffFrame.WriteSource(_bitmap, IntPtr.Zero);
                }
                else
                {
                    var r = options.SourceRect.Value;
                    unsafe
                    {
                        tiffFrame.WriteSource(_bitmap, new IntPtr(&r));
                    }
                }
                tiffFrame.Commit();
                tiffEncoder.Commit();
                tiffFrame.Dispose();
            }
        }

        /// <summary>
        /// Saves the image to the provided file in the specified container format.
        /// </summary>
        /// <param name="fileName">
        /// The file in which the final image will be saved.
        /// </param>
        /// <param name="format">
        /// Container format in which the image will be saved.
        /// </param>
        /// <param name="options">
        /// Object containing the properties of the image.
        /// </param>
        public void Save(string fileName, ContainerFormat format, BaseOptions options = null)
        {
            switch (format)
            {
                case ContainerFormat.Bmp:
                    SaveAsBmp(fileName, (BmpOptions)options);
                    break;
                case ContainerFormat.Gif:
                    SaveAsGif(fileName, (GifOptions)options);
                    break;
                case ContainerFormat.Jpeg:
                    SaveAsJpeg(fileName, (JpegOptions)options);
                    break;
                case ContainerFormat.JpegXR:
                    SaveAsJpegXR(fileName, (JpegXROptions)options);
                    break;
                case ContainerFormat.Png:
                    SaveAsPng(fileName, (PngOptions)options);
                    break;
                case ContainerFormat.Tiff:
                    SaveAsTiff(fileName, (TiffOptions)options);
                    break;
                default:
                    throw new ArgumentException(string.Format("No encoder for {0} format.", format), "format");
            }
        }

        /// <summary>
        /// Saves the image to the provided file in the BMP format.
        /// </summary>
        /// <param name="fileName">
        /// The file in which the final image will be saved.
        /// </param>
        /// <param name="options">
        /// Object containing the properties of the image.
        /// </param>
        public void SaveAsBmp(string fileName, BmpOptions options)
        {
            // FileMode.Create truncates an existing file before encoding starts.
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                SaveAsBmp(stream, options);
            }
        }

        /// <summary>
        /// Saves the image to the provided file in the GIF format.
        /// </summary>
        /// <param name="fileName">
        /// The file in which the final image will be saved.
        /// </param>
        /// <param name="options">
        /// Object containing the properties of the image.
        /// </param>
        public void SaveAsGif(string fileName, GifOptions options)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                SaveAsGif(stream, options);
            }
        }

        /// <summary>
        /// Saves the image to the provided file in the JPEG format.
        /// </summary>
        /// <param name="fileName">
        /// The file in which the final image will be saved.
        /// </param>
        /// <param name="options">
        /// Object containing the properties of the image.
        /// </param>
        public void SaveAsJpeg(string fileName, JpegOptions options)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                SaveAsJpeg(stream, options);
            }
        }

        /// <summary>
        /// Saves the image to the provided file in the JPEG XR format.
        /// </summary>
        /// <param name="fileName">
        /// The file in which the final image will be saved.
        /// </param>
        /// <param name="options">
        /// Object containing the properties of the image.
        /// </param>
        public void SaveAsJpegXR(string fileName, JpegXROptions options)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                SaveAsJpegXR(stream, options);
            }
        }

        /// <summary>
        /// Saves the image to the provided file in the PNG format.
        /// </summary>
        /// <param name="fileName">
        /// The file in which the final image will be saved.
        /// </param>
        /// <param name="options">
        /// Object containing the properties of the image.
        /// </param>
        public void SaveAsPng(string fileName, PngOptions options)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                SaveAsPng(stream, options);
            }
        }

        /// <summary>
        /// Saves the image to the provided file in the TIFF format.
        /// </summary>
        /// <param name="fileName">
        /// The file in which the final image will be saved.
        /// </param>
        /// <param name="options">
        /// Object containing the properties of the image.
        /// </param>
        public void SaveAsTiff(string fileName, TiffOptions options)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                SaveAsTiff(stream, options);
            }
        }
        #endregion

        #region Export a copy of the bitmap buffer

        /// <summary>
        /// Fills the byte array with a copy of the image loaded into the <see cref="C1Bitmap"/> instance.
        /// </summary>
        /// <returns>
        /// Returns the array of bytes obtained from the copy of the bitmap buffer.
        /// </returns>
        public unsafe byte[] ToByteArray()
        {
            if (_bitmap == null)
                throw new Exception("Image was not loaded into C1Bitmap.");

            // This is the packed row size in bytes, with a partial byte rounded up. Since + binds
            // tighter than >>, it reads (width * bpp + 7) / 8. For example, 10 pixels at 4 bpp
            // give (40 + 7) >> 3 = 5 bytes, and 3 pixels at 24 bpp give 9. The array has no
            // padding, unlike the locked buffer, whose stride can be larger.
            int stride = _iPixWidth * aiBitsPerPixel[(int)_iPixFormat] + 7 >> 3;
            byte[] bytes = new byte[stride * _iPixHeight];

            using (var lockBitmap = _bitmap.Lock(IntPtr.Zero, BitmapLockFlags.Read))
            {
                IntPtr pSrc = lockBitmap.GetDataPointer();
                int iSrcStride = lockBitmap.GetStride();
                fixed (byte* p = bytes)
                {
                    IntPtr pDst = new IntPtr(p);
                    // Rows are copied one at a time because the source steps by the lock stride
                    // while the destination steps by the packed row size.
                    for (int i = 0; i < _iPixHeight; i++)
                    {
                        DXUtil.CopyMemory(pDst, pSrc, stride);
                        pSrc += iSrcStride;
                        pDst += stride;
                    }
                }
            }
            return bytes;
        }

        /// <summary>
        /// Fills the byte array with a copy of the image loaded into the <see cref="C1Bitmap"/> instance
        /// capturing the loaded image stride (i.e. the number of bytes corresponding to one row of the image).
        /// </summary>
        /// <param name="stride">
        /// The image stride.
        /// </param>
        /// <returns>
        /// Returns the array of bytes obtained from the copy of the bitmap buffer.
        /// </returns>
        public unsafe byte[] ToByteArray(out int stride)
        {
            if (_bitmap == null)
                throw new Exception("Image was not loaded into C1Bitmap.");

            byte[] bytes = null;
            using (var lockBitmap = _bitmap.Lock(IntPtr.Zero, BitmapLockFlags.Read))
            {
                IntPtr pSrc = lockBitmap.GetDataPointer();
                stride = lockBitmap.GetStride();

                int cb = stride * _iPixHeight;
                bytes = new byte[cb];
                fixed (byte* p = bytes)
                {
                    // This is a single block copy of stride * height bytes. The array keeps the
                    // row padding of the locked buffer, and a reader must step rows by the stride
                    // returned, not by the packed row size.
                    DXUtil.CopyMemory(new IntPtr(p), pSrc, cb);
                }
            }

            return bytes;
        }

        /// <summary>
        /// Fills the array of bytes with a copy of a fragment of the image loaded into the <see cref="C1Bitmap"/> instance.
        /// </summary>
        /// <remarks>
        /// The horizontal offset <see cref="ImageRect.X">ImageRect.X</see> multiplied by the number of bits per pixel 
        /// must be a multiple of <c>8</c>; otherwise an <see cref="ArgumentException"/> is thrown.
        /// </remarks>
        /// <param name="srcRect">
        /// Rectangle of the source image (<see cref="ImageRect"/> structure).
        /// </param>
        /// <returns>
        /// Returns the array of bytes obtained from the copy of the bitmap buffer, or <c>null</c> for an empty rectangle.
        /// </returns>
        public unsafe byte[] ToByteArray(ImageRect srcRect)
        {
            if (_bitmap == null)
                throw new Exception("Image was not loaded into C1Bitmap.");
            // An empty rectangle returns null before the bounds are checked, so its position is
            // never validated.
            if (!srcRect.HasSpace)
                return null;
            if (srcRect.X < 0 || srcRect.Y < 0 || srcRect.Right > _iPixWidth || srcRect.Bottom > _iPixHeight)
                throw new ArgumentException("Incorrect position of the source rectangle.", "srcRect");

            int Bpp = aiBitsPerPixel[(int)_iPixFormat];
            // A fragment must start on a byte boundary, because rows are copied in whole bytes. At
            // 4 bpp, X = 2 gives 8 bits and is accepted, while X = 3 gives 12 bits and is
            // rejected. Formats of 8 bpp or more accept any X.
            if ((srcRect.X * Bpp & 7) != 0)
                throw new ArgumentException("Unable to export the image fragment with given X offset.", "srcRect");

            int iStride = srcRect.Width * Bpp + 7 >> 3;
            byte[] bytes = new byte[iStride * srcRect.Height];

            // The address of the by-value copy srcRect is the lock rectangle. Only that region is
            // locked, and the data pointer starts at its top-left pixel. ImageRect therefore has
            // to match the layout of the rectangle the native lock reads.
            using (var lockBitmap = _bitmap.Lock(new IntPtr(&srcRect), BitmapLockFlags.Read))
            {
                IntPtr pSrc = lockBitmap.GetDataPointer();
                int iNextSrcStride = lockBitmap.GetStride();
                fixed (byte* p = bytes)
                {
                    IntPtr pDst = new IntPtr(p);
                    for (int i = 0; i < srcRect.Height; i++)
                    {
                        DXUtil.CopyMemory(pDst, pSrc, iStride);
                        pSrc += iNextSrcStride;
                        pDst += iStride;
                    }
                }
            }
            return bytes;
        }

        /// <summary>
        /// Fills the allocated unmanaged memory by copying 
        /// a fragment of the image loaded into the <see cref="C1Bitmap"/> instance.
        /// </summary>
        /// <remarks>
        /// The horizontal offset <see cref="ImageRect.X">ImageRect.X</see> multiplied by the number of bits per pixel 
        /// must be a multiple of <c>8</c>; otherwise an <see cref="ArgumentException"/> is thrown.
        /// </remarks>
        /// <param name="dstPtr">
        /// The address of the allocated memory that is destined to be filled with image values. 
        /// If it is <see cref="IntPtr.Zero"/>, only the required size is returned.
        /// </param>
        /// <param name="srcRect">
        /// Rectangle of the source image (<see cref="ImageRect"/> structure).
        /// </param>
        /// <returns>
        /// Returns the size of the destination memory in bytes or <c>0</c>. 
        /// </returns>
        public unsafe int ExportFragment(IntPtr dstPtr, ImageRect srcRect)
        {
            if (_bitmap == null)
                throw new Exception("Image was not loaded into C1Bitmap.");
            if (!srcRect.HasSpace)
                return 0;
            if (srcRect.X < 0 || srcRect.Y < 0 || srcRect.Right > _iPixWidth || srcRect.Bottom > _iPixHeight)
                throw new ArgumentException("Incorrect position of the source rectangle.", "srcRect");

            int Bpp = aiBitsPerPixel[(int)_iPixFormat];
            if ((srcRect.X * Bpp & 7) != 0)
                throw new ArgumentException("Unable to export the image fragment with given X offset.", "srcRect");
            // For example, a 5 x 3 fragment at 24 bpp has rows of 15 bytes and needs 45 bytes in
            // all.
            int iStride = srcRect.Width * Bpp + 7 >> 3;
            int cb = iStride * srcRect.Height;

            // With IntPtr.Zero nothing is locked or copied and only the size is returned. A caller
            // can query, allocate cb bytes, and call again. The destination receives packed rows
            // without padding and must hold cb bytes.
            if (dstPtr != IntPtr.Zero)
            {
                using (var lockBitmap = _bitmap.Lock(new IntPtr(&srcRect), BitmapLockFlags.Read))
                {
                    IntPtr pSrc = lockBitmap.GetDataPointer();
                    int iSrcStride = lockBitmap.GetStride();

                    for (int i = 0; i < srcRect.Height; i++)
                    {
                        DXUtil.CopyMemory(dstPtr, pSrc, iStride);
                        pSrc += iSrcStride;
                        // dstPtr is the method's own copy of the argument, so advancing it does
                        // not move the caller's pointer.
                        dstPtr += iStride;
                    }
                }
            }
            return cb;
        }

        /// <summary>
        /// Copies the image loaded into the <see cref="C1Bitmap"/> instance and creates a new GDI+ bitmap object 
        /// that belongs to the <see cref="System.Drawing.Bitmap"/> datatype.
        /// </summary>
        /// <returns>
        /// Returns a new object of the class <see cref="System.Drawing.Bitmap"/>.
        /// </returns>
        /// <remarks>
        /// <para>To copy the image into a preallocated GDI+ bitmap without creating a new object, use the method 
        /// <see cref="ExportFragment(System.Drawing.Bitmap,ImageRect)">ExportFragment(System.Drawing.Bitmap,ImageRect)</see>.
        /// </para>
        /// </remarks>
        public System.Drawing.Bitmap ToGdiBitmap()
        {
            if (_bitmap == null)
                throw new Exception("Image was not loaded into C1Bitmap.");
            System.Drawing.Imaging.PixelFormat pixFormat = ToGdiPixelFormat(_iPixFormat);
            // 0 means the format has no GDI+ counterpart in ToGdiPixelFormat.
            if (pixFormat == 0)
                throw new FormatException(string.Format("PixelFormat ({0}) of the image is incompatible with System.Drawing.Bitmap.", _iPixFormat));

            var r = new ImageRect(_iPixWidth, _iPixHeight);
            var bitm = new System.Drawing.Bitmap(r.Width, r.Height, pixFormat);

            // Special handling of the GDI+ bitmap palette
            setBitmapColorPalette(bitm);
            // GDI+ stores the resolution as float, so the cached double values are narrowed.
            bitm.SetResolution((float)_iDPI_X, (float)_iDPI_Y);

            convertToGdiBitmap(bitm, r, pixFormat);

            return bitm;
        }

        /// <summary>
        /// Copies a fragment of the image loaded into the <see cref="C1Bitmap"/> instance and creates a new GDI+ bitmap object 
        /// that belongs to the <see cref="System.Drawing.Bitmap"/> datatype.
        /// </summary>
        /// <returns>
        /// Returns a new object of the class <see cref="System.Drawing.Bitmap"/>, or <c>null</c> for an empty rectangle.
        /// </returns> 
        /// <remarks>
        /// <para>The horizontal offset <see cref="ImageRect.X">ImageRect.X</see> multiplied by the number of bits per pixel 
        /// must be a multiple of <c>8</c>; otherwise an <see cref="ArgumentException"/> is thrown.</para>
        /// <para>To copy the fragment into a preallocated GDI+ bitmap without creating a new object, use the method 
        /// <see cref="ExportFragment(System.Drawing.Bitmap,ImageRect)">ExportFragment(System.Drawing.Bitmap,ImageRect)</see>.
        /// </para>
        /// </remarks>
        /// <param name="srcRect">
        /// Rectangle of the source image (<see cref="ImageRect"/> structure).
        /// </param>
        public System.Drawing.Bitmap ToGdiBitmap(ImageRect srcRect)
        {
            if (_bitmap == null)
                throw new Exception("Image was not loaded into C1Bitmap.");
            if (!srcRect.HasSpace)
                return null;
            if (srcRect.X < 0 || srcRect.Y < 0 || srcRect.Right > _iPixWidth || srcRect.Bottom > _iPixHeight)
                throw new ArgumentException("Incorrect position of the source rectangle.", "srcRect");

            System.Drawing.Imaging.PixelFormat pixFormat = ToGdiPixelFormat(_iPixFormat);
            if (pixFormat == 0)
                throw new FormatException(string.Format("PixelFormat ({0}) of the image is incompatible with System.Drawing.Bitmap.", _iPixFormat));

            // This offset check comes after the format check, so an incompatible format is
            // reported first.
            if ((srcRect.X * aiBitsPerPixel[(int)_iPixFormat] & 7) != 0)
                throw new ArgumentException("Unable to export the image fragment with given X offset.", "srcRect");

            var bitm = new System.Drawing.Bitmap(srcRect.Width, srcRect.Height, pixFormat);

            // Special handling of the GDI+ bitmap palette
            setBitmapColorPalette(bitm);
            bitm.SetResolution((float)_iDPI_X, (float)_iDPI_Y);

            convertToGdiBitmap(bitm, srcRect, pixFormat);

            return bitm;
        }

        /// <summary>
        /// Copies a fragment of the image loaded into the <see cref="C1Bitmap"/> instance into the GDI+ bitmap created by the user.
        /// </summary>
        /// <remarks>
        /// The horizontal offset <see cref="ImageRect.X">ImageRect.X</see> multiplied by the number of bits per pixel 
        /// must be a multiple of <c>8</c>; otherwise an <see cref="ArgumentException"/> is thrown.
        /// </remarks>
        /// <param name="gdiBitmap">
        /// Object of the datatype <see cref="System.Drawing.Bitmap"/>, into which the image fragment is going to be copied.<br/>The object must be preallocated by user.
        /// </param>
        /// <param name="srcRect">
        /// Rectangle of the source image (<see cref="ImageRect"/> structure).
        /// </param>
        public void ExportFragment(System.Drawing.Bitmap gdiBitmap, ImageRect srcRect)
        {
            if (_bitmap == null)
                throw new Exception("Image was not loaded into C1Bitmap.");
            if (!srcRect.HasSpace)
                return;
            // The destination must match the fragment size exactly and is never resized. This is
            // checked before the bounds and formats.
            if (srcRect.Width != gdiBitmap.Width || srcRect.Height != gdiBitmap.Height)
                throw new ArgumentException("The source size does not correspond to the size of the destination System.Drawing.Bitmap.", "srcRect");
            if (srcRect.X < 0 || srcRect.Y < 0 || srcRect.Right > _iPixWidth || srcRect.Bottom > _iPixHeight)
                throw new ArgumentException("Incorrect position of the source rectangle.", "srcRect");

            System.Drawing.Imaging.PixelFormat pixFormat = ToGdiPixelFormat(_iPixFormat);
            // An image without a GDI+ counterpart maps to 0 and so always fails this comparison.
            if (pixFormat != gdiBitmap.PixelFormat)
                throw new FormatException(string.Format("PixelFormat ({0}) of the source image does not match the format of the target System.Drawing.Bitmap.", _iPixFormat));

            if ((srcRect.X * aiBitsPerPixel[(int)_iPixFormat] & 7) != 0)
                throw new ArgumentException("Unable to export the image fragment with given X offset.", "srcRect");

            // Unlike ToGdiBitmap, this copies pixels only. The palette and resolution of gdiBitmap
            // are left as they are.
            convertToGdiBitmap(gdiBitmap, srcRect, pixFormat);
        }

        /// <summary>
        /// Special handling of the GDI+ bitmap palette.
        /// </summary>
        private void setBitmapColorPalette(System.Drawing.Bitmap a_bitm)
        {
            switch (_iPixFormat)
            {
                case PixelFormat.Format1bppIndexed:
                case PixelFormat.Format4bppIndexed:
                case PixelFormat.Format8bppIndexed:
                    Palette pal = GetPalette();
                    // Only indexed formats carry a palette. Bitmap.Palette returns a copy, so the
                    // edited copy must be assigned back before it takes effect.
                    System.Drawing.Imaging.ColorPalette cp = a_bitm.Palette;
                    if (pal != null && cp != null)
                    {
                        List<PaletteColor> lcp = pal.Colors;
                        Color[] entries = cp.Entries;
                        // At most the smaller of the two counts is copied. Any later GDI+ entries
                        // keep their default colors.
                        int n = Math.Min(pal.Colors.Count, entries.Length);
                        for (int i = 0; i < n; i++)
                        {
                            entries[i] = lcp[i].ToColor();
                        }
                        a_bitm.Palette = cp;
                    }
                    break;
            }
        }

        /// <summary>
        /// Direct image conversion.
        /// </summary>
        private unsafe void convertToGdiBitmap(System.Drawing.Bitmap a_gdiBitm, ImageRect a_imageRect, System.Drawing.Imaging.PixelFormat a_gdiPixFormat)
        {
            // The GDI+ lock covers the whole destination from 0,0, while the WIC lock covers
            // a_imageRect in the source. Both regions are the same size.
            System.Drawing.Imaging.BitmapData dataBitm = a_gdiBitm.LockBits(
                new System.Drawing.Rectangle(0, 0, a_imageRect.Width, a_imageRect.Height),
                System.Drawing.Imaging.ImageLockMode.WriteOnly,
                a_gdiPixFormat);
            try
            {
                IntPtr pDst = dataBitm.Scan0;
                int iDstStride = dataBitm.Stride;
                using (var lockBitmap = _bitmap.Lock(new IntPtr(&a_imageRect), BitmapLockFlags.Read))
                {
                    IntPtr pSrc = lockBitmap.GetDataPointer();
                    int iSrcStride = lockBitmap.GetStride();
                    // Only the packed row bytes are copied, because the GDI+ stride is rounded up
                    // to 4 bytes and can differ from the WIC stride. The bytes are copied
                    // unchanged, which relies on the byte-order pairing in ToGdiPixelFormat.
                    int iSrcRowBytes = a_imageRect.Width * aiBitsPerPixel[(int)_iPixFormat] + 7 >> 3;
                    for (int r = 0; r < a_imageRect.Height; r++)
                    {
                        DXUtil.CopyMemory(pDst, pSrc, iSrcRowBytes);
                        pSrc += iSrcStride;
                        pDst += iDstStride;
                    }
                }
            }
            finally
            {
                // The GDI+ bitmap is unlocked even when the WIC lock or the copy throws.
                a_gdiBitm.UnlockBits(dataBitm);
            }
        }

        #endregion

        #region Interaction with the Direct2D API

        /// <summary>
        /// Places this <see cref="C1Bitmap"/> instance into the video memory.
        /// </summary>
        /// <param name="context">
        /// The Direct2D device context that represents a Direct2D device and its render target.
        /// </param>
        /// <param name="bitmapOptions">
        /// The flags that manage how to create the Direct2D bitmap.
        /// </param>
        /// <param name="transforms">
        /// List of image transformations.
        /// </param>
        public Bitmap1 ToD2DBitmap1(DeviceContext context, BitmapOptions bitmapOptions, params BaseTransform[] transforms)
        {
            if (_bitmap == null)
                throw new Exception("Image was not loaded into C1Bitmap.");

            Bitmap1 d2d_bitmap = null;

            int n = transforms != null ? transforms.Length : 0;
            List<ComObject> lTrans = null;
            if (n > 0)
                lTrans = new List<ComObject>(n);

            // The chain starts at _bitmap, which is not added to lTrans and so is never disposed
            // here.
            WIC.BitmapSource bmpSrc = _bitmap;
            try
            {
                for (int i = 0; i < n; i++)
                {
                    bmpSrc = transforms[i].inject(_imagingFactory, bmpSrc);
                    lTrans.Add(bmpSrc);
                }

                DXGI.Format format = DXGI.Format.Unknown;
                AlphaMode alphaMode = AlphaMode.Unknown;
                // The format comes from the end of the chain, not from PixelFormat, so it reflects
                // the transforms.
                switch (PixelFormatFromGuid(bmpSrc.GetPixelFormat()))
                {
                    case PixelFormat.Format8bppAlpha:
                        format = DXGI.Format.A8_UNorm;
                        alphaMode = AlphaMode.Straight;
                        break;
                    case PixelFormat.Format32bppPBGRA:
                        format = DXGI.Format.B8G8R8A8_UNorm;
                        alphaMode = AlphaMode.Premultiplied;
                        break;
                    case PixelFormat.Format32bppPRGBA:
                        format = DXGI.Format.R8G8B8A8_UNorm;
                        alphaMode = AlphaMode.Premultiplied;
                        break;
                    // 32bppBGR has a fourth, unused byte, so it uses the BGRA layout with alpha
                    // ignored.
                    case PixelFormat.Format32bppBGR:
                        format = DXGI.Format.B8G8R8A8_UNorm;
                        alphaMode = AlphaMode.Ignore;
                        break;
                    default:
                        throw new FormatException(string.Format("PixelFormat ({0}) of the image is incompatible with D2D.Bitmap1. Supported pixel formats: Format8bppAlpha, Format32bppPBGRA, Format32bppPRGBA, Format32bppBGR.", _iPixFormat));
                }

                // DPI comes from the cached values of the image before the transforms.
                var bp1 = new BitmapProperties1(new Direct2D.PixelFormat(format, alphaMode), (float)_iDPI_X, (float)_iDPI_Y, bitmapOptions);

                d2d_bitmap = context.CreateBitmap1FromWicBitmap(bmpSrc, bp1);
            }
            finally
            {
                // The intermediates are released only after the Direct2D bitmap has been created
                // from the end of the chain. The returned bitmap belongs to the caller.
                if (lTrans != null)
                {
                    for (int i = 0; i < lTrans.Count; i++)
                    {
                        lTrans[i].Dispose();
                    }
                }
            }
            return d2d_bitmap;
        }

        /// <summary>
        /// Fills this <see cref="C1Bitmap"/> instance with a copy of the specified image <see cref="C1Bitmap"/>.
        /// </summary>
        /// <param name="bitmap">
        /// The source image.
        /// </param>
        public unsafe void Import(C1Bitmap bitmap)
        {
            int iWidth = bitmap._iPixWidth;
            int iHeight = bitmap._iPixHeight;
            PixelFormat pixFormat = bitmap._iPixFormat;
            // With an Unknown format this gives 0, since that table entry is 0.
            int iRowBytes = iWidth * aiBitsPerPixel[(int)pixFormat] + 7 >> 3;

            // Fast path for matching size and format: pixels are copied into the existing native
            // bitmap, so NativeBitmap stays the same object. Any mismatch replaces it with a new
            // bitmap below.
            if (_bitmap != null && _iPixWidth == iWidth && _iPixFormat == pixFormat && _iPixHeight == iHeight)
            {
                using (var lockSrcBitmap = bitmap._bitmap.Lock(IntPtr.Zero, BitmapLockFlags.Read))
                using (var lockDstBitmap = _bitmap.Lock(IntPtr.Zero, BitmapLockFlags.Write))
                {
                    IntPtr pSrc = lockSrcBitmap.GetDataPointer();
                    int iSrcStride = lockSrcBitmap.GetStride();
                    IntPtr pDst = lockDstBitmap.GetDataPointer();
                    int iDstStride = lockDstBitmap.GetStride();
                    for (int i = 0; i < iHeight; i++)
                    {
                        DXUtil.CopyMemory(pDst, pSrc, iRowBytes);
                        pSrc += iSrcStride;
                        pDst += iDstStride;
                    }
                }
                // The native resolution is written only when it differs from the source's.
                if (_iDPI_X != bitmap._iDPI_X || _iDPI_Y != bitmap._iDPI_Y)
                {
                    _iDPI_X = bitmap._iDPI_X;
                    _iDPI_Y = bitmap._iDPI_Y;
                    _bitmap.SetResolution(_iDPI_X, _iDPI_Y);
                }
                return;
            }
            // From here the instance is emptied first, and a source without an image leaves it
            // empty.
            DiscardImage();

            if (bitmap._bitmap == null)
                return;

            WIC.Bitmap cpyBitm = _imagingFactory.CreateBitmap(
                iWidth, iHeight, 
                PixelFormatToGuid(pixFormat), 
                BitmapCreateCacheOption.CacheOnLoad);

            try
            {
                cpyBitm.SetResolution(bitmap._iDPI_X, bitmap._iDPI_Y);

                using (var lockSrcBitmap = bitmap._bitmap.Lock(IntPtr.Zero, BitmapLockFlags.Read))
                using (var lockDstBitmap = cpyBitm.Lock(IntPtr.Zero, BitmapLockFlags.Write))
                {
                    IntPtr pSrc = lockSrcBitmap.GetDataPointer();
                    int iSrcStride = lockSrcBitmap.GetStride();
                    IntPtr pDst = lockDstBitmap.GetDataPointer();
                    int iDstStride = lockDstBitmap.GetStride();
                    for (int i = 0; i < iHeight; i++)
                    {
                        DXUtil.CopyMemory(pDst, pSrc, iRowBytes);
                        pSrc += iSrcStride;
                        pDst += iDstStride;
                    }
                }
            }
            catch
            {
                // On failure the partial copy is disposed and the instance stays empty. _bitmap is
                // assigned only after a complete copy.
                cpyBitm.Dispose();
                throw;
            }
            _bitmap = cpyBitm;
            // Size, format and DPI are re-read from the copy. The source's metadata dictionaries
            // are not carried over.
            fillMetaBitmapInfo(cpyBitm);
        }

        /// <summary>
        /// Fills the fragment of this <see cref="C1Bitmap"/> instance 
        /// with a copy of the specified image <see cref="C1Bitmap"/>.
        /// </summary>
        /// <remarks>
        /// The remaining part of the image will not be changed.
        /// </remarks>
        /// <param name="bitmap">
        /// The source image.
        /// </param>
        /// <param name="dstX">
        /// Horizontal position of the fragment of the destination bitmap 
        /// (the left boundary of the position of the fragment, fills <see cref="ImageRect.X">ImageRect.X</see>).
        /// </param>
        /// <param name="dstY">
        /// Vertical position of the fragment of the destination bitmap 
        /// (the top boundary of the position of the fragment, fills <see cref="ImageRect.Y">ImageRect.Y</see>).
        /// </param>
        public unsafe void ImportAsFragment(C1Bitmap bitmap, int dstX, int dstY)
        {
            if (_bitmap == null)
                throw new Exception("Image was not loaded into C1Bitmap.");

            var imgRect = new ImageRect()
            {
                X = dstX,
                Y = dstY,
                Width = bitmap.PixelWidth,
                Height = bitmap.PixelHeight
            };
            // An empty source is a no-op and is not validated any further.
            if (!imgRect.HasSpace)
                return;
            if (dstX < 0 || imgRect.Right > _iPixWidth)
                throw new ArgumentException("Incorrect position of the destination rectangle.", "dstX");
            if (dstY < 0 || imgRect.Bottom > _iPixHeight)
                throw new ArgumentException("Incorrect position of the destination rectangle.", "dstY");
            // Formats must match exactly, because rows are copied as raw bytes without conversion.
            if (_iPixFormat != bitmap._iPixFormat)
                throw new FormatException("Pixel format of the source bitmap does not match the format of the target bitmap.");

            int Bpp = aiBitsPerPixel[(int)_iPixFormat];
            if ((dstX * Bpp & 7) != 0)
                throw new ArgumentException("Unable to import the image fragment with given X offset.", "dstX");

            // The source is locked whole and its rows go into the rectangle at dstX, dstY. The
            // rest of this image is untouched.
            using (var lockSrcBitmap = bitmap._bitmap.Lock(IntPtr.Zero, BitmapLockFlags.Read))
            using (var lockDstBitmap = _bitmap.Lock(new IntPtr(&imgRect), BitmapLockFlags.Write))
            {
                IntPtr pSrc = lockSrcBitmap.GetDataPointer();
                int iSrcStride = lockSrcBitmap.GetStride();
                IntPtr pDst = lockDstBitmap.GetDataPointer();
                int iDstStride = lockDstBitmap.GetStride();
                int iRowBytes = imgRect.Width * Bpp + 7 >> 3;
                for (int i = 0; i < imgRect.Height; i++)
                {
                    DXUtil.CopyMemory(pDst, pSrc, iRowBytes);
                    pSrc += iSrcStride;
                    pDst += iDstStride;
                }
            }
        }

        /// <summary>
        /// Fills this <see cref="C1Bitmap"/> instance with a copy 
        /// of the source array provided by the user. The rows of the array are expected to be tightly packed.
        /// </summary>
        /// <param name="bytes">
        /// Source array of bytes.
        /// </param>
        /// <param name="width">
        /// Width of the image in pixels.
        /// </param>
        /// <param name="height">
        /// Height of the image in pixels.
        /// </param>
        /// <param name="pixelFormat">
        /// Pixel format of the image.
        /// </param>
        public unsafe void Import(byte[] bytes, int width, int height, PixelFormat pixelFormat)
        {
            DiscardImage();
            // A non-positive size is not an error. The instance is simply left without an image.
            if (width <= 0 || height <= 0)
                return;
            int iStride = width * aiBitsPerPixel[(int)pixelFormat] + 7 >> 3;
            // Rows must be tightly packed. For example, 10 pixels at 1 bpp give (10 + 7) >> 3 = 2
            // bytes per row, so 2 rows need exactly 4 bytes.
            if (bytes.Length != iStride * height)
                throw new ArgumentException("Incorrect size of the source byte array.", "bytes");

            WIC.Bitmap cpyBitm = _imagingFactory.CreateBitmap(
                width, height, 
                PixelFormatToGuid(pixelFormat), 
                BitmapCreateCacheOption.CacheOnLoad);
            try
            {
                cpyBitm.SetResolution(96.0, 96.0);

                using (var lockDstBitmap = cpyBitm.Lock(IntPtr.Zero, BitmapLockFlags.Write))
                {
                    IntPtr pDst = lockDstBitmap.GetDataPointer();
                    int iDstStride = lockDstBitmap.GetStride();
                    // Pinning keeps the array from moving while raw pointers into it are in use.
                    fixed(byte* p = bytes)
                    {
                        IntPtr pSrc = new IntPtr(p);
                        for (int i = 0; i < height; i++)
                        {
                            DXUtil.CopyMemory(pDst, pSrc, iStride);
                            pSrc += iStride;
                            pDst += iDstStride;
                        }
                    }   
                }
            }
            catch
            {
                cpyBitm.Dispose();
                throw;
            }
            _bitmap = cpyBitm;
            fillMetaBitmapInfo(cpyBitm);
        }

        /// <summary>
        /// Fills this <see cref="C1Bitmap"/> instance with a copy 
        /// of the source array provided by the user.
        /// </summary>
        /// <param name="bytes">
        /// Source array of bytes.
        /// </param>
        /// <param name="stride">
        /// The number of elements in a row (stride or scan width) of the source array of bytes <paramref name="bytes"/>.
        /// </param>
        /// <param name="width">
        /// Width of the image in pixels.
        /// </param>
        /// <param name="height">
        /// Height of the image in pixels.
        /// </param>
        /// <param name="pixelFormat">
        /// Pixel format of the image.
        /// </param>
        public unsafe void Import(byte[] bytes, int stride, int width, int height, PixelFormat pixelFormat)
        {
            DiscardImage();
            if (width <= 0 || height <= 0)
                return;
            // The length must equal stride * height exactly, including any padding after the last
            // row. stride is the source row step and must be at least the packed row size, because
            // only the packed bytes of each row are copied. For example, 3 pixels at 24 bpp with
            // stride 12 copy 9 bytes per row and skip 3, and 2 rows need 24 bytes.
            if (bytes.Length != stride * height)
                throw new ArgumentException("Incorrect size of the source byte array.", "bytes");

            int iRowBytes = width * aiBitsPerPixel[(int)pixelFormat] + 7 >> 3;
            WIC.Bitmap cpyBitm = _imagingFactory.CreateBitmap(
                width, height, 
                PixelFormatToGuid(pixelFormat), 
                BitmapCreateCacheOption.CacheOnLoad);
            try
            {
                cpyBitm.SetResolution(96.0, 96.0);

                using (var lockDstBitmap = cpyBitm.Lock(IntPtr.Zero, BitmapLockFlags.Write))
                {
                    IntPtr pDst = lockDstBitmap.GetDataPointer();
                    int iDstStride = lockDstBitmap.GetStride();
                    fixed (byte* p = bytes)
                    {
                        IntPtr pSrc = new IntPtr(p);
                        for (int i = 0; i < height; i++)
                        {
                            DXUtil.CopyMemory(pDst, pSrc, iRowBytes);
                            pSrc += stride;
                            pDst += iDstStride;
                        }
                    }
                }
            }
            catch
            {
                cpyBitm.Dispose();
                throw;
            }
            _bitmap = cpyBitm;
            fillMetaBitmapInfo(cpyBitm);
        }

        /// <summary>
        /// Fills the fragment of this <see cref="C1Bitmap"/> instance with a copy 
        /// of the source array provided by the user.
        /// </summary>
        /// <remarks>
        /// <para>The remaining part of the image will not be changed.</para>
        /// <para>
        /// The horizontal offset <see cref="ImageRect.X">ImageRect.X</see> multiplied by the number of bits per pixel 
        /// must be a multiple of <c>8</c>; otherwise an <see cref="ArgumentException"/> is thrown.
        /// </para>
        /// </remarks>
        /// <param name="bytes">
        /// Source array of bytes.
        /// </param>
        /// <param name="dstRect">
        /// Rectangle of the destination image (<see cref="ImageRect"/> structure).
        /// </param>
        public unsafe void ImportAsFragment(byte[] bytes, ImageRect dstRect)
        {
            if (_bitmap == null)
                throw new Exception("Image was not loaded into C1Bitmap.");
            if (!dstRect.HasSpace)
                return;

            if (dstRect.X < 0 || dstRect.Y < 0 || dstRect.Right > _iPixWidth || dstRect.Bottom > _iPixHeight)
                throw new ArgumentException("Incorrect position of the destination rectangle.", "dstRect");

            int Bpp = aiBitsPerPixel[(int)_iPixFormat];
            if ((dstRect.X * Bpp & 7) != 0)
                throw new ArgumentException("Unable to import the image fragment with given X offset.", "dstRect");

            int iRowBytes = dstRect.Width * Bpp + 7 >> 3;
            // The array must hold exactly the packed rows of the rectangle, with no padding.
            if (bytes.Length != iRowBytes * dstRect.Height)
                throw new ArgumentException("Incorrect size of the source byte array.", "bytes");

            using (var lockBitmap = _bitmap.Lock(new IntPtr(&dstRect), BitmapLockFlags.Write))
            {
                IntPtr pDst = lockBitmap.GetDataPointer();
                int iDstStride = lockBitmap.GetStride();
                fixed (byte* p = bytes)
                {
                    IntPtr pSrc = new IntPtr(p);
                    for (int i = 0; i < dstRect.Height; i++)
                    {
                        DXUtil.CopyMemory(pDst, pSrc, iRowBytes);
                        pSrc += iRowBytes;
                        pDst += iDstStride;
                    }
                }
            }
        }

        /// <summary>
        /// Fills this <see cref="C1Bitmap"/> instance with a copy 
        /// of the source array of the unmanaged memory.
        /// </summary>
        /// <param name="srcPtr">
        /// The address of the array of the unmanaged memory.
        /// </param>
        /// <param name="width">
        /// Width of the image in pixels.
        /// </param>
        /// <param name="height">
        /// Height of the image in pixels.
        /// </param>
        /// <param name="pixelFormat">
        /// Pixel format of the image.
        /// </param>
        public void Import(IntPtr srcPtr, int width, int height, PixelFormat pixelFormat)
        {
            DiscardImage();
            if (width <= 0 || height <= 0)
                return;
            // srcPtr must point to height packed rows, height * iRowBytes readable bytes. Their
            // length is the caller's responsibility.
            int iRowBytes = width * aiBitsPerPixel[(int)pixelFormat] + 7 >> 3;

            WIC.Bitmap cpyBitm = _imagingFactory.CreateBitmap(
                width, height, 
                PixelFormatToGuid(pixelFormat), 
                BitmapCreateCacheOption.CacheOnLoad);
            try
            {
                cpyBitm.SetResolution(96.0, 96.0);

                using (var lockDstBitmap = cpyBitm.Lock(IntPtr.Zero, BitmapLockFlags.Write))
                {
                    IntPtr pDst = lockDstBitmap.GetDataPointer();
                    int iDstStride = lockDstBitmap.GetStride();
                    for (int i = 0; i < height; i++)
                    {
                        DXUtil.CopyMemory(pDst, srcPtr, iRowBytes);
                        // srcPtr is the method's own copy of the argument, so advancing it does
                        // not move the caller's pointer.
                        srcPtr += iRowBytes;
                        pDst += iDstStride;
                    }
                }
            }
            catch
            {
                cpyBitm.Dispose();
                throw;
            }
            _bitmap = cpyBitm;
            fillMetaBitmapInfo(cpyBitm);
        }

        /// <summary>
        /// Fills this <see cref="C1Bitmap"/> instance with a copy 
        /// of the source array of the unmanaged memory.
        /// </summary>
        /// <param name="srcPtr">
        /// The address of the array of the unmanaged memory.
        /// </param>
        /// <param name="stride">
        /// The number of elements in a row (stride or scan width) of the source array of bytes <paramref name="srcPtr"/>.
        /// </param>
        /// <param name="width">
        /// Width of the image in pixels.
        /// </param>
        /// <param name="height">
        /// Height of the image in pixels.
        /// </param>
        /// <param name="pixelFormat">
        /// Pixel format of the image.
        /// </param>
        public void Import(IntPtr srcPtr, int stride, int width, int height, PixelFormat pixelFormat)
        {
            DiscardImage();
            if (width <= 0 || height <= 0)
                return;
            int iRowBytes = width * aiBitsPerPixel[(int)pixelFormat] + 7 >> 3;

            WIC.Bitmap cpyBitm = _imagingFactory.CreateBitmap(
                width, 
                height, 
                PixelFormatToGuid(pixelFormat), 
                BitmapCreateCacheOption.CacheOnLoad);
            try
            {
                cpyBitm.SetResolution(96.0, 96.0);

                using (var lockDstBitmap = cpyBitm.Lock(IntPtr.Zero, BitmapLockFlags.Write))
                {
                    IntPtr pDst = lockDstBitmap.GetDataPointer();
                    int dstStride = lockDstBitmap.GetStride();
                    for (int i = 0; i < height; i++)
                    {
                        DXUtil.CopyMemory(pDst, srcPtr, iRowBytes);
                        // The source steps by the caller's stride, while only the packed row bytes
                        // are copied. The memory must hold height rows of that stride.
                        srcPtr += stride;
                        pDst += dstStride;
                    }
                }
            }
            catch
            {
                cpyBitm.Dispose();
                throw;
            }
            _bitmap = cpyBitm;
            fillMetaBitmapInfo(cpyBitm);
        }

        /// <summary>
        /// Fills the fragment of this <see cref="C1Bitmap"/> instance with a copy 
        /// of the source array of the unmanaged memory.
        /// </summary>
        /// <remarks> 
        /// The remaining part of the image will not be changed. 
        /// <para>
        /// The horizontal offset <see cref="ImageRect.X">ImageRect.X</see> multiplied by the number of bits per pixel 
        /// must be a multiple of <c>8</c>; otherwise an <see cref="ArgumentException"/> is thrown.
        /// </para>
        /// </remarks>
        /// <param name="srcPtr">
        /// The address of the array of the unmanaged memory.
        /// </param>
        /// <param name="dstRect">
        /// Rectangle of the destination image (<see cref="ImageRect"/> structure).
        /// </param>
        public unsafe void ImportAsFragment(IntPtr srcPtr, ImageRect dstRect)
        {
            if (_bitmap == null)
                throw new Exception("Image was not loaded into C1Bitmap.");
            if (!dstRect.HasSpace)
                return;

            if (dstRect.X < 0 || dstRect.Y < 0 || dstRect.Right > _iPixWidth || dstRect.Bottom > _iPixHeight)
                throw new ArgumentException("Incorrect position of the destination rectangle.", "dstRect");

            int Bpp = aiBitsPerPixel[(int)_iPixFormat];
            if ((dstRect.X * Bpp & 7) != 0)
                throw new ArgumentException("Unable to import the image fragment with given X offset.", "dstRect");

            int iRowBytes = dstRect.Width * Bpp + 7 >> 3;
            // srcPtr must point to dstRect.Height packed rows of iRowBytes each.
            using (var lockBitmap = _bitmap.Lock(new IntPtr(&dstRect), BitmapLockFlags.Write))
            {
                IntPtr pDst = lockBitmap.GetDataPointer();
                int iDstStride = lockBitmap.GetStride();
                for (int i = 0; i < dstRect.Height; i++)
                {
                    DXUtil.CopyMemory(pDst, srcPtr, iRowBytes);
                    srcPtr += iRowBytes;
                    pDst += iDstStride;
                }
            }
        }

        /// <summary>
        /// Fills this <see cref="C1Bitmap"/> instance with a copy 
        /// of the source image being the instance of the datatype <see cref="System.Drawing.Bitmap"/> 
        /// (Also called <b>a GDI+ bitmap object</b>).
        /// </summary>
        /// <param name="gdiBitmap">
        /// Object of the datatype <see cref="System.Drawing.Bitmap"/>.
        /// </param>
        public unsafe void Import(System.Drawing.Bitmap gdiBitmap)
        {
            DiscardImage();

            int width = gdiBitmap.Width;
            int height = gdiBitmap.Height;
            var gdiPixFormat = gdiBitmap.PixelFormat;
            PixelFormat pixFormat = FromGdiPixelFormat(gdiPixFormat);

            // A GDI+ format without a counterpart maps to Unknown, and PixelFormatToGuid then
            // throws ArgumentException before anything is allocated. The instance is already empty
            // by then.
            WIC.Bitmap cpyBitm = _imagingFactory.CreateBitmap(width, height, PixelFormatToGuid(pixFormat), BitmapCreateCacheOption.CacheOnLoad);
            try
            {
                // The GDI+ resolution is float and is widened to the native double values.
                cpyBitm.SetResolution(gdiBitmap.HorizontalResolution, gdiBitmap.VerticalResolution);

                switch (pixFormat)
                {
                    case PixelFormat.Format1bppIndexed:
                    case PixelFormat.Format4bppIndexed:
                    case PixelFormat.Format8bppIndexed:
                        // Transfer of the color palette, if any.
                        System.Drawing.Imaging.ColorPalette cp = gdiBitmap.Palette;
                        // Every GDI+ entry is copied, so the native palette gets as many colors as
                        // the GDI+ palette has entries.
                        if (cp != null)
                        {
                            var pal = new Palette();
                            Color[] entries = cp.Entries;
                            for (int i = 0; i < entries.Length; i++)
                            {
                                pal.Colors.Add(new PaletteColor(entries[i]));
                            }
                            WIC.Palette palWIC = _imagingFactory.CreatePalette();
                            try
                            {
                                pal.rotateTo(palWIC);
                                cpyBitm.SetPalette(palWIC);
                            }
                            finally
                            {
                                palWIC.Dispose();
                            }
                        }
                        break;
                }

                System.Drawing.Imaging.BitmapData bmpData = gdiBitmap.LockBits(
                    new System.Drawing.Rectangle(0, 0, width, height),
                    System.Drawing.Imaging.ImageLockMode.ReadOnly,
                    gdiPixFormat);
                try
                {
                    IntPtr pSrc = bmpData.Scan0;
                    int iSrcStride = bmpData.Stride;
                    using (var lockDstBitmap = cpyBitm.Lock(IntPtr.Zero, BitmapLockFlags.Write))
                    {
                        IntPtr pDst = lockDstBitmap.GetDataPointer();
                        int iDstStride = lockDstBitmap.GetStride();
                        int iRowBytes = width * aiBitsPerPixel[(int)pixFormat] + 7 >> 3;
                        for (int i = 0; i < height; i++)
                        {
                            DXUtil.CopyMemory(pDst, pSrc, iRowBytes);
                            pSrc += iSrcStride;
                            pDst += iDstStride;
                        }
                    }
                }
                finally
                {
                    gdiBitmap.UnlockBits(bmpData);
                }
            }
            catch
            {
                cpyBitm.Dispose();
                throw;
            }
            _bitmap = cpyBitm;
            fillMetaBitmapInfo(cpyBitm);
        }

        /// <summary>
        /// Fills the fragment of this <see cref="C1Bitmap"/> instance 
        /// with the source image being the instance 
        /// of the datatype <see cref="System.Drawing.Bitmap"/> (Also called <b>a GDI+ bitmap object</b>).
        /// </summary>
        /// <remarks>
        /// <para>The remaining part of the image will not be changed.</para>
        /// </remarks>
        /// <param name="gdiBitmap">
        /// Object of the datatype <see cref="System.Drawing.Bitmap"/>.
        /// </param>
        /// <param name="dstX">
        /// Horizontal position of the fragment of the destination bitmap 
        /// (the left boundary of the position of the fragment, fills <see cref="ImageRect.X">ImageRect.X</see>).
        /// </param>
        /// <param name="dstY">
        /// Vertical position of the fragment of the destination bitmap 
        /// (the top boundary of the position of the fragment, fills <see cref="ImageRect.Y">ImageRect.Y</see>).
        /// </param>
        public unsafe void ImportAsFragment(System.Drawing.Bitmap gdiBitmap, int dstX, int dstY)
        {
            if (_bitmap == null)
                throw new Exception("Image was not loaded into C1Bitmap.");

            var imgRect = new ImageRect()
            {
                X = dstX,
                Y = dstY,
                Width = gdiBitmap.Width,
                Height = gdiBitmap.Height
            };
            if (!imgRect.HasSpace)
                return;

            if (dstX < 0 || imgRect.Right > _iPixWidth)
                throw new ArgumentException("Incorrect position of the destination rectangle.", "dstX");
            if (dstY < 0 || imgRect.Bottom > _iPixHeight)
                throw new ArgumentException("Incorrect position of the destination rectangle.", "dstY");

            var gdiPixFormat = gdiBitmap.PixelFormat;
            // The GDI+ format must pair exactly with this image's format, because rows are copied
            // raw.
            if (gdiPixFormat != ToGdiPixelFormat(_iPixFormat))
                throw new FormatException("Pixel format of the source System.Drawing.Bitmap does not match the format of the target image.");

            int Bpp = aiBitsPerPixel[(int)_iPixFormat];
            if ((dstX * Bpp & 7) != 0)
                throw new ArgumentException("Unable to import the image fragment with given X offset.", "dstX");

            // Only pixels are copied. The palette of this image is left unchanged.
            System.Drawing.Imaging.BitmapData bmpData = gdiBitmap.LockBits(
                new System.Drawing.Rectangle(0, 0, imgRect.Width, imgRect.Height),
                System.Drawing.Imaging.ImageLockMode.ReadOnly,
                gdiPixFormat);
            try
            {
                IntPtr pSrc = bmpData.Scan0;
                int iSrcStride = bmpData.Stride;
                using (var lockBitmap = _bitmap.Lock(new IntPtr(&imgRect), BitmapLockFlags.Write))
                {
                    IntPtr pDst = lockBitmap.GetDataPointer();
                    int iDstStride = lockBitmap.GetStride();
                    int iRowBytes = imgRect.Width * Bpp + 7 >> 3;
                    for (int i = 0; i < imgRect.Height; i++)
                    {
                        DXUtil.CopyMemory(pDst, pSrc, iRowBytes);
                        pSrc += iSrcStride;
                        pDst += iDstStride;
                    }
                }
            }
            finally
            {
                gdiBitmap.UnlockBits(bmpData);
            }
        }

        /// <summary>
        /// Fills the image loaded into the instance of the <see cref="C1Bitmap"/> class
        /// with an image from the Direct2D bitmap loaded into the video memory.
        /// </summary>
        /// <param name="d2dBitmap">
        /// An image loaded into the video memory. It must be created with the <see cref="BitmapOptions.CpuRead"/> flag.
        /// </param>
        public void Import(Bitmap1 d2dBitmap)
        {
            DiscardImage();

            // Map works only on a bitmap created with CpuRead. Any other bitmap has to go through
            // the overload that copies through a DeviceContext.
            if (((int)d2dBitmap.GetOptions() & (int)BitmapOptions.CpuRead) == 0)
                throw new FormatException("For D2D.Bitmap1 without D2D.BitmapOptions.CpuRead flag use the Import method that accepts D2D.DeviceContext.");

            PixelFormat pixFormat = fromD2DPixelFormat(d2dBitmap.GetPixelFormat());
            if (pixFormat == PixelFormat.Unknown)
                throw new FormatException("Incompatible pixel format of the source D2D.Bitmap1.");

            var sizePix = d2dBitmap.GetPixelSize();

            var cpyBitm = _imagingFactory.CreateBitmap(
                sizePix.Width, sizePix.Height, 
                PixelFormatToGuid(pixFormat), 
                BitmapCreateCacheOption.CacheOnLoad);

            try
            {
                float dpiX, dpiY;
                d2dBitmap.GetDpi(out dpiX, out dpiY);
                cpyBitm.SetResolution(dpiX, dpiY);

                MappedRectangle mr;
                d2dBitmap.Map(MapOptions.Read, out mr);
                try
                {
                    using (var lockDstBitmap = cpyBitm.Lock(IntPtr.Zero, BitmapLockFlags.Write))
                    {
                        IntPtr pDst = lockDstBitmap.GetDataPointer();
                        int iDstStride = lockDstBitmap.GetStride();
                        // No rounding is needed here. The formats accepted by fromD2DPixelFormat
                        // are 8 or 32 bits per pixel, so a row is a whole number of bytes.
                        int iRowBytes = sizePix.Width * aiBitsPerPixel[(int)pixFormat] >> 3;

                        IntPtr pSrc = mr.Bits;
                        for (int i = 0; i < sizePix.Height; i++)
                        {
                            DXUtil.CopyMemory(pDst, pSrc, iRowBytes);
                            // Pitch is the mapped row step, which can be larger than the row size.
                            pSrc += mr.Pitch;
                            pDst += iDstStride;
                        }
                    }
                }
                finally
                {
                    // The source is unmapped even when the WIC lock or the copy throws.
                    d2dBitmap.Unmap();
                }
            }
            catch
            {
                cpyBitm.Dispose();
                throw;
            }
            _bitmap = cpyBitm;
            fillMetaBitmapInfo(cpyBitm);
        }

        /// <summary>
        /// Fills the image loaded into the instance of the <see cref="C1Bitmap"/> class
        /// with a fragment of an image from the Direct2D bitmap loaded into the video memory.
        /// </summary>
        /// <param name="d2dBitmap">
        /// An image loaded into the video memory.
        /// </param>
        /// <param name="context">
        /// The Direct2D device context that represents a Direct2D device and its render target.
        /// </param>
        /// <param name="srcRect">
        /// Rectangle of the source image (<see cref="C1.Util.DX.RectL"/> structure).
        /// </param>
        public void Import(Bitmap1 d2dBitmap, DeviceContext context, RectL srcRect)
        {
            DiscardImage();

            // After the discard, an empty rectangle leaves the instance without an image.
            if (!srcRect.HasSpace)
                return;

            var sizePix = d2dBitmap.GetPixelSize();      
            if (srcRect.Left < 0 || srcRect.Right > sizePix.Width ||
                srcRect.Top < 0 || srcRect.Bottom > sizePix.Height)
                throw new ArgumentException("Incorrect position of the source rectangle.", "srcRect");

            Direct2D.PixelFormat d2dPixFormat = d2dBitmap.GetPixelFormat();
            var pf = fromD2DPixelFormat(d2dPixFormat);
            if (pf == PixelFormat.Unknown)
                throw new FormatException("Incompatible pixel format of the source D2D.Bitmap1.");

            float dpiX, dpiY;
            d2dBitmap.GetDpi(out dpiX, out dpiY);
            // Direct2D requires a CpuRead bitmap to be created with CannotDraw as well. Such a
            // bitmap can receive a copy and be mapped even when the source cannot.
            var d2dProps = new BitmapProperties1(d2dPixFormat, dpiX, dpiY, BitmapOptions.CpuRead | BitmapOptions.CannotDraw);

            // A CPU-readable copy of the source fragment is mapped and copied into the WIC bitmap.
            Bitmap1 d2dBitmap1 = Bitmap1.Create(context, new Size2L(srcRect.Width, srcRect.Height), d2dProps);
            WIC.Bitmap cpyBitm = null;
            try
            {
                // The source fragment lands at 0,0 of the intermediate bitmap, which is the
                // fragment's size.
                d2dBitmap1.CopyFromBitmap(d2dBitmap, srcRect);

                cpyBitm = _imagingFactory.CreateBitmap(
                        srcRect.Width, srcRect.Height, 
                        PixelFormatToGuid(pf), 
                        BitmapCreateCacheOption.CacheOnLoad);
                try
                {
                    cpyBitm.SetResolution(dpiX, dpiY);

                    MappedRectangle mr;
                    d2dBitmap1.Map(MapOptions.Read, out mr);
                    try
                    {
                        using (var lockDstBitmap = cpyBitm.Lock(IntPtr.Zero, BitmapLockFlags.Write))
                        {
                            IntPtr pDst = lockDstBitmap.GetDataPointer();
                            int iDstStride = lockDstBitmap.GetStride();
                            int iRowBytes = srcRect.Width * aiBitsPerPixel[(int)pf] >> 3;

                            IntPtr pSrc = mr.Bits;
                            for (int i = 0; i < srcRect.Height; i++)
                            {
                                DXUtil.CopyMemory(pDst, pSrc, iRowBytes);
                                pSrc += mr.Pitch;
                                pDst += iDstStride;
                            }
                        }
                    }
                    finally
                    {
                        d2dBitmap1.Unmap();
                    }
                }
                catch
                {
                    // cpyBitm is disposed only on failure, because on success it becomes _bitmap.
                    // d2dBitmap1 is disposed on every path by the outer finally.
                    cpyBitm.Dispose();
                    throw;
                }
            }
            finally
            {
                // Disposing of 'Bitmap1 d2dBitmap1'
                d2dBitmap1.Dispose();
            }

            _bitmap = cpyBitm;
            fillMetaBitmapInfo(cpyBitm);
        }

        /// <summary>
        /// Fills the fragment of the image loaded into the instance of the <see cref="C1Bitmap"/> class
        /// with a fragment of an image from the Direct2D bitmap loaded into the video memory.
        /// </summary>
        /// <param name="d2dBitmap">
        /// An image loaded into the video memory.
        /// </param>
        /// <param name="context">
        /// The Direct2D device context that represents a Direct2D device and its render target.
        /// </param>
        /// <param name="srcRect">
        /// Rectangle of the source image (<see cref="C1.Util.DX.RectL"/> structure).
        /// </param>
        /// <param name="dstX">
        /// Horizontal position of the fragment of the destination bitmap 
        /// (the left boundary of the position of the fragment, fills <see cref="ImageRect.X">ImageRect.X</see>).
        /// </param>
        /// <param name="dstY">
        /// Vertical position of the fragment of the destination bitmap 
        /// (the top boundary of the position of the fragment, fills <see cref="ImageRect.Y">ImageRect.Y</see>).
        /// </param>
        public unsafe void ImportAsFragment(Bitmap1 d2dBitmap, DeviceContext context, RectL srcRect, int dstX, int dstY)
        {
            if (_bitmap == null)
                throw new Exception("Image was not loaded into C1Bitmap.");

            var imgRect = new ImageRect()
            {
                X = dstX,
                Y = dstY,
                Width = srcRect.Width,
                Height = srcRect.Height
            };
            if (!imgRect.HasSpace)
                return;

            var sizePix = d2dBitmap.GetPixelSize();
            
            if (srcRect.Left < 0 || srcRect.Right > sizePix.Width ||
                srcRect.Top < 0 || srcRect.Bottom > sizePix.Height)
                throw new ArgumentException("Incorrect position of the source rectangle.", "srcRect");

            if (imgRect.X < 0 || imgRect.Right > _iPixWidth)
                throw new ArgumentException("Incorrect position of the destination rectangle.", "dstX");
            if (imgRect.Y < 0 || imgRect.Bottom > _iPixHeight)
                throw new ArgumentException("Incorrect position of the destination rectangle.", "dstY");

            Direct2D.PixelFormat d2dPixFormat = d2dBitmap.GetPixelFormat();
            var pf = fromD2DPixelFormat(d2dPixFormat);
            // The source format must map exactly to this image's format. A non-premultiplied
            // B8G8R8A8 source maps to 32bppBGR.
            if (pf != _iPixFormat)
                throw new FormatException("Pixel format of the source D2D.Bitmap1 does not match the format of the target image.");

            float dpiX, dpiY;
            d2dBitmap.GetDpi(out dpiX, out dpiY);
            var d2dProps = new BitmapProperties1(d2dPixFormat, dpiX, dpiY, BitmapOptions.CpuRead | BitmapOptions.CannotDraw);

            // A CPU-readable copy of the source fragment is mapped and copied into the WIC bitmap.
            Bitmap1 d2dBitmap1 = Bitmap1.Create(context, new Size2L(imgRect.Width, imgRect.Height), d2dProps);
            try
            {
                d2dBitmap1.CopyFromBitmap(d2dBitmap, srcRect);
     
                MappedRectangle mr;
                d2dBitmap1.Map(MapOptions.Read, out mr);
                try
                {
                    // Only the destination rectangle is locked. The pixels outside it are not
                    // changed.
                    using (var lockDstBitmap = _bitmap.Lock(new IntPtr(&imgRect), BitmapLockFlags.Write))
                    {
                        IntPtr pDst = lockDstBitmap.GetDataPointer();
                        int iDstStride = lockDstBitmap.GetStride();
                        int iRowBytes = imgRect.Width * aiBitsPerPixel[(int)pf] >> 3;

                        IntPtr pSrc = mr.Bits;
                        for (int i = 0; i < imgRect.Height; i++)
                        {
                            DXUtil.CopyMemory(pDst, pSrc, iRowBytes);
                            pSrc += mr.Pitch;
                            pDst += iDstStride;
                        }
                    }
                }
                finally
                {
                    d2dBitmap1.Unmap();
                }
            }
            finally
            {
                // Disposing of 'Bitmap1 d2dBitmap1'
                d2dBitmap1.Dispose();
            }
        }

        /// <summary>
        /// Returns the <see cref="PixelFormat"/> member corresponding to a Direct2D pixel format; 
        /// otherwise, the value <see cref="PixelFormat.Unknown"/>.
        /// </summary>
        private static PixelFormat fromD2DPixelFormat(Direct2D.PixelFormat a_d2dPixFormat)
        {
            PixelFormat pf = PixelFormat.Unknown;
            switch (a_d2dPixFormat.Format)
            {
                case DXGI.Format.B8G8R8A8_UNorm:
                    // Every alpha mode other than Premultiplied, including Straight and Ignore,
                    // maps to a format without alpha.
                    if (a_d2dPixFormat.AlphaMode == AlphaMode.Premultiplied)
                        pf = PixelFormat.Format32bppPBGRA;
                    else
                        pf = PixelFormat.Format32bppBGR;
                    break;
                case DXGI.Format.R8G8B8A8_UNorm:
                    if (a_d2dPixFormat.AlphaMode == AlphaMode.Premultiplied)
                        pf = PixelFormat.Format32bppPRGBA;
                    else
                        pf = PixelFormat.Format32bppRGB;
                    break;
                case DXGI.Format.A8_UNorm:
                    pf = PixelFormat.Format8bppAlpha;
                    break;
                // Any DXGI format without a case leaves Unknown, which callers treat as
                // incompatible.
                case DXGI.Format.B8G8R8X8_UNorm:
                    pf = PixelFormat.Format32bppBGR;
                    break;
            }
            return pf;
        }

        #endregion

        #region Color Palette handling

        /// <summary>
        /// Creates a prefabricated <see cref="Palette"/> object with a configured palette in accordance with the specified type of the palette.
        /// </summary>
        /// <param name="paletteType">
        /// Predefined palette types.
        /// </param>
        /// <param name="addTransparentColor">
        /// Set to <c>true</c> to specify that the palette be configured to include an additional transparency color as color 0 in the palette; 
        /// otherwise, set to <c>false</c>.
        /// </param>
        public Palette CreatePredefinedPalette(PaletteType paletteType, bool addTransparentColor)
        {
            Palette pal = null;

            // A factory is all this needs, so it works without a loaded image.
            using (WIC.Palette palWIC = _imagingFactory.CreatePalette())
            {
                palWIC.Initialize(paletteType, (Bool)addTransparentColor);
                // The Palette copies the colors into its own list, so the native palette can be
                // disposed right away.
                pal = new Palette(palWIC);
            }
            return pal;
        }

        /// <summary>
        /// Creates a prefabricated <see cref="Palette"/> object with a configured palette using the current image loaded 
        /// into the <see cref="C1Bitmap"/> instance.
        /// </summary>
        /// <param name="colorCount">
        /// The desired number of colors in the palette.
        /// </param>
        /// <param name="addTransparentColor">
        /// Set to <c>true</c> to specify that the palette be configured to include an additional transparency color as color 0 in the palette; 
        /// otherwise, set to <c>false</c>.
        /// </param>
        public Palette CreatePaletteFromBitmap(int colorCount, bool addTransparentColor)
        {
            if (_bitmap == null)
                throw new Exception("Image was not loaded into C1Bitmap.");

            Palette pal = null;

            using (WIC.Palette palWIC = _imagingFactory.CreatePalette())
            {
                palWIC.Initialize(_bitmap, colorCount, (Bool)addTransparentColor);
                pal = new Palette(palWIC);
            }
            return pal;
        }

        /// <summary>
        /// Gets the color palette of the image loaded into the <see cref="C1Bitmap"/> instance, 
        /// or <c>null</c> if the palette cannot be copied.
        /// </summary>
        public Palette GetPalette()
        {
            if (_bitmap == null)
                throw new Exception("Image was not loaded into C1Bitmap.");
            Palette pal = null;

            using (WIC.Palette palWIC = _imagingFactory.CreatePalette())
            {
                // When CopyPalette returns false, the result is null.
                if (_bitmap.CopyPalette(palWIC, true))
                {
                    pal = new Palette(palWIC);
                }
            }
            return pal;
        }

        /// <summary>
        /// In this <see cref="C1Bitmap"/> instance, replaces the color palette of the current image with a new palette.
        /// </summary>
        /// <param name="palette">
        /// Palette that contains the replacement colors.
        /// </param>
        public void SetPalette(Palette palette)
        {
            if (_bitmap == null)
                throw new Exception("Image was not loaded into C1Bitmap.");
            using (WIC.Palette palWIC = _imagingFactory.CreatePalette())
            {
                // palette must not be null. Its contents replace the image's palette as a whole.
                palette.rotateTo(palWIC);
                _bitmap.SetPalette(palWIC);
            }
        }

        #endregion

        #region Support for the static API

        // WIC pixel format GUIDs indexed by the PixelFormat members.
        private static readonly Guid[] aguidPixelFormats;
        private static readonly Dictionary<Guid, PixelFormat> pixelFormatIndices;

        // Bits per pixel indexed by the PixelFormat members.
        private static readonly byte[] aiBitsPerPixel;

        static C1Bitmap()
        {
            // Both tables are indexed by the integer value of PixelFormat, which assumes the
            // members run from 0 to count - 1 without gaps. Index 0 is never assigned, so it keeps
            // a default GUID and 0 bits per pixel. A new member needs an entry in both tables and
            // in the reverse map below.
            int count = Enum.GetValues(typeof(PixelFormat)).Length;

            aguidPixelFormats = new Guid[count];
            aguidPixelFormats[(int)PixelFormat.FormatBlackWhite] = WIC.PixelFormat.FormatBlackWhite;
            aguidPixelFormats[(int)PixelFormat.Format1bppIndexed] = WIC.PixelFormat.Format1bppIndexed;
            aguidPixelFormats[(int)PixelFormat.Format2bppGray] = WIC.PixelFormat.Format2bppGray;
            aguidPixelFormats[(int)PixelFormat.Format2bppIndexed] = WIC.PixelFormat.Format2bppIndexed;
            aguidPixelFormats[(int)PixelFormat.Format4bppGray] = WIC.PixelFormat.Format4bppGray;
            aguidPixelFormats[(int)PixelFormat.Format4bppIndexed] = WIC.PixelFormat.Format4bppIndexed;
            aguidPixelFormats[(int)PixelFormat.Format8bppAlpha] = WIC.PixelFormat.Format8bppAlpha;
            aguidPixelFormats[(int)PixelFormat.Format8bppCb] = WIC.PixelFormat.Format8bppCb;
            aguidPixelFormats[(int)PixelFormat.Format8bppCr] = WIC.PixelFormat.Format8bppCr;
            aguidPixelFormats[(int)PixelFormat.Format8bppGray] = WIC.PixelFormat.Format8bppGray;
            aguidPixelFormats[(int)PixelFormat.Format8bppIndexed] = WIC.PixelFormat.Format8bppIndexed;
            aguidPixelFormats[(int)PixelFormat.Format8bppY] = WIC.PixelFormat.Format8bppY;
            aguidPixelFormats[(int)PixelFormat.Format16bppBGR555] = WIC.PixelFormat.Format16bppBGR555;
            aguidPixelFormats[(int)PixelFormat.Format16bppBGR565] = WIC.PixelFormat.Format16bppBGR565;
            aguidPixelFormats[(int)PixelFormat.Format16bppBGRA5551] = WIC.PixelFormat.Format16bppBGRA5551;
            aguidPixelFormats[(int)PixelFormat.Format16bppCbCr] = WIC.PixelFormat.Format16bppCbCr;
            aguidPixelFormats[(int)PixelFormat.Format16bppGray] = WIC.PixelFormat.Format16bppGray;
            aguidPixelFormats[(int)PixelFormat.Format16bppGrayFixedPoint] = WIC.PixelFormat.Format16bppGrayFixedPoint;
            aguidPixelFormats[(int)PixelFormat.Format16bppGrayHalf] = WIC.PixelFormat.Format16bppGrayHalf;
            aguidPixelFormats[(int)PixelFormat.Format24bpp3Channels] = WIC.PixelFormat.Format24bpp3Channels;
            aguidPixelFormats[(int)PixelFormat.Format24bppBGR] = WIC.PixelFormat.Format24bppBGR;
            aguidPixelFormats[(int)PixelFormat.Format24bppRGB] = WIC.PixelFormat.Format24bppRGB;
            aguidPixelFormats[(int)PixelFormat.Format32bpp3ChannelsAlpha] = WIC.PixelFormat.Format32bpp3ChannelsAlpha;
            aguidPixelFormats[(int)PixelFormat.Format32bpp4Channels] = WIC.PixelFormat.Format32bpp4Channels;
            aguidPixelFormats[(int)PixelFormat.Format32bppBGR] = WIC.PixelFormat.Format32bppBGR;
            aguidPixelFormats[(int)PixelFormat.Format32bppBGR101010] = WIC.PixelFormat.Format32bppBGR101010;
            aguidPixelFormats[(int)PixelFormat.Format32bppBGRA] = WIC.PixelFormat.Format32bppBGRA;
            aguidPixelFormats[(int)PixelFormat.Format32bppCMYK] = WIC.PixelFormat.Format32bppCMYK;
            aguidPixelFormats[(int)PixelFormat.Format32bppGrayFixedPoint] = WIC.PixelFormat.Format32bppGrayFixedPoint;
            aguidPixelFormats[(int)PixelFormat.Format32bppGrayFloat] = WIC.PixelFormat.Format32bppGrayFloat;
            aguidPixelFormats[(int)PixelFormat.Format32bppPBGRA] = WIC.PixelFormat.Format32bppPBGRA;
            aguidPixelFormats[(int)PixelFormat.Format32bppPRGBA] = WIC.PixelFormat.Format32bppPRGBA;
            aguidPixelFormats[(int)PixelFormat.Format32bppRGB] = WIC.PixelFormat.Format32bppRGB;
            aguidPixelFormats[(int)PixelFormat.Format32bppRGBA] = WIC.PixelFormat.Format32bppRGBA;
            aguidPixelFormats[(int)PixelFormat.Format32bppRGBA1010102] = WIC.PixelFormat.Format32bppRGBA1010102;
            aguidPixelFormats[(int)PixelFormat.Format32bppRGBA1010102XR] = WIC.PixelFormat.Format32bppRGBA1010102XR;
            aguidPixelFormats[(int)PixelFormat.Format32bppRGBE] = WIC.PixelFormat.Format32bppRGBE;
            aguidPixelFormats[(int)PixelFormat.Format40bpp4ChannelsAlpha] = WIC.PixelFormat.Format40bpp4ChannelsAlpha;
            aguidPixelFormats[(int)PixelFormat.Format40bpp5Channels] = WIC.PixelFormat.Format40bpp5Channels;
            aguidPixelFormats[(int)PixelFormat.Format40bppCMYKAlpha] = WIC.PixelFormat.Format40bppCMYKAlpha;
            aguidPixelFormats[(int)PixelFormat.Format48bpp3Channels] = WIC.PixelFormat.Format48bpp3Channels;
            aguidPixelFormats[(int)PixelFormat.Format48bpp5ChannelsAlpha] = WIC.PixelFormat.Format48bpp5ChannelsAlpha;
            aguidPixelFormats[(int)PixelFormat.Format48bpp6Channels] = WIC.PixelFormat.Format48bpp6Channels;
            aguidPixelFormats[(int)PixelFormat.Format48bppBGR] = WIC.PixelFormat.Format48bppBGR;
            aguidPixelFormats[(int)PixelFormat.Format48bppBGRFixedPoint] = WIC.PixelFormat.Format48bppBGRFixedPoint;
            aguidPixelFormats[(int)PixelFormat.Format48bppRGB] = WIC.PixelFormat.Format48bppRGB;
            aguidPixelFormats[(int)PixelFormat.Format48bppRGBFixedPoint] = WIC.PixelFormat.Format48bppRGBFixedPoint;
            aguidPixelFormats[(int)PixelFormat.Format48bppRGBHalf] = WIC.PixelFormat.Format48bppRGBHalf;
            aguidPixelFormats[(int)PixelFormat.Format56bpp6ChannelsAlpha] = WIC.PixelFormat.Format56bpp6ChannelsAlpha;
            aguidPixelFormats[(int)PixelFormat.Format56bpp7Channels] = WIC.PixelFormat.Format56bpp7Channels;
            aguidPixelFormats[(int)PixelFormat.Format64bpp3ChannelsAlpha] = WIC.PixelFormat.Format64bpp3ChannelsAlpha;
            aguidPixelFormats[(int)PixelFormat.Format64bpp4Channels] = WIC.PixelFormat.Format64bpp4Channels;
            aguidPixelFormats[(int)PixelFormat.Format64bpp7ChannelsAlpha] = WIC.PixelFormat.Format64bpp7ChannelsAlpha;
            aguidPixelFormats[(int)PixelFormat.Format64bpp8Channels] = WIC.PixelFormat.Format64bpp8Channels;
            aguidPixelFormats[(int)PixelFormat.Format64bppBGRA] = WIC.PixelFormat.Format64bppBGRA;
            aguidPixelFormats[(int)PixelFormat.Format64bppBGRAFixedPoint] = WIC.PixelFormat.Format64bppBGRAFixedPoint;
            aguidPixelFormats[(int)PixelFormat.Format64bppCMYK] = WIC.PixelFormat.Format64bppCMYK;
            aguidPixelFormats[(int)PixelFormat.Format64bppPBGRA] = WIC.PixelFormat.Format64bppPBGRA;
            aguidPixelFormats[(int)PixelFormat.Format64bppPRGBA] = WIC.PixelFormat.Format64bppPRGBA;
            aguidPixelFormats[(int)PixelFormat.Format64bppPRGBAHalf] = WIC.PixelFormat.Format64bppPRGBAHalf;
            aguidPixelFormats[(int)PixelFormat.Format64bppRGB] = WIC.PixelFormat.Format64bppRGB;
            aguidPixelFormats[(int)PixelFormat.Format64bppRGBA] = WIC.PixelFormat.Format64bppRGBA;
            aguidPixelFormats[(int)PixelFormat.Format64bppRGBAFixedPoint] = WIC.PixelFormat.Format64bppRGBAFixedPoint;
            aguidPixelFormats[(int)PixelFormat.Format64bppRGBAHalf] = WIC.PixelFormat.Format64bppRGBAHalf;
            aguidPixelFormats[(int)PixelFormat.Format64bppRGBFixedPoint] = WIC.PixelFormat.Format64bppRGBFixedPoint;
            aguidPixelFormats[(int)PixelFormat.Format64bppRGBHalf] = WIC.PixelFormat.Format64bppRGBHalf;
            aguidPixelFormats[(int)PixelFormat.Format72bpp8ChannelsAlpha] = WIC.PixelFormat.Format72bpp8ChannelsAlpha;
            aguidPixelFormats[(int)PixelFormat.Format80bpp4ChannelsAlpha] = WIC.PixelFormat.Format80bpp4ChannelsAlpha;
            aguidPixelFormats[(int)PixelFormat.Format80bpp5Channels] = WIC.PixelFormat.Format80bpp5Channels;
            aguidPixelFormats[(int)PixelFormat.Format80bppCMYKAlpha] = WIC.PixelFormat.Format80bppCMYKAlpha;
            aguidPixelFormats[(int)PixelFormat.Format96bpp5ChannelsAlpha] = WIC.PixelFormat.Format96bpp5ChannelsAlpha;
            aguidPixelFormats[(int)PixelFormat.Format96bpp6Channels] = WIC.PixelFormat.Format96bpp6Channels;
            aguidPixelFormats[(int)PixelFormat.Format96bppRGBFixedPoint] = WIC.PixelFormat.Format96bppRGBFixedPoint;
            aguidPixelFormats[(int)PixelFormat.Format96bppRGBFloat] = WIC.PixelFormat.Format96bppRGBFloat;
            aguidPixelFormats[(int)PixelFormat.Format112bpp6ChannelsAlpha] = WIC.PixelFormat.Format112bpp6ChannelsAlpha;
            aguidPixelFormats[(int)PixelFormat.Format112bpp7Channels] = WIC.PixelFormat.Format112bpp7Channels;
            aguidPixelFormats[(int)PixelFormat.Format128bpp7ChannelsAlpha] = WIC.PixelFormat.Format128bpp7ChannelsAlpha;
            aguidPixelFormats[(int)PixelFormat.Format128bpp8Channels] = WIC.PixelFormat.Format128bpp8Channels;
            aguidPixelFormats[(int)PixelFormat.Format128bppPRGBAFloat] = WIC.PixelFormat.Format128bppPRGBAFloat;
            aguidPixelFormats[(int)PixelFormat.Format128bppRGBAFixedPoint] = WIC.PixelFormat.Format128bppRGBAFixedPoint;
            aguidPixelFormats[(int)PixelFormat.Format128bppRGBAFloat] = WIC.PixelFormat.Format128bppRGBAFloat;
            aguidPixelFormats[(int)PixelFormat.Format128bppRGBFixedPoint] = WIC.PixelFormat.Format128bppRGBFixedPoint;
            aguidPixelFormats[(int)PixelFormat.Format128bppRGBFloat] = WIC.PixelFormat.Format128bppRGBFloat;
            aguidPixelFormats[(int)PixelFormat.Format144bpp8ChannelsAlpha] = WIC.PixelFormat.Format144bpp8ChannelsAlpha;

            aiBitsPerPixel = new byte[count];
            aiBitsPerPixel[(int)PixelFormat.FormatBlackWhite] = 1;
            aiBitsPerPixel[(int)PixelFormat.Format1bppIndexed] = 1;
            aiBitsPerPixel[(int)PixelFormat.Format2bppGray] = 2;
            aiBitsPerPixel[(int)PixelFormat.Format2bppIndexed] = 2;
            aiBitsPerPixel[(int)PixelFormat.Format4bppGray] = 4;
            aiBitsPerPixel[(int)PixelFormat.Format4bppIndexed] = 4;
            aiBitsPerPixel[(int)PixelFormat.Format8bppAlpha] = 8;
            aiBitsPerPixel[(int)PixelFormat.Format8bppCb] = 8;
            aiBitsPerPixel[(int)PixelFormat.Format8bppCr] = 8;
            aiBitsPerPixel[(int)PixelFormat.Format8bppGray] = 8;
            aiBitsPerPixel[(int)PixelFormat.Format8bppIndexed] = 8;
            aiBitsPerPixel[(int)PixelFormat.Format8bppY] = 8;
            aiBitsPerPixel[(int)PixelFormat.Format16bppBGR555] = 16;
            aiBitsPerPixel[(int)PixelFormat.Format16bppBGR565] = 16;
            aiBitsPerPixel[(int)PixelFormat.Format16bppBGRA5551] = 16;
            aiBitsPerPixel[(int)PixelFormat.Format16bppCbCr] = 16;
            aiBitsPerPixel[(int)PixelFormat.Format16bppGray] = 16;
            aiBitsPerPixel[(int)PixelFormat.Format16bppGrayFixedPoint] = 16;
            aiBitsPerPixel[(int)PixelFormat.Format16bppGrayHalf] = 16;
            aiBitsPerPixel[(int)PixelFormat.Format24bpp3Channels] = 24;
            aiBitsPerPixel[(int)PixelFormat.Format24bppBGR] = 24;
            aiBitsPerPixel[(int)PixelFormat.Format24bppRGB] = 24;
            aiBitsPerPixel[(int)PixelFormat.Format32bpp3ChannelsAlpha] = 32;
            aiBitsPerPixel[(int)PixelFormat.Format32bpp4Channels] = 32;
            aiBitsPerPixel[(int)PixelFormat.Format32bppBGR] = 32;
            aiBitsPerPixel[(int)PixelFormat.Format32bppBGR101010] = 32;
            aiBitsPerPixel[(int)PixelFormat.Format32bppBGRA] = 32;
            aiBitsPerPixel[(int)PixelFormat.Format32bppCMYK] = 32;
            aiBitsPerPixel[(int)PixelFormat.Format32bppGrayFixedPoint] = 32;
            aiBitsPerPixel[(int)PixelFormat.Format32bppGrayFloat] = 32;
            aiBitsPerPixel[(int)PixelFormat.Format32bppPBGRA] = 32;
            aiBitsPerPixel[(int)PixelFormat.Format32bppPRGBA] = 32;
            aiBitsPerPixel[(int)PixelFormat.Format32bppRGB] = 32;
            aiBitsPerPixel[(int)PixelFormat.Format32bppRGBA] = 32;
            aiBitsPerPixel[(int)PixelFormat.Format32bppRGBA1010102] = 32;
            aiBitsPerPixel[(int)PixelFormat.Format32bppRGBA1010102XR] = 32;  
            aiBitsPerPixel[(int)PixelFormat.Format32bppRGBE] = 32;
            aiBitsPerPixel[(int)PixelFormat.Format40bpp4ChannelsAlpha] = 40;
            aiBitsPerPixel[(int)PixelFormat.Format40bpp5Channels] = 40;
            aiBitsPerPixel[(int)PixelFormat.Format40bppCMYKAlpha] = 40;
            aiBitsPerPixel[(int)PixelFormat.Format48bpp3Channels] = 48;
            aiBitsPerPixel[(int)PixelFormat.Format48bpp5ChannelsAlpha] = 48;
            aiBitsPerPixel[(int)PixelFormat.Format48bpp6Channels] = 48;
            aiBitsPerPixel[(int)PixelFormat.Format48bppBGR] = 48;
            aiBitsPerPixel[(int)PixelFormat.Format48bppBGRFixedPoint] = 48;
            aiBitsPerPixel[(int)PixelFormat.Format48bppRGB] = 48;
            aiBitsPerPixel[(int)PixelFormat.Format48bppRGBFixedPoint] = 48;
            aiBitsPerPixel[(int)PixelFormat.Format48bppRGBHalf] = 48;
            aiBitsPerPixel[(int)PixelFormat.Format56bpp6ChannelsAlpha] = 56;
            aiBitsPerPixel[(int)PixelFormat.Format56bpp7Channels] = 56;
            aiBitsPerPixel[(int)PixelFormat.Format64bpp3ChannelsAlpha] = 64;
            aiBitsPerPixel[(int)PixelFormat.Format64bpp4Channels] = 64;
            aiBitsPerPixel[(int)PixelFormat.Format64bpp7ChannelsAlpha] = 64;
            aiBitsPerPixel[(int)PixelFormat.Format64bpp8Channels] = 64;
            aiBitsPerPixel[(int)PixelFormat.Format64bppBGRA] = 64;
            aiBitsPerPixel[(int)PixelFormat.Format64bppBGRAFixedPoint] = 64;
            aiBitsPerPixel[(int)PixelFormat.Format64bppCMYK] = 64;
            aiBitsPerPixel[(int)PixelFormat.Format64bppPBGRA] = 64;
            aiBitsPerPixel[(int)PixelFormat.Format64bppPRGBA] = 64;
            aiBitsPerPixel[(int)PixelFormat.Format64bppPRGBAHalf] = 64;
            aiBitsPerPixel[(int)PixelFormat.Format64bppRGB] = 64;
            aiBitsPerPixel[(int)PixelFormat.Format64bppRGBA] = 64;
            aiBitsPerPixel[(int)PixelFormat.Format64bppRGBAFixedPoint] = 64;
            aiBitsPerPixel[(int)PixelFormat.Format64bppRGBAHalf] = 64;
            aiBitsPerPixel[(int)PixelFormat.Format64bppRGBFixedPoint] = 64;
            aiBitsPerPixel[(int)PixelFormat.Format64bppRGBHalf] = 64;
            aiBitsPerPixel[(int)PixelFormat.Format72bpp8ChannelsAlpha] = 72;
            aiBitsPerPixel[(int)PixelFormat.Format80bpp4ChannelsAlpha] = 80;
            aiBitsPerPixel[(int)PixelFormat.Format80bpp5Channels] = 80;
            aiBitsPerPixel[(int)PixelFormat.Format80bppCMYKAlpha] = 80;
            aiBitsPerPixel[(int)PixelFormat.Format96bpp5ChannelsAlpha] = 96;
            aiBitsPerPixel[(int)PixelFormat.Format96bpp6Channels] = 96;
            aiBitsPerPixel[(int)PixelFormat.Format96bppRGBFixedPoint] = 96;
            aiBitsPerPixel[(int)PixelFormat.Format96bppRGBFloat] = 96;
            aiBitsPerPixel[(int)PixelFormat.Format112bpp6ChannelsAlpha] = 112;
            aiBitsPerPixel[(int)PixelFormat.Format112bpp7Channels] = 112;
            aiBitsPerPixel[(int)PixelFormat.Format128bpp7ChannelsAlpha] = 128;
            aiBitsPerPixel[(int)PixelFormat.Format128bpp8Channels] = 128;
            aiBitsPerPixel[(int)PixelFormat.Format128bppPRGBAFloat] = 128;
            aiBitsPerPixel[(int)PixelFormat.Format128bppRGBAFixedPoint] = 128;
            aiBitsPerPixel[(int)PixelFormat.Format128bppRGBAFloat] = 128;
            aiBitsPerPixel[(int)PixelFormat.Format128bppRGBFixedPoint] = 128;
            aiBitsPerPixel[(int)PixelFormat.Format128bppRGBFloat] = 128;
            aiBitsPerPixel[(int)PixelFormat.Format144bpp8ChannelsAlpha] = 144;

            // The reverse map skips index 0 and adds every other member. So each member except the
            // one at 0 needs its own distinct GUID in the table above. A missing or repeated entry
            // makes Add throw, the type initializer fails, and no member of C1Bitmap can be used.
            pixelFormatIndices = new Dictionary<Guid, PixelFormat>(count - 1);
            for (int i = 1; i < count; i++)
            {
                pixelFormatIndices.Add(aguidPixelFormats[i], (PixelFormat)i);
            }
        }

        /// <summary>
        /// Returns the number of bits per pixel for the specified pixel format.
        /// </summary>
        public static int BitsPerPixel(PixelFormat pixelFormat)
        {
            // Unknown gives 0.
            return aiBitsPerPixel[(int)pixelFormat];
        }

        /// <summary>
        /// Returns a GUID corresponding to a pixel format.
        /// </summary>
        public static Guid PixelFormatToGuid(PixelFormat pixelFormat)
        {
            int v = (int)pixelFormat;
            // Unknown is rejected here. A value outside the enum range throws
            // IndexOutOfRangeException from the array.
            if (v == 0)
                throw new ArgumentException("No GUID for Unknown pixel format.");
            return aguidPixelFormats[v];
        }

        /// <summary>
        /// Returns a <see cref="PixelFormat"/> member corresponding to a non-null GUID of a pixel format; otherwise, the value <see cref="PixelFormat.Unknown"/>.
        /// </summary>
        public static PixelFormat PixelFormatFromGuid(Guid pfGuid)
        {
            PixelFormat pixelFormat;
            // A GUID with no member returns Unknown instead of throwing, and callers branch on
            // that.
            if (pixelFormatIndices.TryGetValue(pfGuid, out pixelFormat))
                return pixelFormat;
            return PixelFormat.Unknown;
        }

        /// <summary>
        /// Retrieves the corresponding GDI+ pixel format, that is the datatype <see cref="System.Drawing.Imaging.PixelFormat"/>, 
        /// associated with the specified <see cref="PixelFormat"/> member, or <c>0</c> if there is none.
        /// </summary>
        public static System.Drawing.Imaging.PixelFormat ToGdiPixelFormat(PixelFormat pixelFormat)
        {
            // Returns 0 when there is no counterpart, and callers test for 0. The WIC BGR names
            // pair with the GDI+ Rgb names because both describe the same byte order in memory:
            // GDI+ Format24bppRgb stores blue first, like 24bppBGR. This pairing is what allows
            // rows to be copied raw in both directions.
            switch (pixelFormat)
            {
                case PixelFormat.Format1bppIndexed:
                    return System.Drawing.Imaging.PixelFormat.Format1bppIndexed;
                case PixelFormat.Format4bppIndexed:
                    return System.Drawing.Imaging.PixelFormat.Format4bppIndexed;
                case PixelFormat.Format8bppIndexed:
                    return System.Drawing.Imaging.PixelFormat.Format8bppIndexed;
                case PixelFormat.Format16bppGray:
                    return System.Drawing.Imaging.PixelFormat.Format16bppGrayScale;
                case PixelFormat.Format16bppBGR555:
                    return System.Drawing.Imaging.PixelFormat.Format16bppRgb555;
                case PixelFormat.Format16bppBGR565:
                    return System.Drawing.Imaging.PixelFormat.Format16bppRgb565;
                case PixelFormat.Format16bppBGRA5551:
                    return System.Drawing.Imaging.PixelFormat.Format16bppArgb1555;
                case PixelFormat.Format24bppBGR:
                    return System.Drawing.Imaging.PixelFormat.Format24bppRgb;
                case PixelFormat.Format32bppBGR:
                    return System.Drawing.Imaging.PixelFormat.Format32bppRgb;
                case PixelFormat.Format32bppBGRA:
                    return System.Drawing.Imaging.PixelFormat.Format32bppArgb;
                case PixelFormat.Format32bppPBGRA:
                    return System.Drawing.Imaging.PixelFormat.Format32bppPArgb;
                case PixelFormat.Format48bppBGR:
                    return System.Drawing.Imaging.PixelFormat.Format48bppRgb;
                case PixelFormat.Format64bppBGRA:
                    return System.Drawing.Imaging.PixelFormat.Format64bppArgb;
                case PixelFormat.Format64bppPBGRA:
                    return System.Drawing.Imaging.PixelFormat.Format64bppPArgb;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Retrieves the corresponding <see cref="PixelFormat"/> member 
        /// associated with the specified GDI+ pixel format <see cref="System.Drawing.Imaging.PixelFormat"/>.
        /// </summary>
        public static PixelFormat FromGdiPixelFormat(System.Drawing.Imaging.PixelFormat pixelFormat)
        {
            // This is the inverse of ToGdiPixelFormat for the same fourteen pairs. Any other GDI+
            // format gives Unknown.
            switch (pixelFormat)
            {
                case System.Drawing.Imaging.PixelFormat.Format1bppIndexed:
                    return PixelFormat.Format1bppIndexed;
                case System.Drawing.Imaging.PixelFormat.Format4bppIndexed:
                    return PixelFormat.Format4bppIndexed;
                case System.Drawing.Imaging.PixelFormat.Format8bppIndexed:
                    return PixelFormat.Format8bppIndexed;
                case System.Drawing.Imaging.PixelFormat.Format16bppGrayScale:
                    return PixelFormat.Format16bppGray;
                case System.Drawing.Imaging.PixelFormat.Format16bppRgb555:
                    return PixelFormat.Format16bppBGR555;
                case System.Drawing.Imaging.PixelFormat.Format16bppRgb565:
                    return PixelFormat.Format16bppBGR565;
                case System.Drawing.Imaging.PixelFormat.Format16bppArgb1555:
                    return PixelFormat.Format16bppBGRA5551;
                case System.Drawing.Imaging.PixelFormat.Format24bppRgb:
                    return PixelFormat.Format24bppBGR;
                case System.Drawing.Imaging.PixelFormat.Format32bppRgb:
                    return PixelFormat.Format32bppBGR;
                case System.Drawing.Imaging.PixelFormat.Format32bppArgb:
                    return PixelFormat.Format32bppBGRA;
                case System.Drawing.Imaging.PixelFormat.Format32bppPArgb:
                    return PixelFormat.Format32bppPBGRA;
                case System.Drawing.Imaging.PixelFormat.Format48bppRgb:
                    return PixelFormat.Format48bppBGR;
                case System.Drawing.Imaging.PixelFormat.Format64bppArgb:
                    return PixelFormat.Format64bppBGRA;
                case System.Drawing.Imaging.PixelFormat.Format64bppPArgb:
                    return PixelFormat.Format64bppPBGRA;
                default:
                    return PixelFormat.Unknown;
            }
        }

        /// <summary>
        /// Determines whether this <see cref="C1Bitmap"/> instance can be converted to a specified type of pixel format.
        /// </summary>
        /// <remarks>
        /// This method gets the source and destination pixel formats and sees if it can convert the format of the 
        /// loaded image in the <see cref="C1Bitmap"/> instance to the desired pixel format of the target image.
        /// </remarks>
        /// <param name="pixelFormat">
        /// The desired pixel format of the target image.
        /// </param>
        public bool CanConvertTo(PixelFormat pixelFormat)
        {
            // Only the cached format is needed, so this also works after LoadMetadata, when there
            // are no pixels.
            if (!_bHasMetadata || pixelFormat == PixelFormat.Unknown)
                return false;
            using (FormatConverter conv = _imagingFactory.CreateFormatConverter())
            {
                return conv.CanConvert(aguidPixelFormats[(int)_iPixFormat], aguidPixelFormats[(int)pixelFormat]);
            }
        }

        /// <summary>
        /// Takes in a series of transformations and returns a new <see cref="C1Bitmap"/> instance that has them injected into the base image chain.
        /// </summary>
        /// <param name="transforms">
        /// Image transformations.
        /// </param>
        public C1Bitmap Transform(params BaseTransform[] transforms)
        {
            if (_bitmap == null)
                throw new Exception("Image was not loaded into C1Bitmap.");

            // The result shares this instance's factory and adds one to its counter, so either
            // instance can be disposed first and the factory goes with the last one. When this
            // instance uses a caller's factory, no counter is shared and the factory is never
            // disposed.
            var c1Bitm = new C1Bitmap(this);
            try
            {
                // The result takes size, format and DPI from the transformed bitmap. It gets no
                // metadata dictionaries or container format, and its ExtendedMetadata is false.
                c1Bitm.build(_bitmap, null, transforms);
            }
            catch
            {
                // Disposing the result releases its share of the factory and any bitmap already
                // built.
                c1Bitm.Dispose();
                throw;
            }
            return c1Bitm;
        }

        #endregion

        #region Nested types

        /// <summary>
        /// Counts the instances that share one imaging factory.
        /// </summary>
        private class CounterForSharedUse
        {
            /// <summary>
            /// The count starts at 1 for the instance that created the factory.
            /// </summary>
            private long _count = 1L;

            internal void AddRef()
            {
                _count++;
            }

            /// <summary>
            /// Decrements the counter and returns <c>true</c> when no instance uses the factory any more.
            /// </summary>
            internal bool Release()
            {
                return --_count == 0L;
            }
        }

        /// <summary>
        /// Represents a color palette of an indexed image.
        /// </summary>
        public class Palette
        {
            private PaletteType _type;
            private List<PaletteColor> _colors;
            private bool _hasAlpha;

            /// <summary>
            /// Creates an empty custom palette.
            /// </summary>
            public Palette()
            {
                _colors = new List<PaletteColor>();
            }

            internal unsafe Palette(WIC.Palette palWIC)
            {
                _type = palWIC.GetTypeInfo();
                _hasAlpha = palWIC.HasAlpha();
                int count = palWIC.GetColorCount();
                // An empty native palette gives an empty color list instead of a zero-length read.
                if (count == 0)
                {
                    _colors = new List<PaletteColor>();
                    return;
                }
                uint[] colors = new uint[count];
                fixed (void* p = colors)
                {
                    // GetColors returns how many colors it actually wrote. The list is sized to
                    // that number, which can be smaller than requested.
                    count = palWIC.GetColors(count, new IntPtr(p));
                }
                _colors = new List<PaletteColor>(count);
                for (int i = 0; i < count; i++)
                {
                    _colors.Add(new PaletteColor(colors[i]));
                }
            }

            /// <summary>
            /// Gets or sets the type of the palette.
            /// </summary>
            public PaletteType PaletteType
            {
                get { return _type; }
                set { _type = value; }
            }

            /// <summary>
            /// Gets or sets a value indicating whether the palette contains an entry that is not fully opaque.
            /// </summary>
            public bool HasAlpha
            {
                get { return _hasAlpha; }
                set { _hasAlpha = value; }
            }

            /// <summary>
            /// Gets the colors of the palette.
            /// </summary>
            public List<PaletteColor> Colors
            {
                get { return _colors; }
            }

            /// <summary>
            /// Initializes the native WIC palette with the contents of this palette.
            /// </summary>
            internal unsafe void rotateTo(WIC.Palette palWIC)
            {
                // A predefined type rebuilds the native palette from the type and HasAlpha and
                // ignores Colors. Only Custom copies the listed colors.
                if (_type != PaletteType.Custom)
                {
                    palWIC.Initialize(_type, (Bool)_hasAlpha);
                    return;
                }
                PaletteColor[] colors = _colors.ToArray();
                // The PaletteColor array is pinned and passed as native color entries, so
                // PaletteColor must have the layout the native palette expects.
                fixed (void* p = colors)
                {
                    palWIC.Initialize(new IntPtr(p), colors.Length);
                }
            }
        }

        #endregion
    }
}
