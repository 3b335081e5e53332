/*
 * Area element carrying a Layername and three flags that are set independently, so several may be
 * true at once; geometry handling comes from MapFlaecheBasis.
 */
using NetTopologySuite.Geometries;

namespace HE_Viewer.MapElements
{
    /// <summary>
    /// Superklasse fuer eine Einzugsflaeche im Viewer.
    /// </summary>
    public class MapEinzugsflaeche : MapFlaecheBasis
    {
        #region "Eigenschaften"

        public string Layername { get; set; }

        #endregion

        public bool IsEinzugsflaeche { get; set; }

        public bool IsHaltungsflaeche { get; set; }

        public bool IsTWEinzugsflaeche { get; set; }
    }
}
