namespace Evdania.Extran.Data.HECDataObjects
{
    /// <summary>
    /// HEC-Core Objekt für eine Straße.
    /// </summary>
    [HEConnectUsable]
    public class StrasseHec : ModellObjektHec
    {
        public string Kuerzel { get; set; }
    }
}
