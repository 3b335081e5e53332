using Evdania.Basestructures;

namespace Evdania.Extran.Data.HECDataObjects
{
    /// <summary>
    /// Adds no members. It is the common base of NotizHec and ElementHec, while RisikoklasseHec
    /// derives from EvdaniaObjektDOHec directly.
    /// </summary>
    public class ModellObjektHec : EvdaniaObjektDOHec
    {
    }
}
