using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gips.Core
{
    /// <summary>
    /// Befehl zum Übertragen von Eigenschaften und zugeordneten Objekten von einem Objekt auf ein anderes.
    /// </summary>
    public interface ICmdObjekteUebertragen
    {
        List<ICheckedGrouping> ObjekteUebertragenGroupings { get; }
        string Message { get; set; }
        bool Check(object source, object target);
        bool Uebertragen(object source, object target, out List<EvdaniaObjektDO> changedObjects);
    }
}
