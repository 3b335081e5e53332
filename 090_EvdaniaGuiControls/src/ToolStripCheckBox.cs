/*
 * Wraps a new WinForms CheckBox so it can be placed in a ToolStrip; the CheckBox property returns
 * that hosted control.
 */
using System.Windows.Forms;
using Evdania.Basestructures;

namespace Evdania.Gui.Controls
{
    internal class ToolStripCheckBox : System.Windows.Forms.ToolStripControlHost
    {
        public ToolStripCheckBox()
            : base(new CheckBox())
        {
        }

        public CheckBox CheckBox
        {
            get
            {
                return this.Control as CheckBox;
            }
        }
    }
}
