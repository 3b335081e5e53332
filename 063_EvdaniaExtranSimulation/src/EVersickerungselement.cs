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
    }
}
