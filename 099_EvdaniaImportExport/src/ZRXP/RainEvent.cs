/*
 * Holds one event parsed from a ZRXP file: its header fields, the series its values go into, its
 * time bounds, and station and gauge names.
 */
using System;
using Evdania.ImportExport.Adapters;

#nullable enable

namespace Evdania.ImportExport.ZRXP
{
    public class RainEvent : IRainEvent
    {
        public DateTime EventStart { get; set; }

        public DateTime EventEnd { get; set; }

        public ZrxpFileHeader Header { get; set; } = new ZrxpFileHeader();

        public RegenreiheAdapter Regenreihe { get; set; } = new RegenreiheAdapter();

        public string? StationName { get; set; }

        public string? RaingaugeName { get; set; }
    }
}
