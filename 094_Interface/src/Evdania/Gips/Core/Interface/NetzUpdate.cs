/*
 * Adapts an UpdateEntitiesDelegate to INetzUpdate, so any method with a matching signature can
 * serve as the update target.
 */
using Evdania.Extran.Data.DataObjects;
using System.Collections.Generic;

namespace Evdania.Gips.Core.Interface
{
    public class NetzUpdate : INetzUpdate
    {
        private UpdateEntitiesDelegate _delUpdateEntities;
        public NetzUpdate(UpdateEntitiesDelegate updateEntities)
        {
            this._delUpdateEntities = updateEntities;
        }

        public bool UpdateEntities(List<EvdaniaObjektDO> listEntities, bool redrawEntities)
        {
            // Passes both arguments on unchanged and returns the delegate's result.
            return _delUpdateEntities(listEntities, redrawEntities);
        }
    }
}
