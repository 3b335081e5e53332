// Part of the DotSpatial.Data stand-in: an image held in memory with the raster bounds it covers
// (a web map tile or a map image).
using System.Drawing;

namespace DotSpatial.Data
{
    public class InRamImageData
    {
        public InRamImageData(Bitmap image)
        {
            Image = image;
        }

        public Bitmap Image { get; }

        public RasterBounds Bounds { get; set; }
    }
}
