/*
 * Contract for updating a list of EvdaniaObjektDO entities, with an optional redraw flag.
 */
using Evdania.Extran.Data.DataObjects;
using System.Collections.Generic;

namespace Evdania.Gips.Core.Interface
{
    public interface INetzUpdate
    {
        bool UpdateEntities(List<EvdaniaObjektDO> listEntities, bool redrawEntities);
    }
}
