namespace Evdania.Extran.Database.Coloring
{
    /// <summary>
    /// Kategorie einer Einfärbung (Spalte Kategorie der Tabelle Einfaerbung2, als Zahl gespeichert).
    /// Geschrieben aus den Aufrufern in 079, 056 und 086; gleichbedeutende Namen der Aufrufer stehen
    /// als zweiter Name desselben Werts. Ergebnis, Kriterium, Netzobjekt und Modell sind die
    /// Kategorie der Ergebnisseite: die Kriterien der Ansichtsdefinition.
    /// </summary>
    public enum EKategorie
    {
        Bestand = 0,
        Ergebnis = 1,
        Flaechen = 2,
        Einzugsflaechen = 3,
        Netzverfolgung = 4,
        Flurstuecke = 5,
        Haltung = 6,
        Haltungsstrang = 7,
        Vordefiniert = 9,
        Oberfl = 12,
        Punkte = 13,
        StrAbl = 14,
        Symbole = 15,
        An = 16,
        AnAllen = 17,
        Aus = 18,
        Analyse = 19,
        Makro = 20,
        Netzansicht = 21,
        Objektkarte = 22,
        PlanungAllg = 23,
        Selektierung = 24,
        Statistik = 25,
        Zustaende = 26,
    }
}
