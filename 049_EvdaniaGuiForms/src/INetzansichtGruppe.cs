using Evdania.Extran.Data.DataObjects;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Evdania.Gui.Forms
{
    public interface INetzansichtGruppe
      {
          /// <summary>
          /// filterProperty defaults to Name. SelectionAsIdList returns int ids instead of a
          /// string.
          /// </summary>
          string SelectionAsFilter(string className, string filterProperty = "Name");

        List<int> SelectionAsIdList(string className);
      
          /// <summary>
        /// Sets the selection of the given <paramref name="listElems">list of model objects</paramref> 
        /// </summary>
        /// <param name="listElems"></param>
        public Task SelectElements(List<ModellObjektDO> listElems);
      }
}
