#nullable enable

namespace Fog.Project.HE7Flooding2D
{
    /// <summary>
    /// Delegate for handling interprocess data received events.
    /// </summary>
    /// <param name="args">The event arguments.</param>
    public delegate void InterprocessDataReceivedEventHandler(InterprocessDataReceivedEventArgs args);
}
