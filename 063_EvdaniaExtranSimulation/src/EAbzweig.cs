namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// Branch structure kinds; values are explicit so stored or exchanged numbers keep their
    /// meaning.
    /// </summary>
    public enum EAbzweig
    {
        Ueberfluss = 0,
        Abschlag = 1,
        Tabellarisch = 2,
        Wehr = 3,
        // Names 084 uses (SWMM divider kinds)
        Overflow = Ueberfluss, Ueberlauf = Ueberfluss, Cutoff = Abschlag, Pegelueberlauf = Abschlag,
        Tabular = Tabellarisch, Tabelle = Tabellarisch, Weir = Wehr, Ueberlaufsegment = Wehr,
    }
}
