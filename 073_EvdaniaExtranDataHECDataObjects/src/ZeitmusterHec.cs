using System.Collections.Generic;

namespace Evdania.Extran.Data.HECDataObjects
{
    /// <summary>
    /// HEC-Core Objekt für ein Zeitmuster (Faktoren je Stunde, Wochentag und Monat).
    /// </summary>
    [HEConnectUsable]
    public class ZeitmusterHec : ModellObjektHec
    {
        public List<double> FaktorStunde { get; set; }
        public List<double> FaktorStundeWochenende { get; set; }
        public List<double> FaktorWochentag { get; set; }
        public List<double> FaktorMonat { get; set; }
    }
}
