// Stand-in for the GrapeCity Documents picture types that 004's workbook keeps in cells, shapes and
// sheet backgrounds (not served): an encoded picture (Image) and a pixel bitmap (GcBitmap), with the
// members 004 calls. Decoding, pixels and encoding are handed on to System.Drawing.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using SD = System.Drawing;

namespace GrapeCity.Documents.Drawing
{
    /// <summary>The encodings a picture is stored in.</summary>
    public enum ImageEncoding
    {
        Unknown,
        Png,
        Jpeg,
        Bmp,
        Gif,
        Tiff,
        Ico,
        Svg,
    }

    /// <summary>An encoded picture: its bytes as read, their encoding and its size.</summary>
    public class Image
    {
        readonly byte[] _data;
        readonly int _width, _height;
        readonly float _dpiX, _dpiY;

        Image(byte[] data)
        {
            _data = data;
            Encoding = Sniff(data);
            if (Encoding == ImageEncoding.Svg || Encoding == ImageEncoding.Unknown)
                return;
            using (var ms = new MemoryStream(data, false))
            using (var img = SD.Image.FromStream(ms, false, false))
            {
                _width = img.Width;
                _height = img.Height;
                _dpiX = img.HorizontalResolution;
                _dpiY = img.VerticalResolution;
            }
        }

        /// <summary>A picture of the bytes from <paramref name="offset"/> on.</summary>
        public static Image FromBytes(byte[] data, int offset)
        {
            if (data == null)
                throw new ArgumentNullException(nameof(data));
            var copy = new byte[data.Length - offset];
            Buffer.BlockCopy(data, offset, copy, 0, copy.Length);
            return new Image(copy);
        }

        /// <summary>A picture of the rest of the stream (or of <paramref name="length"/> bytes when it is above 0).</summary>
        public static Image FromStream(Stream stream, bool leaveOpen, int length)
        {
            var ms = new MemoryStream();
            if (length > 0)
            {
                var buffer = new byte[length];
                int read = 0, n;
                while (read < length && (n = stream.Read(buffer, read, length - read)) > 0)
                    read += n;
                ms.Write(buffer, 0, read);
            }
            else
            {
                stream.CopyTo(ms);
            }
            if (!leaveOpen)
                stream.Dispose();
            return new Image(ms.ToArray());
        }

        public ImageEncoding Encoding { get; }

        /// <summary>The picture's own bytes (not a copy).</summary>
        public byte[] InMemoryData => _data;

        public int Width => _width;
        public int Height => _height;
        public float HorizontalResolution => _dpiX;
        public float VerticalResolution => _dpiY;

        public MemoryStream ToStream()
        {
            return new MemoryStream(_data, false);
        }

        static ImageEncoding Sniff(byte[] d)
        {
            if (d.Length >= 8 && d[0] == 0x89 && d[1] == (byte)'P' && d[2] == (byte)'N' && d[3] == (byte)'G')
                return ImageEncoding.Png;
            if (d.Length >= 3 && d[0] == 0xFF && d[1] == 0xD8 && d[2] == 0xFF)
                return ImageEncoding.Jpeg;
            if (d.Length >= 2 && d[0] == (byte)'B' && d[1] == (byte)'M')
                return ImageEncoding.Bmp;
            if (d.Length >= 3 && d[0] == (byte)'G' && d[1] == (byte)'I' && d[2] == (byte)'F')
                return ImageEncoding.Gif;
            if (d.Length >= 4 && ((d[0] == (byte)'I' && d[1] == (byte)'I' && d[2] == 42 && d[3] == 0) || (d[0] == (byte)'M' && d[1] == (byte)'M' && d[2] == 0 && d[3] == 42)))
                return ImageEncoding.Tiff;
            if (d.Length >= 4 && d[0] == 0 && d[1] == 0 && d[2] == 1 && d[3] == 0)
                return ImageEncoding.Ico;
            string head = System.Text.Encoding.ASCII.GetString(d, 0, Math.Min(d.Length, 256));
            if (head.Contains("<svg") || head.Contains("<?xml"))
                return ImageEncoding.Svg;
            return ImageEncoding.Unknown;
        }
    }
}

namespace GrapeCity.Documents.Imaging
{
    /// <summary>A 32-bit pixel bitmap (ARGB values, addressed as [x, y]).</summary>
    public class GcBitmap : IDisposable
    {
        Bitmap _bitmap;

        public GcBitmap()
        {
        }

        public GcBitmap(int pixelWidth, int pixelHeight, bool opaque, float dpiX, float dpiY, bool premultiplied)
        {
            _bitmap = new Bitmap(pixelWidth, pixelHeight, opaque ? PixelFormat.Format32bppRgb : PixelFormat.Format32bppArgb);
            _bitmap.SetResolution(dpiX, dpiY);
        }

        /// <summary>Reads the picture of <paramref name="length"/> bytes (the rest of the stream when 0) into the bitmap; a rectangle crops it.</summary>
        public void Load(Stream stream, int length, Rectangle? rect)
        {
            var img = Drawing.Image.FromStream(stream, true, length);
            Bitmap loaded;
            using (var ms = img.ToStream())
            using (var src = SD.Image.FromStream(ms))
                loaded = new Bitmap(src);
            if (rect.HasValue)
            {
                var cropped = loaded.Clone(rect.Value, PixelFormat.Format32bppArgb);
                loaded.Dispose();
                loaded = cropped;
            }
            _bitmap?.Dispose();
            _bitmap = loaded;
        }

        Bitmap Bits => _bitmap ?? throw new InvalidOperationException("Die Bitmap ist leer.");

        public int PixelWidth => Bits.Width;
        public int PixelHeight => Bits.Height;
        public float DpiX => Bits.HorizontalResolution;
        public float DpiY => Bits.VerticalResolution;

        public uint this[int x, int y]
        {
            get { return (uint)Bits.GetPixel(x, y).ToArgb(); }
            set { Bits.SetPixel(x, y, Color.FromArgb(unchecked((int)value))); }
        }

        public void SaveAsPng(Stream stream) { Bits.Save(stream, System.Drawing.Imaging.ImageFormat.Png); }
        public void SaveAsBmp(Stream stream) { Bits.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp); }
        public void SaveAsGif(Stream stream) { Bits.Save(stream, System.Drawing.Imaging.ImageFormat.Gif); }
        public void SaveAsTiff(Stream stream) { Bits.Save(stream, System.Drawing.Imaging.ImageFormat.Tiff); }
        public void SaveAsIco(Stream stream) { Bits.Save(stream, System.Drawing.Imaging.ImageFormat.Icon); }

        /// <summary>Writes a JPEG of the given quality (0 to 100).</summary>
        public void SaveAsJpeg(Stream stream, object options, int quality)
        {
            var codec = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == System.Drawing.Imaging.ImageFormat.Jpeg.Guid);
            using (var parameters = new EncoderParameters(1))
            {
                parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)quality);
                Bits.Save(stream, codec, parameters);
            }
        }

        public void Dispose()
        {
            _bitmap?.Dispose();
            _bitmap = null;
        }
    }
}
