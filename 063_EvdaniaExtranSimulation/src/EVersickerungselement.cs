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
        Rohr = 10, Teich = 11, Schacht = 12, Mulde_Teich = 13, Rohr_Rigole = 14, Kanal = 15, Speicher = 16, Versickerungsgraben = 17, Versickerungsschacht = 18,
        // Names 064 uses
        Deckelhöhe = 19,
    }
}
