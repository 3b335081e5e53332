using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace evdania.Hub.UI.Util;

/// <summary>Turns a product icon sent as base64 text into an image for the views.</summary>
public static class Base64ImageHelper
{
    public static ImageSource? ConvertToImageSource(string? base64) =>
        string.IsNullOrEmpty(base64) ? null : ConvertToBitmapImage(base64);

    public static BitmapImage ConvertToBitmapImage(string base64)
    {
        var image = new BitmapImage();
        image.BeginInit();
        image.CacheOption = BitmapCacheOption.OnLoad;
        image.StreamSource = new MemoryStream(Convert.FromBase64String(base64));
        image.EndInit();
        image.Freeze();
        return image;
    }
}
