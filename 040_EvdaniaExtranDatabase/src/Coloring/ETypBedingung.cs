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
        Zahl = Wertebereich,
        ETypBedingung_Range = Wertebereich,
        Normal = Wertebereich,
        /// <summary>Aufzählungswert (Enum)</summary>
        Enum = 1,
        Auswahl = Enum,
        EnumSQL = Enum,
        /// <summary>Ja/Nein (Bool)</summary>
        Boolean = 2,
        Bool = Boolean,
        Logical = Boolean,
        /// <summary>Text (String60)</summary>
        String = 3,
        Text = String,
        eEnthaelt = String,
        ETypBedingung_String = String,
        Gruppe = 4,
        EnumVB = 5,
        Property = 8,
        Farbe = 9,
        VergleichGleich = 10,
        NEUE_BEDINGUNG = 11,
    }
}
