/*
 * Draws an image through any IRenderEngine inside a width-by-height area that starts at the
 * origin, using the WinForms ImageLayout modes; only Tile needs the engine to also implement
 * IDrawTiledImage.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using C1.Chart;

namespace C1.Win.Chart
{
    internal static class ExtensionMethods
    {
        public static void DrawImageLayout(this IRenderEngine self, Image image, double width, double height, ImageLayout imageLayout)
        {
            switch (imageLayout)
            {
                case ImageLayout.None:
                    self.DrawImage(image, 0, 0, image.Width, image.Height);
                    break;
                case ImageLayout.Center:
                    {
                        // Offsets are clamped at zero, so an image larger than the area starts at
                        // the origin; width 100 and image width 40 give x 30.
                        double d1 = Math.Max(0.0, (width - image.Width) * 0.5);
                        double d2 = Math.Max(0.0, (height - image.Height) * 0.5);
                        self.DrawImage(image, d1, d2, image.Width, image.Height);
                    }
                    break;

                case ImageLayout.Tile:
                    // An engine without IDrawTiledImage draws nothing for Tile.
                    if (self is IDrawTiledImage)
                        ((IDrawTiledImage)self).DrawTiledImage(image, 0, 0, width, height);
                    break;

                case ImageLayout.Stretch:
                    self.DrawImage(image, 0, 0, width, height);
                    break;

                case ImageLayout.Zoom:
                    // The smaller ratio keeps the aspect ratio and fits both sides: area 200x100
                    // and image 50x50 give scale 2, a 100x100 image at x 50, y 0.
                    double scale = Math.Min(width / image.Width, height / image.Height);
                    double d3 = Math.Max(0.0, (width - scale * image.Width) * 0.5);
                    double d4 = Math.Max(0.0, (height - scale * image.Height) * 0.5);
                    self.DrawImage(image, d3, d4, scale * image.Width, scale * image.Height);
                    break;
            }
        }
    }
}
