/*
 * Implements ISelectionHaltung by returning the link selected in the network view as a pipe.
 */
using System.Threading.Tasks;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Core.Interface;

namespace Evdania.HE_Editor.Core
{
    internal class SelectionHaltung : ISelectionHaltung
    {
        public async Task<RohrDO> GetHaltung()
        {
            // Returns null when the selected link is not a RohrDO.
            return await EditorManager.Manager.NetzansichtOwner.GetSelectedLink() as RohrDO;
        }
    }
}
