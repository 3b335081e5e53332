namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Auswertung Auswertediagramm
    /// </summary>
    public enum EDlgArtAuswertung
    {
        /// <summary>
        /// Überstau(-Höhe, überstau)
        /// </summary>
        Ueberstau = 1,
        /// <summary>
        /// Überflutung (ueberf) 
        /// </summary>
        Ueberflutung = 2
    }
}
