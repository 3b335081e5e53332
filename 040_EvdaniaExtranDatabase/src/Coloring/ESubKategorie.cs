namespace Evdania.Extran.Database.Coloring
{
    /// <summary>
    /// Unterkategorie einer Einfärbung: welche Objekte eingefärbt werden (Spalte SubKategorie der
    /// Tabelle Einfaerbung2, als Zahl gespeichert). Geschrieben aus den Aufrufern; gleichbedeutende
    /// Namen der Aufrufer stehen als zweiter Name desselben Werts.
    /// </summary>
    public enum ESubKategorie
    {
        Keine = 0,
        Kante = 1,
        Knoten = 2,
        Flaeche = 3,
        Gruppe = 4,
        Einzelfl = 5,
        EinzugsFl = 6,
        Strassenablauf = 7,
        Netzverfolgung = 8,
        Menge = 9,
        Fracht = 10,
        HaltungsAbschnitt = 11,
        AufnehmKanal = 12,
        AufnehmLeitung = 13,
        Kosim = 14,
        Oberfl = 15,
        Punkte = 16,
        Symbole = 18,
        TRANSPORT_ELEMENT = 19,
        Teilgebiet = 20,
        BestandAutoColor = 21,
        BestandForReal = 22,
        BestandGruppe = 23,
        Geschwindigkeit = 24,
        KanteRegenschreiberzuordnung = 25,
        Katasterflaeche = 26,
        Netzverknuepfung = 27,
        Objektart = 28,
        Temperatur = 29,
        Wasserstand = 30,
        EinsatzKnoten = 31,
        Link = 32,
        FARBE_RW_KANTE = 33,
        FARBE_RW_KNOTEN = 34,
        FARBE_RW_FLAECHE = 35,
        FARBE_RW_EINZUGSFLAECHE = 36,
        FARBE_RW_FLURSTUECK = 37,
    }
}
