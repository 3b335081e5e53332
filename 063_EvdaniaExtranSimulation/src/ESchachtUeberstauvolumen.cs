namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// The type of IParametersatzLangzeit.SchachtUeberstauvolumen. GlobaleVorgabe is the zero
    /// default.
    /// </summary>
    public enum ESchachtUeberstauvolumen
    {
        GlobaleVorgabe,
        IndividuelleVorgabe,
        OhneZulUeberstauvolumen,
        SchachtVerfuellt = GlobaleVorgabe,
        // Names 064 uses
        fixSchachtUeberstauvolumen = GlobaleVorgabe, neueErmittlungSchachtUeberstauvolumen = OhneZulUeberstauvolumen, VOLUMINA = IndividuelleVorgabe
    }
}
