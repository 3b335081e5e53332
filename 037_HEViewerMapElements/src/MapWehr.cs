using NetTopologySuite.Geometries;

namespace HE_Viewer.MapElements
{
    /// <summary>
    /// Superklasse fuer einen Wehr im Viewer.
    /// </summary>
    public class MapWehr : MapLink
    {
        #region "Konstruktor"

        public MapWehr(MapNode oben, MapNode unten, Geometry geometry)
      : base(oben, unten, geometry)
        {

        }

        #endregion
        #region "Eigenschaften"

        /// <summary>
        /// Typ des Wehrs.
        /// </summary>
        public int Typ { get; set; }

        #endregion // Eigenschaften
    }
}
