namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Bilanzkategorien der Stofffrachten eines Knotens (AbgabefrachtProtokoll): Zufluss und Abfluss.
    /// </summary>
    public enum EMWABilanz
    {
        EinsSonstige = 0,
        RisoAbflussAus = 1
    }
}
