/*
 * Holds a single-band grid of double values, created at a given column and row count and filled
 * with zeros, and hands it to the map as a raster layer. Cells are read and written through the
 * indexer, which swaps the column-first arguments into the row-first order DotSpatial expects.
 */
using DotSpatial.Controls;
using DotSpatial.Data;

namespace Evdania.Gis.UI
{
    public class EvdaniaRaster
    {
        bool m_initialized;
        int m_cols;
        int m_rows;
        IRaster m_raster;

        public bool Initialized
        {
            get { return m_initialized; }
            set { m_initialized = value; }
        }

        public int ColCount
        {
            get { return m_cols; }
            set { m_cols = value; }
        }

        public int RowCount
        {
            get { return m_rows; }
            set { m_rows = value; }
        }

        IRaster getDotSpatialRaster()
        {
            return m_raster;
        }

        public EvdaniaRaster(int anzahlSpalten, int anzahlZeilen)
        {
            ColCount = anzahlSpalten;
            RowCount = anzahlZeilen;
            // Creates one band of double cells at the given size, with no creation options.
            m_raster = Raster.Create("nichtExistierendesRaster.bgd", "", anzahlSpalten, anzahlZeilen, 1, typeof(double), new string[0]);
            InitializeRasterValues();
            Initialized = true;
        }

        private void InitializeRasterValues()
        {
            // Zeros every cell through the indexer, x over columns and y over rows; Initialized is
            // set only after this finishes.
            for (int x = 0; x < ColCount; x++)
            {
                for (int y = 0; y < RowCount; y++)
                {
                    this[x, y] = 0;
                }
            }
        }

        public MapRasterLayer getRasterLayerForMap()
        {
            return new MapRasterLayer(getDotSpatialRaster());
        }

        /// <summary>
        /// x is the column and y the row, and the two are passed on as row then column to the DotSpatial
        /// Value indexer.
        /// </summary>
        public double this[int x, int y]
        {
            get { return m_raster.Value[y, x]; }
            set { m_raster.Value[y, x] = value; }
        }
    }
}
