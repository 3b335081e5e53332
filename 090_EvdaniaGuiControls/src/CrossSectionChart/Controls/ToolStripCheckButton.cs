/*
 * Makes a toolbar button act as one option of a group: with CheckOnClick, a click on an already
 * checked button is ignored, so clicking it cannot uncheck it.
 */
using System;
using System.Windows.Forms;

namespace Evdania.Gui.Controls.CrossSectionChart.Controls
{
    public class ToolStripCheckButton : ToolStripButton
    {
        public ToolStripCheckButton()
        {
            CheckOnClick = true;
        }

        protected override void OnClick(EventArgs e)
        {
            if (CheckOnClick)
            {
                if(!Checked)
                    base.OnClick(e);
            }
            else
            {
                base.OnClick(e);
            }
        }
    }
}
