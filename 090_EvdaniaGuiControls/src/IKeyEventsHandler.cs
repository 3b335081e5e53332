using System.Windows.Forms;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Interface für KeyEvents-Methoden in Evdania.Gui.Controls.KeyEventsHandler, die hier nur delegiert werden!
    /// </summary>
    public interface IKeyEventsHandler
    {
        /// <summary>
        /// Write-only switch that changes how the delegated key handlers behave.
        /// </summary>
        bool IsGips { set; }
        /// <summary>
        /// Handlers to attach to a control's key events.
        /// </summary>
        KeyEventHandler KeyUpEventHandler { get; }
        KeyPressEventHandler KeyPressEventHandler { get; }
        KeyEventHandler KeyDownEventHandler { get; }
    }
}
