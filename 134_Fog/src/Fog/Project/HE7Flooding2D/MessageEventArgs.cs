#nullable enable

namespace Fog.Project.HE7Flooding2D
{
    /// <summary>
    /// Delegate for handling general message events.
    /// </summary>
    /// <param name="args">The event arguments.</param>
    public delegate void MessageEventHandler(MessageEventArgs args);
}
