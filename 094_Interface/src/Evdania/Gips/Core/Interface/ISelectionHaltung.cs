/*
 * Obtains one RohrDO asynchronously through a Task-returning GetHaltung method.
 */
using Evdania.Extran.Data.DataObjects;
using System.Threading.Tasks;

namespace Evdania.Gips.Core.Interface
{
    public interface ISelectionHaltung
    {
        Task<RohrDO> GetHaltung();
    }
}
