using NetTopologySuite.Geometries;

namespace HE_Viewer.MapElements
{
    /// <summary>
    /// Superklasse fuer einen Gewaessserauslass im Viewer.
    /// </summary>
    public class MapGSAuslass : MapLink
    {
        #region "Konstruktor"

        public MapGSAuslass(MapNode oben, MapNode unten, Geometry geometry)
      : base(oben, unten, geometry)
        {

        }

        #endregion
        #region "Eigenschaften"

        /// <summary>
        /// Typ des Auslasses.
        /// </summary>
        public int Typ { get; set; }

        #endregion // Eigenschaften
    }
}
