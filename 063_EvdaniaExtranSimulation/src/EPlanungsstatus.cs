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
        Neu = Geplant, ENTWURF = Geplant,
        Abgeschlossen = Fiktiv,
        // KnotenDO counts an edge as a transport element unless it is out of service or filled (OhneAuflage, VomHEC).
        EPlanungsstatus_4 = AusserBetrieb, OhneAuflage = AusserBetrieb,
        Entfernt = Verfuellt, Abbruch = Verfuellt, EPlanungsstatus_5 = Verfuellt, VomHEC = Verfuellt,
        // Names 084 uses (DWA-M 150 status codes, HE6 and SWMM imports)
        GueltigNachBerechnungVorhanden = Vorhanden,
        Neubau = Geplant, InBauBefindlich = Geplant,
        KnotenOhneKoordinaten = Fiktiv, Simuliert = Fiktiv,
        VerschlossenAbgemeldet = AusserBetrieb, aufgehoben = AusserBetrieb,
        // Names the ISYBAU XML import and export (054) use
        Beseitigt = Verfuellt, SichtbarUngeprueft = 6, GEAENDERT = 7,
        // Names 064 uses
        Zubau = Geplant, Kassiert = Verfuellt, Zubau_Bestand = 8,
        // the status under which 056's manhole dialog locks the pressure-tight lid
        DependentStatus = 9
    }
}
