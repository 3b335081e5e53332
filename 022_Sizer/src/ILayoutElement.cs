/// <summary>
/// Layout element exposing padding, content size and bounds, and its child controls, plus a method
/// that runs one layout pass.
/// </summary>
internal interface ILayoutElement
{
	global::System.Windows.Forms.Padding Padding { get; }

	global::System.Drawing.Size ContentSize { get; }

	global::System.Drawing.Rectangle ContentBounds { get; }

	global::System.Windows.Forms.Control.ControlCollection ChildControls { get; }

	void PerformLayoutPass();
}
