// Part of the DotSpatial.Data stand-in: the data manager that opens a data file by its name; here
// it reads shapefiles (FeatureSet.Open, NetTopologySuite.IO.Esri), the only files its callers open.
using System;
using System.IO;

namespace DotSpatial.Data
{
    public class DataManager
    {
        private static DataManager defaultDataManager;

        /// <summary>The one data manager of the process.</summary>
        public static DataManager DefaultDataManager
        {
            get { return defaultDataManager ?? (defaultDataManager = new DataManager()); }
            set { defaultDataManager = value; }
        }

        /// <summary>Opens a shapefile as a feature set; other file kinds are not supported.</summary>
        public object OpenFile(string fileName)
        {
            if (!string.Equals(Path.GetExtension(fileName), ".shp", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException("Nicht unterstütztes Dateiformat: " + fileName);
            }
            return FeatureSet.Open(fileName);
        }
    }
}
