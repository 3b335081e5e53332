using Evdania.Gui.Forms;
using Evdania.Gips.LangzeitThemenplan.controls;

namespace Evdania.Gips
{
    /// <summary>
    /// The GIPS colour picker that GipsManager.GetGipsColorPicker hands out; no part held it. It is this part's AutoCAD
    /// colour picker CtrlColorPicker2 under 049's IGipsColorPicker (by layer, colour index, ColorChanged), which its
    /// base CtrlColorPicker already implements.
    /// </summary>
    public class UcGipsColorPicker : CtrlColorPicker2, IGipsColorPicker
    {
    }
}
