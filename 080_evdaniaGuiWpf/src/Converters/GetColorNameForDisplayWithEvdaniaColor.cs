/*
 * Callback that maps an EvdaniaColor to a display name.
 */
namespace evdania.Gui.Wpf.Converters;

using Evdania.Basestructures;

public delegate string GetColorNameForDisplayWithEvdaniaColor(EvdaniaColor evdaniaColor);
