namespace Evdania.Extran.Database.Coloring
{
    /// <summary>
    /// Ergebnis der Prüfung einer Einfärbebedingung (IEinfaerbeBedingung.CheckBedingung).
    /// Die Namen der Aufrufer (079, 086) stehen je Fehler als Namen desselben Werts.
    /// </summary>
    public enum EFehlerEinfaerbeBedingung
    {
        Ok = 0,
        eOk = Ok,
        EFehlerEinfaerbeBedingung_OK = Ok,
        /// <summary>Keine Farbe angegeben</summary>
        KeineFarbeDefiniert = 1,
        eKeineFarbeAngegeben = KeineFarbeDefiniert,
        EFehlerEinfaerbeBedingung_Fehler_Ungueltige_BedingungsEinfaerbung = KeineFarbeDefiniert,
        /// <summary>Kein Wert (Text) angegeben</summary>
        KeinWertDefiniert = 2,
        eKeinTextAngegeben = KeinWertDefiniert,
        EFehlerEinfaerbeBedingung_Fehler_Keine_Reihe_Zum_Einfaerben = KeinWertDefiniert,
    }

    /// <summary>
    /// Ergebnis der Prüfung einer Einfärbung mit ihren Bedingungen (EinfaerbungenSetzen.CheckEinfaerbung).
    /// </summary>
    public enum EFehlerEinfaerbung
    {
        Ok = 0,
        KeineBedingungDefiniert = 1,
        BedingungFehlerhaft = 2,
    }
}
