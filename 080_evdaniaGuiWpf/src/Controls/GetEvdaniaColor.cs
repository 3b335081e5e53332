/*
 * Callback that returns an EvdaniaColor from two flags and a preset color.
 */
using Evdania.Basestructures;

namespace evdania.Gui.Wpf.Controls;

public delegate EvdaniaColor GetEvdaniaColor(bool onlyAci, bool byLayer, EvdaniaColor preset);
