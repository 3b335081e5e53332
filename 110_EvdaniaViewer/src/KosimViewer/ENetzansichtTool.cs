namespace Evdania.Viewer.KosimViewer
{
	/// <summary>
	/// Enum sagt aus, welches Tool aktiv ist und erlaubt die Steuerung
	/// </summary>
	enum ENetzansichtTool
	{
		/// <summary>
		/// Only one of these tools is active at a time.
		/// </summary>
		Default,
		RubberbandZoom,
		Pan
	};
}
