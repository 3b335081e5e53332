using System.Collections.Generic;

namespace Evdania.Extran.Data.HECDataObjects
{
    /// <summary>
    /// HEC-Core Objekt für ein Sonderprofil mit seiner Tabelle aus Höhe und Breite.
    /// </summary>
    [HEConnectUsable]
    public class SonderprofilHec : ModellObjektHec
    {
        public bool Geschlossen { get; set; }
        public bool Normiert { get; set; }
        public string Kurzbezeichnung { get; set; }
        public List<KeyValuePairHec<double, double>> Tabelle { get; set; }
    }
}
