/*
 * Callback that maps a short color index to a display name.
 */
namespace evdania.Gui.Wpf.Converters;

public delegate string GetColorNameForDisplayWithAciColor(short indexColor);
