/*
 * Declares typed retrieval of the selected objects and setting a selection, with a flag for
 * clearing the previous one.
 */
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gui.Forms
{
    public interface INetzansichtSelektion
    {

        List<T> GetListeSelektiert<T>() where T : EvdaniaObjektDO;

        void SelectElements(List<ModellObjektDO> listObj, bool bClear);
        
    }
}
