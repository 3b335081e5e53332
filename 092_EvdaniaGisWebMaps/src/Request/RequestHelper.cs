using System;
using System.Drawing;
using System.IO;
using System.Net;
using BruTile.Wms;

namespace Evdania.Gis.WebMaps.Request
{
    /// <summary>
    /// HTTP-Anfragen an Webkartendienste: Antworten, Bilder und Capabilities.
    /// </summary>
    public static class RequestHelper
    {
        /// <summary>
        /// Zeit in Millisekunden, die auf eine Antwort gewartet wird.
        /// </summary>
        public static int Timeout { get; set; } = 60000;

        public static WebResponse GetResponse(Uri uri, NetworkCredential credentials)
        {
            var request = (HttpWebRequest)WebRequest.Create(uri);
            request.Timeout = Timeout;
            request.Credentials = credentials;
            request.UserAgent = "Evdania.Gis.WebMaps";
            return request.GetResponse();
        }

        /// <summary>
        /// Lädt ein Bild. Eine XML-Antwort ist eine Fehlermeldung des Dienstes und wird als
        /// Ausnahme mit ihrem Text weitergegeben.
        /// </summary>
        public static byte[] FetchImage(Uri uri, NetworkCredential credentials)
        {
            using (WebResponse response = GetResponse(uri, credentials))
            using (Stream stream = response.GetResponseStream())
            using (var buffer = new MemoryStream())
            {
                stream.CopyTo(buffer);
                byte[] data = buffer.ToArray();
                if (response.ContentType != null && response.ContentType.Contains("xml"))
                {
                    throw new WebException(System.Text.Encoding.UTF8.GetString(data));
                }
                return data;
            }
        }

        public static WmsCapabilities FetchCapabilities(Uri uri, NetworkCredential credentials)
        {
            using (WebResponse response = GetResponse(uri, credentials))
            using (Stream stream = response.GetResponseStream())
            {
                return new WmsCapabilities(stream);
            }
        }

        /// <summary>
        /// Ein Bild der Größe, das die Meldung der Ausnahme zeigt.
        /// </summary>
        public static Bitmap ExceptionToBitmap(Exception exception, Size size)
        {
            var bitmap = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
            using (Graphics g = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, 9))
            {
                g.Clear(Color.Transparent);
                g.DrawString(exception.Message, font, Brushes.Red, new RectangleF(4, 4, bitmap.Width - 8, bitmap.Height - 8));
            }
            return bitmap;
        }
    }
}
