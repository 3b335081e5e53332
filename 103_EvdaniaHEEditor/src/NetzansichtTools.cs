using System;
using Northwoods.Go;

namespace Evdania.HE_Editor
{
	/// <summary>
	/// Represents an event which is raised when the extent of the net in view can change.
	/// </summary>
	internal delegate void NetExtentCouldBeChanged();

	/// <summary>
	/// Eventhandler-delegate for view tools
	/// </summary>
	internal delegate void ViewToolEvent(IGoTool sender, EventArgs e);
}
