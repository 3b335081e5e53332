using System.Globalization;

namespace Evdania.Libs.KOSTRA2020.Core.Location
{
    /// <summary>
    /// Rasterfeld über Spalte und Zeile im KOSTRA-Raster (EPSG: 3035).
    /// </summary>
    public class RasterIndexLocation : KOSTRALocationProvider
    {
        public RasterIndexLocation(int spaltenIndex, int zeilenIndex)
        {
            SpaltenIndex = spaltenIndex;
            ZeilenIndex = zeilenIndex;
        }

        public int SpaltenIndex { get; }

        public int ZeilenIndex { get; }

        /// <summary>
        /// Zeile gefolgt von der dreistelligen Spalte, z.B. Zeile 123, Spalte 45 ergibt "123045" (siehe Helper.ParseIndexRC).
        /// </summary>
        public override string IndexRC => ZeilenIndex.ToString(CultureInfo.InvariantCulture) + SpaltenIndex.ToString("000", CultureInfo.InvariantCulture);

        public override bool Equals(object obj)
        {
            return obj is RasterIndexLocation other && other.SpaltenIndex == SpaltenIndex && other.ZeilenIndex == ZeilenIndex;
        }

        public override int GetHashCode()
        {
            return SpaltenIndex * 10007 + ZeilenIndex;
        }
    }
}
