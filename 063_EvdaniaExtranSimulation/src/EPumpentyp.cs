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
        // Names 084 uses: Extran net file code T7, 0 unknown
        Unbekannt = 0,
        T7 = 7,
        // Names the ISYBAU XML import and export (054) use
        DC_LINEAR = 20, DC_REGELN = 21, Kennlinie = 22, SCHALTPUNKTE = 23, SEGMENTKENNLINIE = 24,
        STEUERKENNLINIE_H = 25, Stufenlos = 26, Sumpfpumpe = 27, TypAusSumpfMitPegelkontrolliert = 28, TypKennlinieDefiniert = 29, TypKennlinieMitTip = 30, TypPegelkontrolliert = 31,
        // Name 064 uses
        Statischeffizienz = 32,
        // the fictive relief pump 056's fictive central basin wizard puts in place of a structure's outflow
        EntlastungFiktiv = 33
    }
}
