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
    }
}
