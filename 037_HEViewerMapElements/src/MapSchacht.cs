/*
 * Node created by MapNode.Create for type 0; its constructor turns NullAs0 on, so a missing
 * coordinate is stored as 0 instead of being rejected.
 */
namespace HE_Viewer.MapElements
{
    /// <summary>
    /// Superklasse fuer einen Schacht im Viewer.
    /// </summary>
    public class MapSchacht : MapNode
    {
        #region "Konstruktor"

        public MapSchacht()
        {
            NullAs0 = true;
        }

        #endregion
        #region "Eigenschaften"

        public int Kanalart { get; set; }

        public bool DruckdichterDeckel { get; set; }

        #endregion // Eigenschaften
    }
}
