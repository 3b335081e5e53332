using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.HECDataObjects
{
    /// <summary>
    /// HEC-Core Objekt für einen Schacht.
    /// </summary>
    [HEConnectUsable]
    public class SchachtHec : KnotenMitAussengebietHec
    {
        public double Deckelhoehe { get; set; }
        public double? Ueberstauflaeche { get; set; }
        public EKanalart Kanalart { get; set; }
        public bool DruckdichterDeckel { get; set; }
        public double? Oberflaeche { get; set; }
        public int? Durchmesser { get; set; }
    }
}
