namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Storage shaft definition kind, numbered like EDrossel.
    /// </summary>
    public enum ESpeicherschacht
    {
        Funktional = 0,
        Tabellarisch = 1,
        Tabelle = Tabellarisch, FlaechenFunktion = Funktional, Rechteck = Funktional, QUADRATISCH = Funktional,
        // Names 084 uses
        Functional = Funktional, QTabelleTiefenvolumen = Tabellarisch, Detailiert = Tabellarisch,
        // Names the ISYBAU XML import and export (054) use
        gesetzt = Tabellarisch, VOLUMENKENNLINIE = Tabellarisch, Kegel = 2,
        // Names 064 uses
        Zylinder = Funktional, Gelaendehoehe = 3,
        // the storage manhole that keeps its own full-fill height (056's volume table)
        Schacht = 4
    }
}
