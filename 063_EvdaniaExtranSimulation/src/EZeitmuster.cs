namespace Evdania.Extran.Simulation
{
    /// <summary>
    /// An unset value reads as Monat, the member with value zero.
    /// </summary>
    public enum EZeitmuster
    {
        Monat,
        Wochentag,
        StundeAmTag,
        StundeAmWochenende,
        Stunde = StundeAmTag, StundeWe = StundeAmWochenende,
        // Names 084 uses (SWMM patterns DAILY, WEEKEND)
        Tag = Wochentag, Wochenende = StundeAmWochenende, Tagesganglinie = StundeAmWochenende
    }
}
