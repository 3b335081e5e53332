namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Geometrie eines Versickerungselements: Tabelle, Flächenfunktion, Rechteck (Breite, Länge, Höhe)
    /// oder Zylinder (Durchmesser).
    /// </summary>
    public enum EVersickerungselement
    {
        Tabelle = 0,
        FlaechenFunktion = 1,
        Rechteck = 2,
        Zylinder = 3,
        // Names the ISYBAU XML import and export (054) use (kinds of infiltration element)
        Rohr = 10, Teich = 11, Schacht = 12, Mulde_Teich = 13, Rohr_Rigole = 14, Kanal = 15, Speicher = 16, speicher = Speicher, Versickerungsgraben = 17, Versickerungsschacht = 18,
        // Names 064 uses
        Mulde = Mulde_Teich, Deckelhöhe = 19,
        // Names 055 uses
        SchachtZentral = Schacht, MuldeVersickerung = Mulde_Teich, SchachtAlternativ = Versickerungsschacht
    }
}
