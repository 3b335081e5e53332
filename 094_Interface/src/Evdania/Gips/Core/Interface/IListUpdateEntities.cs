/*
 * Exposes a getter-only list of EvdaniaObjektDO entities to implementers.
 */
using Evdania.Extran.Data.DataObjects;
using System.Collections.Generic;

namespace Evdania.Gips.Core.Interface
{
    public interface IListUpdateEntities
    {
        List<EvdaniaObjektDO> ListUpdateEntities { get; }
    }
}
