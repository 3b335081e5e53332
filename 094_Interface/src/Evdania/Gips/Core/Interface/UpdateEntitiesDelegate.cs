/*
 * The signature that NetzUpdate wraps: an entity list and a redraw flag, returning bool.
 */
using Evdania.Extran.Data.DataObjects;
using System.Collections.Generic;

namespace Evdania.Gips.Core.Interface
{
    public delegate bool UpdateEntitiesDelegate(List<EvdaniaObjektDO> list, bool redrawEntities);
}
