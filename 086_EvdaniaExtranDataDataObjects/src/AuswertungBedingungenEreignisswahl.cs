namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Art der Ereignisauswahl
    /// </summary>
    public enum EArtEreignisauswahl
    {
        /// <summary>
        /// Values are explicit; new entries should take fresh numbers.
        /// </summary>
        Ueberstauhaeufigkeit = 0,
        Grenzwertmethode = 1,
        KostraStatistik = 2,
        // the series kind of LangzeitSerie (rain series)
        Regenreihe = 8,
        Statistik = 4,
        Standardregen = 5,
        WiederkehrzeitSpezial = 6,
        BemessungsereignisStrangkanal = 7

    }


    /// <summary>
    /// Art des Auswertungsmodus
    /// </summary>
    public enum EArtAuswertungsmodus
    {
        /// <summary>
        /// Explicit values; keep them stable when adding modes.
        /// </summary>
        nurSelektierteEreignisse = 0,
        alleEreignisseMitErgebnis = 1,
    }
}
