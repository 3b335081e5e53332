namespace Evdania.Extran.Data.HECDataObjects
{
    /// <summary>
    /// HEC-Core Objekt für eine Bodenklasse (Infiltration).
    /// </summary>
    [HEConnectUsable]
    public class BodenklasseHec : ModellObjektHec
    {
        public double InfiltrationsrateAnfang { get; set; }
        public double InfiltrationsrateEnde { get; set; }
        public double InfiltrationsrateStart { get; set; }
        public double Rueckgangskonstante { get; set; }
        public double Regenerationskonstante { get; set; }
        public double? Saettigungswassergehalt { get; set; }
    }
}
