namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Options für den Import von Objektdaten aus Flat Files.
    /// </summary>
    public enum UpdateOption
    {
        // HINWEIS: Diese Reihenfolge muss an die Einträge in der AttributfarbenListe angepasst werden!
        NeuUndUpdate,
        /// <summary>
        /// Values follow declaration order and must match the order of the AttributfarbenListe
        /// entries.
        /// </summary>
        NurNeu,
        NurUpdate
    }
}
