namespace Evdania.Extran.Database.Coloring
{
    /// <summary>
    /// Ergebnis der Prüfung einer Einfärbebedingung (IEinfaerbeBedingung.CheckBedingung).
    /// Die Namen der Aufrufer (079, 086) stehen je Fehler als Namen desselben Werts.
    /// </summary>
    public enum EFehlerEinfaerbeBedingung
    {
        Ok = 0,
        /// <summary>Keine Farbe angegeben</summary>
        KeineFarbeDefiniert = 1,
        /// <summary>Kein Wert (Text) angegeben</summary>
        KeinWertDefiniert = 2,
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
