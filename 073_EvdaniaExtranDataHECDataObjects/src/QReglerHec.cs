namespace Evdania.Extran.Data.HECDataObjects
{
    /// <summary>
    /// HEC-Core Objekt für einen Abflussregler.
    /// </summary>
    [HEConnectUsable]
    public class QReglerHec : RohrHec
    {
        public double Aenderungsmass { get; set; }
        public double Maximum { get; set; }
        public double? MaxRueckfluss { get; set; }
        public bool MaxRueckflussWieDurchfluss { get; set; }
    }
}
