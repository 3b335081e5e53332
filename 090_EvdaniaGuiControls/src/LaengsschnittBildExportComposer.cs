/*
 * Lays out one fixed-size export page with the netzansicht image above the laengsschnitt image.
 * The constants fix every rectangle at compile time. Compose clears a white 877 x 1247 bitmap and
 * fits each input into its area with DrawFittedImage, keeping aspect ratio and centring it. It
 * draws a grey line between the two areas and returns the bitmap to the caller.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace Evdania.Gui.Controls
{
    public static class LaengsschnittBildExportComposer
    {
        public const int Margin = 20;
        public const int Spacing = 10;
        public const int PageWidth = 877;
        public const int ContentWidth = PageWidth - (Margin * 2);
        /// <summary>
        /// Gives a square map area of 837 x 837, since ContentWidth = 877 - 2 * 20.
        /// </summary>
        public const int MapHeight = ContentWidth;
        public const int ChartHeight = 360;
        /// <summary>
        /// 20 + 837 + 10 + 360 + 20 = 1247 pixels.
        /// </summary>
        public const int PageHeight = Margin + MapHeight + Spacing + ChartHeight + Margin;

        public static Rectangle MapBounds => new Rectangle(Margin, Margin, ContentWidth, MapHeight);
        public static Rectangle ChartBounds => new Rectangle(Margin, MapBounds.Bottom + Spacing, ContentWidth, ChartHeight);

        public static Bitmap Compose(Bitmap netzansicht, Bitmap laengsschnitt)
        {
            Bitmap result = new Bitmap(PageWidth, PageHeight);
            result.SetResolution(75, 75);

            using (Graphics graphics = Graphics.FromImage(result))
            using (Pen separatorPen = new Pen(Color.LightGray, 2))
            {
                graphics.Clear(Color.White);
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                graphics.SmoothingMode = SmoothingMode.HighQuality;

                DrawFittedImage(graphics, netzansicht, MapBounds);
                // At y = 862 the line sits 5 px below the map bottom (857), in the middle of the
                // 10 px gap before the chart starts at 867.
                graphics.DrawLine(separatorPen, Margin, MapBounds.Bottom + 5, PageWidth - Margin, MapBounds.Bottom + 5);
                DrawFittedImage(graphics, laengsschnitt, ChartBounds);
            }

            return result;
        }

        private static void DrawFittedImage(Graphics graphics, Image image, Rectangle bounds)
        {
            // Takes the smaller ratio so both sides fit, which also enlarges small images.
            // Example: a 1000 x 500 image in 837 x 360 gives scale 0.72 and size 720 x 360, with x
            // = 20 + 117 / 2 = 78 by integer division.
            double scale = Math.Min(
                (double)bounds.Width / image.Width,
                (double)bounds.Height / image.Height);
            int width = (int)Math.Round(image.Width * scale);
            int height = (int)Math.Round(image.Height * scale);
            int x = bounds.X + ((bounds.Width - width) / 2);
            int y = bounds.Y + ((bounds.Height - height) / 2);
            graphics.DrawImage(image, new Rectangle(x, y, width, height));
        }
    }
}
