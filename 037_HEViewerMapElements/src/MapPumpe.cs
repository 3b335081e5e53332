using NetTopologySuite.Geometries;

namespace HE_Viewer.MapElements
{
    /// <summary>
    /// Superklasse fuer eine Pumpe im Viewer.
    /// </summary>
    public class MapPumpe : MapLink
    {
        #region "Konstruktor"

        public MapPumpe(MapNode oben, MapNode unten, Geometry geometry)
      : base(oben, unten, geometry)
        {

        }

        #endregion
        #region "Eigenschaften"

        /// <summary>
        /// Typ der Pumpe.
        /// </summary>
        public int Typ { get; set; }

        #endregion // Eigenschaften
    }
}
