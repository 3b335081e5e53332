namespace Evdania.Extran.Data.HECDataObjects
{
    /// <summary>
    /// HEC-Core Objekt für einen Wasserstandsregler.
    /// </summary>
    [HEConnectUsable]
    public class HReglerHec : RohrHec
    {
        public double Aenderungsmass { get; set; }
        public double Maximum { get; set; }
    }
}
