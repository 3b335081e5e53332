/*
 * Creates an EvdaniaColor from a color picker control, copying both the picker's color and its
 * color index when constructed.
 */
using Evdania.Basestructures;
using Evdania.Gui.Controls;

namespace Evdania.HE_Editor.Core.Coloring;

public class EvdaniaColorEx : EvdaniaColor
{
    public EvdaniaColorEx(CtrlColorPicker picker)
    {
        SetColor(picker);
    }

    /// <summary>
    /// Setzt <see cref="EvdaniaColor.Color"/> and <see cref="EvdaniaColor.ColorIndex"/>
    /// </summary>
    private void SetColor(CtrlColorPicker picker)
    {
        Color = picker.Color;
        ColorIndex = picker.ColorIndex;
    }
}
