namespace Evdania.Extran.Data.Net {
    /// <summary>
    /// Schmutzfrachtberechnung: Berechnungstyp.
    /// </summary>
    public enum BerechnungstypAbwasser {
        /// <summary>
        /// Tag-Nacht: Abflusskonzentration
        /// </summary>
        Abflusskonzentration,
        /// <summary>
        /// Mischwasserentlastung: Reduktion
        /// </summary>
        Reduktion
    }
}
