/*
 * Captures a Syncfusion SfChart as an image for the clipboard or for a PNG file. Both public
 * overloads call RenderToTargetBitmap, which paints the chart over a white background at the
 * monitor's DPI. The clipboard overload round-trips the render through PNG into a frozen
 * BitmapImage before setting it.
 */
using Syncfusion.UI.Xaml.Charts;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace evdania.Gui.Wpf.Util
{
    internal class ChartHelper
    {
        public static void GrafikKopieren(SfChart chart)
        {
            RenderTargetBitmap rtb = RenderToTargetBitmap(chart);
            using (var ms = new MemoryStream())
            {
                var encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(rtb));
                encoder.Save(ms);
                // The stream is rewound so the decoder reads the PNG from its start. OnLoad makes
                // it decode fully during EndInit, so the stream can be disposed when the using
                // block ends.
                ms.Position = 0;

                var bmpImage = new BitmapImage();
                bmpImage.BeginInit();
                bmpImage.StreamSource = ms;
                bmpImage.CacheOption = BitmapCacheOption.OnLoad;
                bmpImage.EndInit();
                bmpImage.Freeze();
                Clipboard.Clear();
                Clipboard.SetImage(bmpImage);
            }
        }

        public static void GrafikKopieren(SfChart chart, string file)
        {
            RenderTargetBitmap rtb = RenderToTargetBitmap(chart);

            // FileMode.Create overwrites an existing file at that path.
            using (var fs = new FileStream(file, FileMode.Create))
            {
                var encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(rtb));
                encoder.Save(fs);
            }
        }

        private static RenderTargetBitmap RenderToTargetBitmap(SfChart chart)
        {
            PresentationSource pSource = PresentationSource.FromVisual(chart);
            double dpiX = 96.0;
            double dpiY = 96.0;

            if (pSource != null)
            {
                // The device transform's scale factors give the DPI; for example, 150% scaling
                // gives M11 = 1.5 and 144 dpi. Without a presentation source, 96 dpi is used.
                dpiX = 96.0 * pSource.CompositionTarget.TransformToDevice.M11;
                dpiY = 96.0 * pSource.CompositionTarget.TransformToDevice.M22;
            }

            // The actual size is truncated to whole DIPs before scaling, so 300.7 becomes 300.
            int width = (int)chart.ActualWidth;
            int height = (int)chart.ActualHeight;

            RenderTargetBitmap rtb = new RenderTargetBitmap((int)System.Math.Ceiling(width * dpiX / 96.0), (int)System.Math.Ceiling(height * dpiY / 96.0), dpiX, dpiY, PixelFormats.Pbgra32);

            var drawingVisual = new DrawingVisual();
            using (DrawingContext drawingContext = drawingVisual.RenderOpen())
            {
                drawingContext.DrawRectangle(Brushes.White, null, new Rect(0, 0, width, height));
                // A VisualBrush draws the chart's current appearance into the rectangle over the
                // white fill, instead of rendering the chart element directly.
                drawingContext.DrawRectangle(new VisualBrush(chart), null, new Rect(0, 0, width, height));
            }

            rtb.Render(drawingVisual);
            return rtb;
        }
    }
}
