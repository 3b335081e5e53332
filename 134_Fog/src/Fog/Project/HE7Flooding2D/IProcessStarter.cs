#nullable enable

namespace Fog.Project.HE7Flooding2D
{
    /// <summary>
    /// Defines the types of processes that can be started.
    /// </summary>
    public enum EProcessType
    {
        /// <summary>The model generator process.</summary>
        ModelGenerator,
        /// <summary>The simulation process.</summary>
        Simulation,
        /// <summary>The clipper process.</summary>
        Clipper
    }

    /// <summary>
    /// Represents an interface for process starters.
    /// </summary>
    public interface IProcessStarter
    {
        /// <summary>
        /// Event triggered when the process reports a progress update.
        /// </summary>
        event ProgressEventHandler? ProgressChanged;

        /// <summary>
        /// Event triggered when the process reports a state change.
        /// </summary>
        event MessageEventHandler? StateChanged;

        /// <summary>
        /// Event triggered when the process reports an error.
        /// </summary>
        event MessageEventHandler? ErrorOccured;

        /// <summary>
        /// Event triggered when the process reports a warning.
        /// </summary>
        event MessageEventHandler? WarningOccured;

        /// <summary>
        /// Event triggered when geospatial data is received from the process.
        /// </summary>
        event GisEventHandler? GisData;

        /// <summary>
        /// Event triggered when the process finishes execution.
        /// </summary>
        event MessageEventHandler? Finished;

        /// <summary>
        /// Event triggered when the process exits (either with success or error).
        /// </summary>
        event MessageEventHandler? Exited;

        /// <summary>
        /// Starts the process.
        /// </summary>
        /// <param name="hide_">The window visibility flag.</param>
        /// <returns>True if the process starts successfully, false otherwise.</returns>
        bool Start(bool hide_ = true);

        /// <summary>
        /// Kills the process.
        /// </summary>
        void Kill();

        /// <summary>
        /// Gets a value indicating whether the process is currently running.
        /// </summary>
        bool IsRunning { get; }

        /// <summary>
        /// Gets the name of the process.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the process ID. Returns 0 if the process is not running.
        /// </summary>
        int Id { get; }
    }
}
