// Part of the DotSpatial.Data stand-in: cell sizes of a raster, and bounds built from an extent.
using System;

namespace DotSpatial.Data
{
    public partial interface IRaster
    {
        double CellWidth { get; }
        double CellHeight { get; }
    }

    public partial class Raster<T>
    {
        public double CellWidth => (Bounds as RasterBounds)?.CellWidth ?? 0;

        public double CellHeight => (Bounds as RasterBounds)?.CellHeight ?? 0;
    }

    public partial class RasterBounds
    {
        /// <summary>Bounds of a north-up grid of the given rows and columns that fills the extent.</summary>
        public RasterBounds(int numRows, int numColumns, Extent extent)
            : this(numRows, numColumns, new[]
            {
                extent.MinX + extent.Width / numColumns / 2, extent.Width / numColumns, 0,
                extent.MaxY - extent.Height / numRows / 2, 0, -extent.Height / numRows
            })
        {
            Extent = extent;
        }

        public Extent Extent { get; }

        public double CellWidth => Math.Abs(AffineCoefficients[1]);

        public double CellHeight => Math.Abs(AffineCoefficients[5]);
    }
}
