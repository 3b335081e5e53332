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
        // An allowed volume on top of the manhole's own (056's long-term result page)
        ZusaetzlichesVolumen = 3,
    }
}
