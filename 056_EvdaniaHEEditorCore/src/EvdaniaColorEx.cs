using Evdania.Gui.Controls;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Wraps a colour picked in the grid's picker as a EvdaniaColor, copying both the colour and
    /// its palette index.
    /// </summary>
    public class EvdaniaColorEx : EvdaniaColor
    {
        public EvdaniaColorEx(CtrlColorPicker picker)
        {
            SetColor(picker);
        }

        private void SetColor(CtrlColorPicker picker)
        {
            this.Color = picker.Color;
            this.ColorIndex = picker.ColorIndex;

        }
    }
}
