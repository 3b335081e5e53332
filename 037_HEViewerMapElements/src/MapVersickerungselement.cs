namespace HE_Viewer.MapElements
{
    /// <summary>
    /// Superklasse fuer ein Versickerungselement im Viewer.
    /// </summary>
    public class MapVersickerungselement : MapNode
    {
        #region "Konstruktor"

        public MapVersickerungselement()
        {
            // Missing coordinates are stored as 0 instead of rejecting the element.
            NullAs0 = true;
        }

        #endregion
        #region "Eigenschaften"

        /// <summary>
        /// Typ der Versickerung.
        /// </summary>
        public int Typ { get; set; }

        #endregion // Eigenschaften
    }

}
