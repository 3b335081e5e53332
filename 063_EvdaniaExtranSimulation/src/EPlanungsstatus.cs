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
        Bestand = Vorhanden,
        Beplant = Geplant, Neu = Geplant, ENTWURF = Geplant,
        Abgeschlossen = Fiktiv,
        // KnotenDO counts an edge as a transport element unless it is out of service or filled (OhneAuflage, VomHEC).
        Stillgelegt = AusserBetrieb, EPlanungsstatus_4 = AusserBetrieb, OhneAuflage = AusserBetrieb,
        Entfernt = Verfuellt, Abbruch = Verfuellt, EPlanungsstatus_5 = Verfuellt, VomHEC = Verfuellt,
        // Names 084 uses (DWA-M 150 status codes, HE6 and SWMM imports)
        Unbekannt = KeineAngabe,
        InBetrieb = Vorhanden, GueltigNachBerechnungVorhanden = Vorhanden,
        Neubau = Geplant, InPlanungBefindlich = Geplant, InBauBefindlich = Geplant,
        FICTICIOUS = Fiktiv, KnotenOhneKoordinaten = Fiktiv, Simuliert = Fiktiv,
        VerschlossenAbgemeldet = AusserBetrieb, aufgehoben = AusserBetrieb,
        // Names the ISYBAU XML import and export (054) use
        Beseitigt = Verfuellt, NichtInBetrieb = AusserBetrieb, SichtbarUngeprueft = 6, GEAENDERT = 7,
        // Names 064 uses
        Zubau = Geplant, Kassiert = Verfuellt, Zubau_Bestand = 8,
        // Names 097 uses
        KA_Null = KeineAngabe, KeineAngaben = KeineAngabe, Verfüllt = Verfuellt,
        // the status under which 056's manhole dialog locks the pressure-tight lid
        DependentStatus = 9
    }
}
