namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Throttle definition kind: a function or a value table, with 0 as default.
    /// </summary>
    public enum EDrossel
    {
        Funktional = 0,
        Tabellarisch = 1,
        Konstant = Funktional, QSTabelle = Tabellarisch,
        // Names 084 uses (SWMM outlets)
        Functional = Funktional, Funktionen = Funktional, Tabelle = Tabellarisch,
        // the name 080's throttle editor uses
        Funktion = Funktional
    }
}
