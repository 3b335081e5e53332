/*
 * Implements ISelectionKnoten by returning the node selected in the network view as a KnotenDO.
 */
using System.Threading.Tasks;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Core.Interface;

namespace Evdania.HE_Editor.Core
{
    internal class SelectionKnoten : ISelectionKnoten
    {
        public async Task<KnotenDO> GetKnoten()
        {
            // Returns null when the selected node is not a KnotenDO.
            return await EditorManager.Manager.NetzansichtOwner.GetSelectedNode() as KnotenDO;
        }
    }
}
