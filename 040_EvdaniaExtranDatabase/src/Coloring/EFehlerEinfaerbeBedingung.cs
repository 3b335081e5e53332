namespace Evdania.Extran.Database.Coloring
{
    /// <summary>Ergebnis der Prüfung einer Einfärbebedingung.</summary>
    public enum EFehlerEinfaerbeBedingung
    {
        EFehlerEinfaerbeBedingung_OK = 0,
        Ok = EFehlerEinfaerbeBedingung_OK,
        eOk = EFehlerEinfaerbeBedingung_OK,
        EFehlerEinfaerbeBedingung_Fehler_Ungueltige_BedingungsEinfaerbung = 1,
        KeineFarbeDefiniert = EFehlerEinfaerbeBedingung_Fehler_Ungueltige_BedingungsEinfaerbung,
        eKeineFarbeAngegeben = EFehlerEinfaerbeBedingung_Fehler_Ungueltige_BedingungsEinfaerbung,
        EFehlerEinfaerbeBedingung_Fehler_Keine_Reihe_Zum_Einfaerben = 2,
        KeinWertDefiniert = EFehlerEinfaerbeBedingung_Fehler_Keine_Reihe_Zum_Einfaerben,
        eKeinTextAngegeben = EFehlerEinfaerbeBedingung_Fehler_Keine_Reihe_Zum_Einfaerben
    }
}
