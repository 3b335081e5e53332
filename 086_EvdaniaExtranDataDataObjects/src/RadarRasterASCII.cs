namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Regenraster im ASCII-Rasterformat (ESRI ASCII Grid): die Schlüssel der sechs Kopfzeilen in
    /// ihrer Reihenfolge.
    /// </summary>
    public class RadarRasterASCII
    {
        public static readonly string[] header_defs = { "ncols", "nrows", "xllcorner", "yllcorner", "cellsize", "NODATA_value" };
    }
}
