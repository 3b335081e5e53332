using NetTopologySuite.Geometries;

namespace HE_Viewer.MapElements
{
    /// <summary>
    /// superklasse fuer einen Schieber im Viewer.
    /// </summary>
    public class MapSchieber : MapLink
    {
        #region "Konstruktor"

        public MapSchieber(MapNode oben, MapNode unten, Geometry geometry)
      : base(oben, unten, geometry)
        {

        }

        #endregion
        #region "Eigenschaften"

        /// <summary>
        /// Typ des Schiebers.
        /// </summary>
        public int Profiltyp { get; set; }

        #endregion // Eigenschaften
    }
}
