namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Starts at 1, so 0 is not a named mode.
    /// </summary>
    public enum EPumpentyp
    {
        OffLine = 1,
        OnLineWasserstand = 2,
        OnLineWasserstandKontinuierlich = 3,
        OnLineWasserstandsdifferenz = 4,
        Ideal = 5,
        Control = 6,
        TabelleQNExtern = OffLine, ManuelleStufenregelung = OnLineWasserstand, LineareFunktionZustrom = OnLineWasserstandKontinuierlich, EINSCHALTHOEHE = OnLineWasserstand
    }
}
