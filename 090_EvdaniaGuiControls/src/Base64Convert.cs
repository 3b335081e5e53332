/*
 * Encodes a bitmap as Base64 text by saving it in the given image format to a memory stream and
 * encoding the resulting bytes.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Evdania.Gui.Controls;

public class Base64Convert
{
    public static string FromBitmap(Bitmap bmp, ImageFormat imageFormat)
    {
        var ms = new MemoryStream();
        bmp.Save(ms, imageFormat);
        ms.Position = 0;
        var inArray = ms.ToArray();
        ms.Close();
        return Convert.ToBase64String(inArray);
    }
}
