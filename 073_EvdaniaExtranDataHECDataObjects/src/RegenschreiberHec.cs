namespace Evdania.Extran.Data.HECDataObjects
{
    /// <summary>
    /// HEC-Core Objekt für einen punktförmigen Regenschreiber.
    /// </summary>
    [HEConnectUsable]
    public class RegenschreiberHec : ModellObjektHec, IPunctualGeometryHec
    {
        public string Station { get; set; }
        public double? XKoordinate { get; set; }
        public double? YKoordinate { get; set; }
        public double? ZKoordinate { get; set; }
    }
}
