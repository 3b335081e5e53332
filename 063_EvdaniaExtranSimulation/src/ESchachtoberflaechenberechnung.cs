namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Automatisch is zero, so an unset value selects the computed surface.
    /// </summary>
    public enum ESchachtoberflaechenberechnung
    {
        Automatisch,
        GlobaleVorgabe,
        IndividuelleVorgabe
    }
}
