/*
 * Result of an import check: whether the import can proceed, a message, the event time span and
 * the rain series.
 */
using System;
using Evdania.ImportExport.Adapters;

namespace Evdania.ImportExport
{
    public interface IImportFileCheckResult
    {
        DateTime EventStart { get; }

        DateTime EventEnd { get; }

        bool IsImportPossible { get; }

        string Message { get; }

        RegenreiheAdapter Regenreihe { get; }
    }
}
