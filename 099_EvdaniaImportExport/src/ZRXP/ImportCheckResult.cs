/*
 * Outcome of checking or reading a file: a message, whether import can go ahead, a series, and
 * event bounds defaulting to MinValue and MaxValue.
 */
using System;
using Evdania.ImportExport.Adapters;

#nullable enable
namespace Evdania.ImportExport.ZRXP
{
    public class ImportCheckResult : IImportFileCheckResult
    {
        public String? Message { get; set; }
        public bool IsImportPossible { get; set; }
        public RegenreiheAdapter Regenreihe { get; set; } = new RegenreiheAdapter();
        public DateTime EventStart { get; set; } = DateTime.MinValue;
        public DateTime EventEnd { get; set; } = DateTime.MaxValue;        
    }
}
