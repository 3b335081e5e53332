namespace Evdania.Extran.Database.Coloring
{
    /// <summary>Kategorie einer Einfärbung.</summary>
    public enum EKategorie
    {
        Bestand = 0,
        Ergebnis = 1,
        Flaechen = 2,
        Einzugsflaechen = 3,
        Netzverfolgung = 4,
        NETZ_VERFOLGUNG = Netzverfolgung,
        Flurstuecke = 5,
        Netzansicht = 6,
        Analyse = 7,
        Objektkarte = 8,
        Statistik = 9,
        PlanungAllg = 10,
        Makro = 11,
        AnAllen = 12,
        An = 13,
        Aus = 14,
        Selektierung = 15,
        Zustaende = 16,
        EinzelFlaeche = 17,
        EinzugsFlaeche = 18,
        Flurstueck = 19,
        StrAbl = 20,
        Kriterium = 21,
        Vordefiniert = 22,
        Netzobjekt = 23,
        Modell = 24,
        Oberfläche = 25,
        Punkte = 26,
        Symbole = 27,
        Haltungsstrang = 28,
        Haltung = 29
    }
}
