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
        // Names the Langzeit data objects use.
        Kostra = 3,
        // Names 033's event selection uses: ranking by overflow frequency, rain sum threshold, ranking by KOSTRA return period;
        // the series kinds of LangzeitSerie (rain series, bottleneck single area on standard rain, full KOSTRA data set)
        Sortierung = Ueberstauhaeufigkeit, Regensumme = Grenzwertmethode, SortierungKostra = Kostra,
        Regenreihe = 8, FlaschenhalsEinzelflaecheStandardregen = Standardregen, KostradatensatzVollstaendig = KostraStatistik,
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
        // Name 064 uses
        Vollstaendig = alleEreignisseMitErgebnis
    }
}
