/*
 * Obtains one KnotenDO asynchronously through a Task-returning GetKnoten method.
 */
using Evdania.Extran.Data.DataObjects;
using System.Threading.Tasks;

namespace Evdania.Gips.Core.Interface
{
    public interface ISelectionKnoten
    {
        Task<KnotenDO> GetKnoten();
    }
}
