namespace Evdania.Extran.Data.HECDataObjects
{
    /// <summary>
    /// HEC-Core Objekt für eine Stoffgröße.
    /// </summary>
    [HEConnectUsable]
    public class StoffgroesseHec : ModellObjektHec
    {
    }
}
