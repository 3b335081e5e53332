// Written for this build: the members of the renderers (src/C1/Util, left out: they draw on
// GrapeCity's graphics) that the workbook itself calls: the picture conversions of SvgRendering that
// the picture shape and the picture writer use, and the text measurement of BitmapGraphicsRendering
// with which the default font sets the character width (here through the font's own metrics,
// XLFont.GetMeasure, in points).
using System;
using System.IO;
using C1.Excel;
using GrapeCity.Documents.Imaging;
using Image = GrapeCity.Documents.Drawing.Image;

namespace C1.Util
{
    public class SvgRendering
    {
        /// <summary>The picture itself when it holds its encoded bytes, else a PNG of it.</summary>
        public static Image ToImage(Image image)
        {
            var data = image.InMemoryData;
            if (data == null || data.Length == 0)
                image = ToImage(ToBitmap(image));
            return image;
        }

        public static Image ToImage(byte[] data)
        {
            return Image.FromBytes(data, 0);
        }

        /// <summary>A PNG of the bitmap.</summary>
        public static Image ToImage(GcBitmap bitmap)
        {
            using (var ms = new MemoryStream())
            {
                bitmap.SaveAsPng(ms);
                return Image.FromBytes(ms.ToArray(), 0);
            }
        }

        /// <summary>A PNG of the picture the stream holds.</summary>
        public static Image ToImage(Stream stream)
        {
            using (var bitmap = new GcBitmap())
            {
                bitmap.Load(stream, 0, null);
                return ToImage(bitmap);
            }
        }

        /// <summary>The picture of a file, or of a base64 text (null when it is neither).</summary>
        public static Image ToImage(string source)
        {
            if (source != null && File.Exists(source))
            {
                using (var stream = File.OpenRead(source))
                    return ToImage(stream);
            }
            if (source != null && source.Length > 3 && source.Length % 4 == 0)
            {
                try
                {
                    return ToImage(Convert.FromBase64String(source));
                }
                catch (FormatException)
                {
                }
            }
            return null;
        }

        internal static GcBitmap ToBitmap(Image image)
        {
            var bitmap = new GcBitmap();
            using (var stream = image.ToStream())
                bitmap.Load(stream, 0, null);
            return bitmap;
        }
    }

    internal class BitmapGraphicsRendering
    {
        XLFont _font;

        internal BitmapGraphicsRendering(int width, int height)
        {
        }

        internal void SetFont(XLFont font)
        {
            _font = font;
        }

        /// <summary>Width and height of the text in points.</summary>
        internal Tuple<double, double> MeasureString(string text, float maxWidth)
        {
            var size = _font.GetMeasure(text);
            return Tuple.Create((double)size.Width, (double)size.Height);
        }
    }
}
