namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// KeineAngabe is 0, so an unset field reads as "no information".
    /// </summary>
    public enum EPlanungsstatus
    {
        KeineAngabe = 0,
        Vorhanden = 1,
        Geplant = 2,
        Fiktiv = 3,
        AusserBetrieb = 4,
        Verfuellt = 5,
        // Names the ISYBAU XML import and export (054) use
        SichtbarUngeprueft = 6, GEAENDERT = 7,
        // Names 064 uses
        Zubau_Bestand = 8,
        // the status under which 056's manhole dialog locks the pressure-tight lid
        DependentStatus = 9
    }
}
