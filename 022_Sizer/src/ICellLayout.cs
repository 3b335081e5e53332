/// <summary>
/// Layout context exposing a host control, a float scale, display and client rectangles, a settable
/// screen rectangle, and a Hashtable of extra properties.
/// </summary>
internal interface ICellLayout
{
	global::System.Windows.Forms.Control HostControl { get; }

	float Scale { get; }

	global::System.Drawing.Rectangle DisplayBounds { get; }

	global::System.Drawing.Rectangle ClientBounds { get; }

	global::System.Drawing.Rectangle ScreenBounds { get; set; }

	global::System.Collections.Hashtable Properties { get; }
}
