/*
 * Declares what a control exposes to EvdaniaControlManager handling: enabled state, colour, text,
 * bindings, and a SetNull reset.
 */
using System.Windows.Forms;

namespace Evdania.Gui.Forms
{
    public interface IEvdaniaControl
    {
        EvdaniaControlManager Manager { get; }

        bool Enabled { get; set; }

        System.Drawing.Color BackColor { get; set; }

        string Text { get; set; }

        ControlBindingsCollection DataBindings { get; }

        BindingContext BindingContext { get; set; }

        void SetNull();
    }
}
