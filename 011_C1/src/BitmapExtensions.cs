/*
 * Wraps a GcBitmap's raw pixel buffer in a Direct2D bitmap created on the given device context, in
 * B8G8R8A8 format with an alpha mode chosen from the source: alpha ignored for opaque images,
 * premultiplied otherwise.
 */
#nullable enable

using C1.Util.DX;
using C1.Util.DX.DXGI;
using C1.Util.DX.Direct2D;
using GrapeCity.Documents.Imaging;

internal static class BitmapExtensions
{
    internal static PixelFormat OpaqueFormat = new PixelFormat(Format.B8G8R8A8_UNorm, AlphaMode.Ignore);
    internal static PixelFormat PremultipliedFormat = new PixelFormat(Format.B8G8R8A8_UNorm, AlphaMode.Premultiplied);

    public static Bitmap CreateDirect2DBitmap(this GcBitmap self, DeviceContext target)
    {
        Bitmap bitmap;
        bool original = true;
        if (self.Opaque)
        {
            BitmapProperties bitmapProperties = new BitmapProperties(OpaqueFormat, self.DpiX, self.DpiY);
            // The row stride is PixelWidth * 4 because each B8G8R8A8 pixel takes four bytes, for
            // example 400 bytes per row for a 100-pixel-wide image.
            bitmap = target.CreateBitmap(new Size2L(self.PixelWidth, self.PixelHeight), self.RawData, self.PixelWidth * 4, bitmapProperties);
        }
        else
        {
            // A straight-alpha source is converted in place before the upload, and the flag makes
            // the code convert it back once the bitmap exists.
            if (!self.Premultiplied)
            {
                self.ConvertToPremultipliedAlpha();
                original = false;
            }
            BitmapProperties bitmapProperties = new BitmapProperties(PremultipliedFormat, self.DpiX, self.DpiY);
            bitmap = target.CreateBitmap(new Size2L(self.PixelWidth, self.PixelHeight), self.RawData, self.PixelWidth * 4, bitmapProperties);
        }
        if (!original)
        {
            self.ConvertFromPremultipliedAlpha();
        }
        return bitmap;
    }
}
