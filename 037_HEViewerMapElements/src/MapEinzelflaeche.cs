/*
 * Area element holding assignment flags, a Regenschreiber name and an Einzelflaeche reference as
 * plain settable values; its polygon and its NaN check come from MapFlaecheBasis.
 */
using NetTopologySuite.Geometries;


namespace HE_Viewer.MapElements
{
    /// <summary>
    /// Superklasse fuer eine Einzelflaeche im Viewer.
    /// </summary>
    public class MapEinzelflaeche : MapFlaecheBasis
    {
        #region "Eigenschaften"

        public int Flaechentyp { get; set; }

        public bool HaltungZugeordnet { get; set; }

        public string Regenschreiber { get; set; }
        public bool RWBZugeordnet { get; set; }
        public bool EinzelflaecheZugeordnet { get; set; }
        public string Einzelflaeche { get; set; }

        #endregion
    }
}
