using System;
using Evdania.Business.Framework;

namespace Evdania.HE2D.CouplingInterface
{
    /// <summary>
    /// Interface that has to be implemented by independent modules that may be coupled with other models.
    /// </summary>
    public interface ICouplingModule
    {
        /// <summary>
        /// Identifies the module, e.g. as the source of its balance entries.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Name of the project
        /// </summary>
        string Jobname { get; set; }

        /// <summary>
        /// Time intervals for printing, tracing in seconds (out<0 means absolute initial time)
        /// </summary>
        double PrintInterval { get; set; }

        // Communication:
        void InitModule();

        void WriteInitialExchangeTableData();

        void ReadData();

        void InitSim(DateTime simulationStart, double simulationDuration, string rainFileName);

        /// <summary>
        /// Returns the time of the next exchange, given the engine's current time; SimulateToTime
        /// then advances the module to it.
        /// </summary>
        double GetNextExchangeTimestep(double currentEngineTime);

        /// <summary>
        /// Advances the module's own simulation up to time t.
        /// </summary>
        void SimulateToTime(double t);

        void WriteBalanceData();

        void TerminateSimulation();

        /// <summary>
        /// Text of the most recent error, for the engine to report.
        /// </summary>
        string GetLastError();

        /// <summary>
        /// Sets a delegate that takes a validation result which can be handled by the engine.
        /// </summary>
        void SetMessageDelegate(Action<ValidateResult> callback);

        /// <summary>
        /// Occurs when validate is invoked
        /// </summary>
        event EventHandler Validated;

    }
}
