/*
 * Declares a colour picker with a short colour index and a ByLayer flag, which raises
 * ColorChanged.
 */
using System.ComponentModel;

namespace Evdania.Gui.Forms
{
    public interface IGipsColorPicker
    {
        bool ByLayer { get; set; }

        event PropertyChangedEventHandler? ColorChanged;

        short ColorIndex { get; set; }
    }
}
