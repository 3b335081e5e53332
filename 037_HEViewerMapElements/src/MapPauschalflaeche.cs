namespace HE_Viewer.MapElements
{
    /// <summary>
    /// Superklasse fuer eine Pauschalflaeche im Viewer.
    /// </summary>
    public class MapPauschalflaeche : MapFlaecheBasis
    {
        #region "Eigenschaften"
        /// <summary>
        /// Name of the assigned rain gauge.
        /// </summary>
        public string Regenschreiber { get; set; }
        #endregion
    }
}
