/*
 * Callback that returns a short color index from two flags and an optional preset.
 */
namespace evdania.Gui.Wpf.Controls;

public delegate short GetAciColor(bool onlyAci, bool byLayer, short? preset);
