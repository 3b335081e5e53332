#nullable enable

namespace Fog.Project.HE7Flooding2D
{
    /// <summary>
    /// Delegate for handling progress events.
    /// </summary>
    /// <param name="args">The event arguments.</param>
    public delegate void ProgressEventHandler(ProgressEventArgs args);
}
