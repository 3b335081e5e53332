using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Evdania.Gis.WebMaps
{
    /// <summary>
    /// Setzt Bilder (etwa die Legenden mehrerer Layer) untereinander zu einem Bild zusammen.
    /// </summary>
    public static class BitmapStitcher
    {
        public static Bitmap StitchBitmaps(List<Bitmap> bitmaps)
        {
            if (bitmaps == null || bitmaps.Count == 0)
            {
                return null;
            }
            var result = new Bitmap(Math.Max(1, bitmaps.Max(b => b.Width)), Math.Max(1, bitmaps.Sum(b => b.Height)));
            using (Graphics g = Graphics.FromImage(result))
            {
                int y = 0;
                foreach (Bitmap bitmap in bitmaps)
                {
                    g.DrawImage(bitmap, 0, y, bitmap.Width, bitmap.Height);
                    y += bitmap.Height;
                }
            }
            return result;
        }
    }
}
