namespace Evdania.Extran.Database.Coloring
{
    /// <summary>Art der Bedingungen einer Einfärbung.</summary>
    public enum ETypBedingung
    {
        VergleichGleich = 0,
        Intervall = 1,
        Wertebereich = 2,
        ETypBedingung_Range = Wertebereich,
        String = 3,
        ETypBedingung_String = String,
        String60 = 4,
        Text = 5,
        Boolean = 6,
        Bool = Boolean,
        Enum = 7,
        Enumeration = 8,
        EnumVB = 9,
        EnumSQL = 10,
        Gruppe = 11,
        Farbe = 12,
        Auswahl = 13,
        Zahl = 14,
        Logical = 15,
        Normal = 16,
        Property = 17,
        eEnthaelt = 18,
        NEUE_BEDINGUNG = 19
    }
}
