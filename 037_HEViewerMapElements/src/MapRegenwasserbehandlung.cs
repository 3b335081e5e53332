namespace HE_Viewer.MapElements
{
    /// <summary>
    /// Superklasse fuer eine Regenwasserbehandlung im Viewer.
    /// </summary>
    public class MapRegenwasserbehandlung : MapPoint
    {
        #region "Eigenschaften"

        public int Typ { get; set; }

        /// <summary>
        /// Name of the assigned pipe.
        /// </summary>
        public string Haltung { get; set; }
        #endregion // Eigenschaften
    }
}
