#nullable enable

using evdania.he2d;

namespace Fog.Project.HE7Flooding2D
{
    /// <summary>
    /// Delegate for handling GIS data events.
    /// </summary>
    /// <param name="args">The event arguments.</param>
    public delegate void GisEventHandler(GisEventArgs args);
}
