namespace Evdania.Extran.Data.Net {
    /// <summary>
    /// Objekttyp für Klasse ErgebnisHydrAusgang
    /// </summary>
    /// <remarks>
    /// Zahlenwerte nicht ändern, wenn Projektdateien kompatibel bleiben sollen
    /// </remarks>
    public enum HydrObjectTyp : int {
        /// <summary>
        /// Kante
        /// </summary>
        Haltung = 1,
        /// <summary>
        /// Kante
        /// </summary>
        Leitung,
        /// <summary>
        /// Kante
        /// </summary>
        Gerinne,
        /// <summary>
        /// Kante
        /// </summary>
        pumpe,
        /// <summary>
        /// Kante
        /// </summary>
        wehr,
        /// <summary>
        /// Kante
        /// </summary>
        schieber,
        /// <summary>
        /// Knoten
        /// </summary>
        schacht,
        /// <summary>
        /// Knoten
        /// </summary>
        Speicherbauwerk,
        /// <summary>
        /// Knoten
        /// </summary>
        gsauslass,
        /// <summary>
        /// Knoten
        /// </summary>
        frauslass
    }
}
