namespace HE_Viewer.MapElements
{
    /// <summary>
    /// Superklasse fuer einen Auslass im Viewer.
    /// </summary>
    public class MapAuslass : MapNode
    {
        #region "Konstruktor"

        public MapAuslass()
        {
            // Missing coordinates are stored as 0 instead of rejecting the outlet.
            NullAs0 = true;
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
