namespace Evdania.Coloring
{
    /// <summary>
    /// Objekttyp einer Einfärbung des alten Formats (Tabelle Einfaerbung, Spalte Typ):
    /// 0 Fläche, 1 Kante, 2 Knoten, 3 Gruppe. Gleichbedeutende Namen der Aufrufer stehen als
    /// zweiter Name desselben Werts.
    /// </summary>
    public enum Objecttype
    {
        Flaeche = 0,
        Kante = 1,
        Knoten = 2,
        Gruppe = 3,
        FlaechenAktuell = 4,
        KantenAktuell = 5,
        KnotenAktuell = 6,
        GruppeAktuell = 7,
    }

    /// <summary>
    /// Art der Bedingungen einer Einfärbung des alten Formats (Tabelle Einfaerbung, Spalte SpecParams):
    /// 0 Gruppe, 1 Auswahl, 2 Intervall, 3 Text (String30), 4 Ja/Nein. Gleichbedeutende Namen der
    /// Aufrufer stehen als zweiter Name desselben Werts.
    /// </summary>
    public enum SpecifiedParameter
    {
        Gruppe = 0,
        Auswahl = 1,
        Intervall = 2,
        String30 = 3,
        Boolean = 4,
        nurGruppierung = 5,
        normal = 6,
        Bereich = 7,
        PlanversionenVakanz = 8,
        Besonderheiten = 9,
        GanzeZahl = 10,
        NegPosFloatInterval = 11,
        BlockAllgemein = 12,
        BlockDetail = 13,
        NummerierungAllgemein = 14,
        NummerierungDetail = 15,
        Optiteil = 16,
        SecondParameter = 17,
        DefaultParameter = 18,
        SINGLE = 19,
        FROM_TO = 20,
        NO_PARAM = 21,
    }
}
