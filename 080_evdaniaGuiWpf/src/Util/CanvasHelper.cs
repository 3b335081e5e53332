/*
 * Renders a WPF Canvas to bitmaps at the display's DPI, returning either PNG bytes or putting the
 * image on the clipboard. Both paths scale the canvas's device-independent size by dpi / 96 to get
 * pixel dimensions. The clipboard path also composites the render onto white. It then offers the
 * result both as a DIB stream and as a standard image, and ConvertToDib produces the DIB by
 * stripping the BMP file header.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace evdania.Gui.Wpf.Util
{
    internal class CanvasHelper
    {
        internal static byte[] CreateCanvasImage(Canvas canvas)
        {
            // Hohe Auflösung erzwingen
            DpiScale dpi = VisualTreeHelper.GetDpi(canvas);
            double dpiX = dpi.PixelsPerInchX;
            double dpiY = dpi.PixelsPerInchY;

            // Pixel size is the DIP size times dpi / 96, rounded up; for example, 400 DIP at 144
            // dpi gives 600 pixels. The bitmap is created with the same dpi, so it still measures
            // 400 DIP.
            int width = (int)Math.Ceiling(canvas.ActualWidth * dpiX / 96);
            int height = (int)Math.Ceiling(canvas.ActualHeight * dpiY / 96);

            // Render-Ziel mit hoher Auflösung
            RenderTargetBitmap rtb = new RenderTargetBitmap(
                width,
                height,
                dpiX,
                dpiY,
                PixelFormats.Pbgra32
            );
            rtb.Render(canvas);

            PngBitmapEncoder encoder = new PngBitmapEncoder();

            encoder.Frames.Add(BitmapFrame.Create(rtb));
            using (MemoryStream ms = new MemoryStream())
            {
                encoder.Save(ms);
                return ms.ToArray();
            }
        }

        internal static void CopyCanvasToClipboard(Canvas canvas)
        {
            // 1. Canvas-Größe ermitteln
            Size size = new Size(canvas.ActualWidth, canvas.ActualHeight);

            // Falls ActualWidth/ActualHeight 0 sind, besser DesiredSize nutzen
            if (size.Width == 0 || size.Height == 0)
            {
                // A canvas that has not been laid out yet is measured with unlimited space and
                // arranged at its desired size, which gives it a size to render at.
                canvas.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                canvas.Arrange(new Rect(canvas.DesiredSize));
                size = canvas.DesiredSize;
            }

            // 2. DPI-Faktor ermitteln
            DpiScale dpi = VisualTreeHelper.GetDpi(canvas);
            double dpiX = dpi.PixelsPerInchX;
            double dpiY = dpi.PixelsPerInchY;

            // 3. In hohe Auflösung rendern
            int width = (int)Math.Ceiling(size.Width * dpiX / 96);
            int height = (int)Math.Ceiling(size.Height * dpiY / 96);

            RenderTargetBitmap rtb = new RenderTargetBitmap(
                width,
                height,
                dpiX,
                dpiY,
                PixelFormats.Pbgra32
            );
            rtb.Render(canvas);

            // 5. Bild mit weißem Hintergrund erzeugen
            DrawingVisual drawingVisual = new DrawingVisual();
            using (DrawingContext dc = drawingVisual.RenderOpen())
            {
                // White is painted first and the render goes on top, so transparent areas of the
                // canvas come out white in the copied image.
                dc.DrawRectangle(Brushes.White, null, new Rect(0, 0, width, height));
                dc.DrawImage(rtb, new Rect(0, 0, width, height));
            }

            // 6. DIB-kompatibles Bild erstellen
            RenderTargetBitmap rtbWhite = new RenderTargetBitmap(
                width,
                height,
                96, 96,
                PixelFormats.Pbgra32
            );
            // This bitmap uses 96 dpi, so its pixels match the width and height units used in the
            // drawing above, and the display-dpi render maps one pixel to one pixel.
            rtbWhite.Render(drawingVisual);

            byte[] dibData = ConvertToDib(rtbWhite);

            // 7. DataObject mit Bitmap + BMP-PixelDaten für Clipboard
            DataObject dataObject = new DataObject();
            // The DIB format is set explicitly from the header-stripped BMP, next to the bitmap
            // added by SetImage, so receivers asking for either format find data.
            dataObject.SetData(DataFormats.Dib, new MemoryStream(dibData));
            dataObject.SetImage(rtbWhite);

            // Passing true keeps the data on the clipboard after the application exits.
            Clipboard.SetDataObject(dataObject, true);
        }

        /// <summary>
        /// A BMP file is a 14-byte BITMAPFILEHEADER followed by the DIB (info header plus pixels).
        /// The clipboard DIB format takes only the latter, so the first 14 bytes are dropped.
        /// </summary>
        private static byte[] ConvertToDib(BitmapSource bitmap)
        {
            // BMP-Encoder
            BmpBitmapEncoder encoder = new BmpBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmap));

            using (MemoryStream ms = new MemoryStream())
            {
                encoder.Save(ms);

                // BMP-Data ist jetzt ein Stream – wir entfernen den BITMAPFILEHEADER (14 Bytes)
                byte[] bmpData = ms.ToArray();
                byte[] dibData = new byte[bmpData.Length - 14];
                Array.Copy(bmpData, 14, dibData, 0, dibData.Length);

                return dibData;
            }
        }
    }
}
