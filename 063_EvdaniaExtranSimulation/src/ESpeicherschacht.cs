namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Storage shaft definition kind, numbered like EDrossel.
    /// </summary>
    public enum ESpeicherschacht
    {
        Funktional = 0,
        Tabellarisch = 1,
        // Names the ISYBAU XML import and export (054) use
        Kegel = 2,
        // Names 064 uses
        Gelaendehoehe = 3,
        // the storage manhole that keeps its own full-fill height (056's volume table)
        Schacht = 4
    }
}
