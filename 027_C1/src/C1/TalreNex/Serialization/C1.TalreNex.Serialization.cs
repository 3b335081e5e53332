/*
 * Wraps an image, an icon or a raw byte array so that a type converter can turn it into text. Each
 * nested converter first writes its value to a memory stream. It then passes that stream to
 * RangeAdjuster.m_j with CompressionLevelEnum.BestCompression and Base64-encodes the bytes it gets
 * back. Conversion works in one direction only: turning a string back into an object throws
 * NotSupportedException, so these wrappers can be written out but never read back through their
 * converters. A null image, icon or array encodes to null instead of a string. The TypeConverter
 * attribute on each wrapper ties it to its own nested converter.
 */
using C1.Zip;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;

namespace C1.TalreNex.Serialization
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [TypeConverter(typeof(C1DImageData.TypeConverter))]
    internal sealed class C1DImageData
    {
        private Image _image;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public C1DImageData(Image image) => _image = image;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Image Image => _image;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public class TypeConverter : TypeConverterBase
        {
            private static string Encode(Image image)
            {
                if (image == null)
                    return null;
                else
                {
                    // ImageEncoder.m_h is first asked for the image in its own RawFormat, so an
                    // image loaded as JPEG, for example, keeps that format in the output.
                    var memoryStream = ImageEncoder.m_h(image, image.RawFormat);
                    // If the image's own format gives a null stream, PNG is tried instead; if that
                    // also gives null, the whole encode returns null rather than throwing.
                    if (memoryStream == null)
                        memoryStream = ImageEncoder.m_h(image, System.Drawing.Imaging.ImageFormat.Png);
                    if (memoryStream == null)
                        return null;
                    else
                        return Convert.ToBase64String(RangeAdjuster.m_j(memoryStream, CompressionLevelEnum.BestCompression).ToArray());
                }
            }
            [EditorBrowsable(EditorBrowsableState.Never)]
            protected override object ObjFromString(ITypeDescriptorContext context, string str) => throw new NotSupportedException();
            [EditorBrowsable(EditorBrowsableState.Never)]
            protected override string StringFromObj(ITypeDescriptorContext context, object o) => Encode(((C1DImageData)o).Image);
        }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    [TypeConverter(typeof(C1DIconData.TypeConverter))]
    internal sealed class C1DIconData
    {
        private Icon _icon;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public C1DIconData(Icon icon) => _icon = icon;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Icon Icon => _icon;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public class TypeConverter : TypeConverterBase
        {
            private static string Encode(Icon icon)
            {
                if (icon == null)
                    return null;
                else
                {
                    // The using block disposes the source stream only after the returned bytes
                    // have been turned into the Base64 string.
                    using (var memoryStream = new MemoryStream())
                    {
                        // Icon.Save writes the icon in ICO form, so no format choice or PNG
                        // fallback is needed here, unlike the image path.
                        icon.Save(memoryStream);
                        return Convert.ToBase64String(RangeAdjuster.m_j(memoryStream, CompressionLevelEnum.BestCompression).ToArray());
                    }
                }
            }
            [EditorBrowsable(EditorBrowsableState.Never)]
            protected override object ObjFromString(ITypeDescriptorContext context, string str) => throw new NotSupportedException();
            [EditorBrowsable(EditorBrowsableState.Never)]
            protected override string StringFromObj(ITypeDescriptorContext context, object o) => Encode(((C1DIconData)o).Icon);
        }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    [TypeConverter(typeof(C1DData.TypeConverter))]
    internal sealed class C1DData
    {
        private byte[] _data;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public C1DData(byte[] data) => _data = data;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public byte[] Data => _data;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public class TypeConverter : TypeConverterBase
        {
            private static string Encode(byte[] data)
            {
                if (data == null)
                    return null;
                else
                {
                    var memoryStream = new MemoryStream();
                    // An empty array still goes through compression and Convert.ToBase64String,
                    // which never returns null, so only a null array gives a null result.
                    memoryStream.Write(data, 0, data.Length);
                    return Convert.ToBase64String(RangeAdjuster.m_j(memoryStream, CompressionLevelEnum.BestCompression).ToArray());
                }
            }
            [EditorBrowsable(EditorBrowsableState.Never)]
            protected override object ObjFromString(ITypeDescriptorContext context, string str) => throw new NotSupportedException();
            [EditorBrowsable(EditorBrowsableState.Never)]
            protected override string StringFromObj(ITypeDescriptorContext context, object o) => Encode(((C1DData)o).Data);
        }
    }
}
