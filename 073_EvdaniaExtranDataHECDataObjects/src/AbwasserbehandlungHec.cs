namespace Evdania.Extran.Data.HECDataObjects
{
    /// <summary>
    /// HEC-Core Objekt für eine Abwasserbehandlung; hat einen eigenen Platz in EFillingOrder.
    /// </summary>
    public class AbwasserbehandlungHec : ModellObjektHec
    {
    }
}
