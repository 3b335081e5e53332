namespace Evdania.Extran.Data.HECDataObjects
{
    /// <summary>
    /// HEC-Core Objekt für einen Abflussparametersatz; hat einen eigenen Platz in EFillingOrder.
    /// </summary>
    public class AbflussParameterHec : ModellObjektHec
    {
    }
}
