using Evdania.Libs.KOSTRA2020.Core.Location;
using NetTopologySuite.Geometries;
using System.Collections;
using System.Collections.Generic;

namespace Evdania.Libs.KOSTRA2020
{
    /// <summary>
    /// This class provides the KOSTRA Raster of Rastern (15.000 x 15.000 m) as <see cref="RasterPolygon"/> instance.
    /// </summary>
    public class KOSTRARaster : IEnumerable<RasterPolygon>
    {
        /// <summary>
        /// This getter builds a new Lazy on every access, so each call to Instance.Value loads the
        /// whole raster again.
        /// </summary>
        internal static System.Lazy<KOSTRARaster> Instance
        {
            get => new System.Lazy<KOSTRARaster>(() =>
            {
                return new KOSTRARaster();
            });
        }

        /// <summary>
        /// KOSTRA2020 raster cells. Key is the raster index location (column, row) of the cell.
        /// </summary>
        private readonly Dictionary<KOSTRALocationProvider, RasterPolygon> Rasterzellen = new Dictionary<KOSTRALocationProvider, RasterPolygon>();

        private KOSTRARaster()
        {
            InitRaster();
        }

        internal void InitRaster()
        {

            // Read raster data from sqlite database
            var readTable = KOSTRA2020Database.Instance.Value.ReadTable("SELECT Row, Col, X1_NW, Y1_NW, X2_SW, Y2_SW, X3_SE, Y3_SE, X4_NE, Y4_NE FROM raster WHERE B = 1");

            while (readTable.Read())
            {
                long row = (long)readTable[0];
                long col = (long)readTable[1];
                // The corners are read as integer coordinates. The ring runs NW, SW, SE, NE and
                // closes back on NW, as LinearRing requires.
                Coordinate nw = new Coordinate((long)readTable[2], (long)readTable[3]);
                Coordinate sw = new Coordinate((long)readTable[4], (long)readTable[5]);
                Coordinate se = new Coordinate((long)readTable[6], (long)readTable[7]);
                Coordinate ne = new Coordinate((long)readTable[8], (long)readTable[9]);

                RasterIndexLocation location = new RasterIndexLocation((int)col, (int)row);

                var rasterPolygon = new RasterPolygon(location, new LinearRing(new Coordinate[] { nw, sw, se, ne, nw }));

                Rasterzellen.Add(location, rasterPolygon);
            }
        }

        /// <summary>
        /// Returns KOSTRA location according to given lambert azimutal equal area point coordinates.
        /// </summary>
        /// <returns>Null if no location matches.</returns>
        public RasterIndexLocation GetKOSTRALocationFromLAEACoord(double laeaRechtswert, double laeaHochwert)
        {
            Point point = new Point(laeaRechtswert, laeaHochwert);

            // This is a linear scan over all cells. A point on a shared border goes to whichever
            // cell is found first, and a point on a cell's boundary is not contained.
            foreach (var raster in Rasterzellen.Values)
            {
                if (raster.Contains(point))
                    return raster.Location;
            }
            return null;
        }

        /// <summary>
        /// Returns wether the given coordinate is available in the KOSTRA2020 raster.
        /// </summary>
        /// <param name="rasterfeld">Requested rasterfeld.</param>
        public bool IsValidRasterfeld(KOSTRALocationProvider rasterfeld)
        {
            return this.Rasterzellen.ContainsKey(rasterfeld);
        }

        public IEnumerator<RasterPolygon> GetEnumerator()
        {
            foreach (var rasterzelle in Rasterzellen.Values)
            {
                yield return rasterzelle;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    /// <summary>
    /// Holds informations about a KOSTRA raster cell (Rasterfeld).
    /// </summary>
    public class RasterPolygon : Polygon
    {
        /// <summary>
        /// This is a public mutable field and doubles as the dictionary key in KOSTRARaster.
        /// </summary>
        public RasterIndexLocation Location;

        public RasterPolygon(RasterIndexLocation location, LinearRing shell) : base(shell)
        {
            Location = location;
        }
    }
}
