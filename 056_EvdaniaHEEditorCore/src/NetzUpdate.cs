/*
 * Implements INetzUpdate by passing entity updates to the current network view owner.
 */
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Core.Interface;
using System.Collections.Generic;

namespace Evdania.HE_Editor.Core
{
    internal class NetzUpdate : INetzUpdate
    {
        public bool UpdateEntities(List<EvdaniaObjektDO> listEntities, bool redrawEntities)
        {
            // Returns false when no view owner is set.
            return EditorManager.Manager.NetzansichtOwner?.UpdateEntities(listEntities, redrawEntities) ?? false;
        }
    }
}
