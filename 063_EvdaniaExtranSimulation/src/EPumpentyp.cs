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
        TabelleQNExtern = OffLine, ManuelleStufenregelung = OnLineWasserstand, LineareFunktionZustrom = OnLineWasserstandKontinuierlich, EINSCHALTHOEHE = OnLineWasserstand,
        // Names 084 uses: SWMM pump curves PUMP1..PUMP4 (Typ1..Typ4, L1..L4), Extran net file codes (T4, T6, T7; 0 unknown), HE6 types
        Unbekannt = 0,
        T7 = 7,
        Typ1 = OffLine, L1 = OffLine,
        Typ2 = OnLineWasserstand, L2 = OnLineWasserstand, Eins_aus = OnLineWasserstand,
        Typ3 = OnLineWasserstandKontinuierlich, L3 = OnLineWasserstandKontinuierlich, Kennlinienpumpe = OnLineWasserstandKontinuierlich,
        Typ4 = OnLineWasserstandsdifferenz, L4 = OnLineWasserstandsdifferenz, T4 = OnLineWasserstandsdifferenz,
        T6 = Control,
        Grundleitung = T7,
        // Names the ISYBAU XML import and export (054) use
        Wasserstandsdifferenz = OnLineWasserstandsdifferenz, DC_LINEAR = 20, DC_REGELN = 21, Kennlinie = 22, SCHALTPUNKTE = 23, SEGMENTKENNLINIE = 24,
        STEUERKENNLINIE_H = 25, Stufenlos = 26, Sumpfpumpe = 27, TypAusSumpfMitPegelkontrolliert = 28, TypKennlinieDefiniert = 29, TypKennlinieMitTip = 30, TypPegelkontrolliert = 31,
        // Name 064 uses
        Statischeffizienz = 32,
        // the fictive relief pump 056's fictive central basin wizard puts in place of a structure's outflow
        EntlastungFiktiv = 33
    }
}
