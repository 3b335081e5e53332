// Part of the DotSpatial.Data stand-in: the world file of a raster image (six lines: cell width, row
// rotation, column rotation, cell height, x and y of the top-left cell centre), read when it exists
// and written by Save. Affine holds the values in the order RasterBounds uses.
using System;
using System.Globalization;
using System.IO;
using System.Linq;

namespace DotSpatial.Data
{
    public class WorldFile
    {
        public WorldFile(string imageFilename)
        {
            Filename = GenerateFilename(imageFilename);
            if (File.Exists(Filename))
            {
                double[] values = File.ReadAllLines(Filename)
                    .Where(line => line.Trim().Length > 0)
                    .Take(6)
                    .Select(line => double.Parse(line.Trim(), CultureInfo.InvariantCulture))
                    .ToArray();
                if (values.Length == 6)
                    Affine = new[] { values[4], values[0], values[2], values[5], values[1], values[3] };
            }
        }

        /// <summary>The world file name: "w" after the first and last letter of a three-letter image extension, else ".wld".</summary>
        public static string GenerateFilename(string imageFilename)
        {
            string extension = Path.GetExtension(imageFilename);
            string worldExtension = extension.Length == 4
                ? "." + extension[1] + extension[3] + "w"
                : ".wld";
            return Path.ChangeExtension(imageFilename, worldExtension);
        }

        public string Filename { get; set; }

        /// <summary>X of the top-left cell centre, cell width, row rotation, Y of that centre, column rotation, cell height.</summary>
        public double[] Affine { get; set; }

        public double TopLeftX { get => Affine[0]; set => Affine[0] = value; }
        public double CellWidth { get => Affine[1]; set => Affine[1] = value; }
        public double HorizontalSkew { get => Affine[2]; set => Affine[2] = value; }
        public double TopLeftY { get => Affine[3]; set => Affine[3] = value; }
        public double VerticalSkew { get => Affine[4]; set => Affine[4] = value; }
        public double CellHeight { get => Affine[5]; set => Affine[5] = value; }

        public void Save()
        {
            double[] lines = { CellWidth, VerticalSkew, HorizontalSkew, CellHeight, TopLeftX, TopLeftY };
            File.WriteAllLines(Filename, lines.Select(v => v.ToString("R", CultureInfo.InvariantCulture)));
        }
    }
}
