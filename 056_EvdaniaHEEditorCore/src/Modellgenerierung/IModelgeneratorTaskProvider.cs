/*
 * Defines how a caller obtains a Task for a given parameter set.
 */
namespace Evdania.HE_Editor.Core.Modellgenerierung;

using System.Threading.Tasks;

using Evdania.Extran.Data.DataObjects;

public interface IModelgeneratorTaskProvider
{
    Task GetCreateModelTask(ModellgeneratorparametersatzDO parametersatz);
}
