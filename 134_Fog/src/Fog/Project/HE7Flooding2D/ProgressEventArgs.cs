#nullable enable

namespace Fog.Project.HE7Flooding2D
{
    /// <summary>
    /// Delegate for handling progress events.
    /// </summary>
    /// <param name="args">The event arguments.</param>
    public delegate void ProgressEventHandler(ProgressEventArgs args);
}

namespace Fog.Project.HE7Flooding2D
{
    /// <summary>
    /// A progress report of a started process.
    /// </summary>
    public class ProgressEventArgs : System.EventArgs
    {
        public ProgressEventArgs(int processId_, int progress_)
        {
            ProcessId = processId_;
            Progress = progress_;
        }

        public int ProcessId { get; }

        public int Progress { get; }
    }
}
