using System;
using Evdania.ImportExport.Adapters;

namespace Evdania.ImportExport
{
    /// <summary>
    /// One rain event within a series, identified by station and rain gauge.
    /// </summary>
    public interface IRainEvent
    {
        /// <summary>
        /// Rainfall series to import
        /// </summary>
        RegenreiheAdapter Regenreihe { get; }

        /// <summary>
        /// Event start
        /// </summary>
        DateTime EventStart { get; }

        /// <summary>
        /// Event end
        /// </summary>
        DateTime EventEnd { get; }

        /// <summary>
        /// Station name
        /// </summary>
        string StationName { get; }

        /// <summary>
        /// Raingauge name
        /// </summary>
        string RaingaugeName { get; }
    }
}
