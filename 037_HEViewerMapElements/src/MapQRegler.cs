using NetTopologySuite.Geometries;

namespace HE_Viewer.MapElements
{
    /// <summary>
    /// Superklasse fuer einen Regler im Viewer.
    /// </summary>
    public class MapQRegler : MapHaltung
    {
        #region "Konstruktor"

        /// <summary>
        /// Derives from MapHaltung, so it carries profile data and the nominal-width labels.
        /// </summary>
        public MapQRegler(MapNode oben, MapNode unten, Geometry geometry) : base(oben, unten, geometry)
        {

        }

        #endregion
    }
}
