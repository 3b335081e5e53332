/*
 * Declares a contract that returns lists typed to any EvdaniaObjektDO-derived type.
 */
using System.Collections.Generic;

using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor
{
    public interface INetzansichtSelektion
    {
        /// <summary>
        /// The caller picks T, so one implementation serves every derived object type.
        /// </summary>
        List<T> GetListeSelektiert<T>() where T : EvdaniaObjektDO;
    }
}
