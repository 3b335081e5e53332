/// <summary>
/// Auto-resizer contract with an on/off switch and a font-resizing switch, raising font and control
/// resizing events.
/// </summary>
internal interface IAutoResizer
{
	bool Enabled { get; set; }

	bool ResizeFonts { get; set; }

	event global::C1.Win.Sizer.C1SizerLightEventHandler ResizingFont;

	event global::C1.Win.Sizer.C1SizerLightEventHandler ResizingControl;
}
