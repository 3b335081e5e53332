// Part of the DotSpatial.Data stand-in: raster bounds from the six affine coefficients
// (x of the top-left cell centre, cell width, row rotation, y of that centre, column rotation,
// cell height, negative for north-up).
using System;

namespace DotSpatial.Data
{
    public interface IRasterBounds
    {
        double X { get; }
        double Y { get; }
        double Height { get; }
    }

    public partial class RasterBounds : IRasterBounds
    {
        private readonly int numRows;

        public RasterBounds(int numRows, int numColumns, double[] affineCoefficients)
        {
            this.numRows = numRows;
            AffineCoefficients = affineCoefficients;
        }

        private double[] AffineCoefficients { get; }

        /// <summary>Left edge of the grid.</summary>
        public double X => AffineCoefficients[0] - AffineCoefficients[1] / 2 - AffineCoefficients[2] / 2;

        /// <summary>Top edge of the grid.</summary>
        public double Y => AffineCoefficients[3] - AffineCoefficients[4] / 2 - AffineCoefficients[5] / 2;

        public double Height => numRows * Math.Abs(AffineCoefficients[5]);
    }
}
