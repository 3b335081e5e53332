namespace Evdania.Extran.Database.Coloring
{
    /// <summary>
    /// Art der Bedingungen einer Einfärbung (Spalte TypBedingung der Tabellen Einfaerbung2 und
    /// EinfaerbeBedingung2). Geschrieben aus den Aufrufern; gleichbedeutende Namen der Aufrufer
    /// stehen als zweiter Name desselben Werts. Eine Einfärbung der Ansichtsdefinition ohne Enum
    /// (Normal) ist ein Wertebereich, eine mit Enum oder EnumSQL wird über ihre SQL-Abfrage gewählt.
    /// </summary>
    public enum ETypBedingung
    {
        /// <summary>Wertebereich Von bis Bis</summary>
        Wertebereich = 0,
        /// <summary>Aufzählungswert (Enum)</summary>
        Enum = 1,
        /// <summary>Ja/Nein (Bool)</summary>
        Boolean = 2,
        /// <summary>Text (String60)</summary>
        String = 3,
        Gruppe = 4,
        EnumVB = 5,
        Property = 8,
        Farbe = 9,
        VergleichGleich = 10,
        NEUE_BEDINGUNG = 11,
    }
}
