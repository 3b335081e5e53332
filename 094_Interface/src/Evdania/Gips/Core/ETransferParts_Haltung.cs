namespace Evdania.Gips.Core
{
    /// <summary>
    /// Was beim Übertragen von einer Haltung auf eine andere übernommen wird.
    /// </summary>
    public enum ETransferParts_Haltung
    {
        Einzelflaechen,
        Haltungsflaechen,
        Einzugsflaechen,
        TWEinzugsflaechen,
        Flurstuecke,
        Kanalart,
        Profiltyp,
        Profilhoehe,
        Profilbreite,
        Materialart,
        Rauheit,
        Wanddicke,
        Kommentar,
        Zusatztext1,
        Zusatztext2,
        Strasse,
        Einzeleinleiter,
        Siedlungstyp,
        TWEinzugsgebietHa,
        Gruppen,
        Bauwerke,
        Rwbs,
        Planungsstatus,
        System,
        Rueckstauklappe,
        GIPSKonfiguration
    }
}
