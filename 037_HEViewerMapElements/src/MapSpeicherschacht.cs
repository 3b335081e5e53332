namespace HE_Viewer.MapElements
{
    /// <summary>
    /// Superklasse fuer einen Speicherschacht im Viewer.
    /// </summary>
    public class MapSpeicherschacht : MapNode
    {
        #region "Konstruktor"

        public MapSpeicherschacht()
        {
            // Missing coordinates are stored as 0 instead of rejecting the storage shaft.
            NullAs0 = true;
        }

        #endregion
        #region "Eigenschaften"

        /// <summary>
        /// Typ des Speicherschachtes.
        /// </summary>

        public int Typ { get; set; }

        #endregion // Eigenschaften
    }
}
