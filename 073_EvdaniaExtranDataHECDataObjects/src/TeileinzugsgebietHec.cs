namespace Evdania.Extran.Data.HECDataObjects
{
    /// <summary>
    /// HEC-Core Objekt für ein Teileinzugsgebiet (Trockenwetter).
    /// </summary>
    public class TeileinzugsgebietHec : ModellObjektHec
    {
        public double Einwohnerdichte { get; set; }
        public double Wasserverbrauch { get; set; }
        public double Stundenmittel { get; set; }
        public double Fremdwasseranteil { get; set; }
        public string Zeitmuster { get; set; }
    }
}
