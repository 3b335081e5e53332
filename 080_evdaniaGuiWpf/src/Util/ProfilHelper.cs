/*
 * Converts a NetTopologySuite geometry into a profile table. Each coordinate becomes one pair with
 * X as key and Y as value, in the geometry's coordinate order, and any Z value is not used.
 */
using Evdania.Basestructures;
using NetTopologySuite.Geometries;
using System.Collections.Generic;

namespace evdania.Gui.Wpf.Util
{
    internal class ProfilHelper
    {
        internal static List<EvdaniaKeyValuePair<double, double>> GetProfilTableFromGeometry(Geometry geometry)
        {
            Coordinate[] coords = geometry.Coordinates;
            List<EvdaniaKeyValuePair<double, double>> retVal = new List<EvdaniaKeyValuePair<double, double>>();
            foreach (var item in coords)
            {
                retVal.Add(new EvdaniaKeyValuePair<double, double>(item.X, item.Y));
            }
            return retVal;
        }
    }
}
