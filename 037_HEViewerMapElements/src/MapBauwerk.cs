/*
 * Point element whose drawn shape is the MultiPolygon in Geometry2 rather than a point;
 * GetGeometry yields null when Geometry2 is missing or has a NaN coordinate.
 */
using NetTopologySuite.Geometries;

namespace HE_Viewer.MapElements
{
    /// <summary>
    /// Superklasse fuer ein Bauwerk im Viewer.
    /// </summary>
    public class MapBauwerk : MapPoint
    {
        #region "Eigenschaften"

        public MultiPolygon Geometry2 { get; set; }

        #endregion // Eigenschaften

        #region "Methoden"

        public override Geometry GetGeometry()
        {
            return GetValidGeometryOrNull(Geometry2);
        }

        #endregion // Methoden

    }
}
