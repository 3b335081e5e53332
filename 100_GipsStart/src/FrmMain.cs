/*
 * Starts the form compact by hiding option-group controls tagged "Extended" and shrinking the
 * height; the context-menu item later reveals them once and restores the height.
 */
using System;
using System.Windows.Forms;

namespace Gips.Start
{
    public partial class FrmMain : Form
    {
        private bool Extended { get; set; }

        private int ExtendedDiff = 296;

        public FrmMain()
        {
            Extended = false;
            InitializeComponent();

            foreach (Control c in grpStartOptionen.Controls)
            {
                c.Visible = c.Tag?.ToString() != "Extended";
            }

            this.Height -= ExtendedDiff;

        }

        private void ErweiterteOptionenToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Without this guard, repeated clicks would grow the window by another ExtendedDiff
            // each time.
            if (Extended)
                return;

            Extended = true;

            foreach (Control c  in grpStartOptionen.Controls)
            {
                c.Visible = true;
            }

            this.Height += ExtendedDiff;
        }
    }
}
