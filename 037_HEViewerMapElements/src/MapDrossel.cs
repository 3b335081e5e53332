using NetTopologySuite.Geometries;

namespace HE_Viewer.MapElements
{
    /// <summary>
    /// Superklasse fuer eine Drossel im Viewer.
    /// </summary>
    public class MapDrossel : MapLink
    {
        #region "Konstruktor"

        public MapDrossel(MapNode oben, MapNode unten, Geometry geometry)
      : base(oben, unten, geometry)
        {

        }

        #endregion
        #region "Eigenschaften"

        /// <summary>
        /// Typ der Drossel.
        /// </summary>
        public int Typ { get; set; }

        #endregion // Eigenschaften
    }
}
