/*
 * Adds task-based check and read methods to the synchronous importer. Each returns an
 * IImportFileCheckResult instead of using out parameters.
 */
using Evdania.ImportExport.Adapters;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Evdania.ImportExport
{
    /// <summary>
    /// Erweiterung des synchronen IRegenImporters um asynchrone Methoden
    /// </summary>
    public interface IRegenAsyncImporter : IRegenImporter
    {
        Task<IImportFileCheckResult> CanImportFileAsync(RegenreiheAdapter regenreihe);

        /// <summary>
        /// Checks a list of rain events together rather than a single series.
        /// </summary>
        Task<IImportFileCheckResult> CanImportMultipleEventsFromFileAsync(List<IRainEvent> events);

        Task<IImportFileCheckResult> ReadFileAsync(List<IRainEvent> events);
    }
}
