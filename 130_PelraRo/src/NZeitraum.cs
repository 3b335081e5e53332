namespace PelraRo
{
    /// <summary>
    /// Schrittweite des Zeitfilters (Wert = Stellung des Schiebereglers).
    /// </summary>
    public enum NZeitraum
    {
        /// <summary>1 Stunde</summary>
        Stund,
        /// <summary>24 Stunden/1 Tag</summary>
        Tag,
        /// <summary>7 Tage</summary>
        Woche,
        /// <summary>30 Tage</summary>
        Monat,
        /// <summary>365 Tage</summary>
        Jahr
    }
}
