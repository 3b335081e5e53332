namespace HE_Viewer.MapElements
{
    /// <summary>
    /// Superklasse fuer eine Notiz im Viewer.
    /// </summary>
    public class MapNotiz : MapPoint
    {
        #region "Eigenschaften"

        /// <summary>
        /// Elementtyp, mit dem die Notiz verknuepft ist.
        /// </summary>
        public string Elementtyp { get; set; }

        /// <summary>
        /// ID des Elements, mit dem die Notiz verknuepft ist.
        /// </summary>
        public string Element { get; set; }

        /// <summary>
        /// Typ der Notiz.
        /// </summary>
        public int Typ { get; set; }

        /// <summary>
        /// Status der Notiz, ob sie erledigt ist.
        /// </summary>
        public bool Erledigt { get; set; }

        /// <summary>
        /// Kommentartext fuer die Notiz.
        /// </summary>
        public string Kommentar_1 { get; set; }

        /// <summary>
        /// Kommentartext fuer die Notiz.
        /// </summary>
        public string Kommentar_2 { get; set; }
        #endregion // Eigenschaften

    }
}
