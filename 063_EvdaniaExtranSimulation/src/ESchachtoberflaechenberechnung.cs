namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Automatisch is zero, so an unset value selects the computed surface.
    /// </summary>
    public enum ESchachtoberflaechenberechnung
    {
        Automatisch,
        GlobaleVorgabe,
        IndividuelleVorgabe,
        // Kind of the parameter extension file (084 ImportExtParExtension)
        OhneSchachtoberflaeche = 3
    }
}
