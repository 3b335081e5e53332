using System;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Gui.Controls;

namespace Evdania.HE_Editor
{
    /// <summary>
    /// The editor's information window (Help > Info); no part held it. Written from the main window's call (shown as
    /// a dialog), as 110's viewer window: product, version, company.
    /// </summary>
    public class FrmAbout : Form
    {
        public FrmAbout()
        {
            Text = "Info";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 140);
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Text = HelperClassGeneral.ProductName + Environment.NewLine
                       + (HelperClassGeneral.ProductVersion != null ? HelperClassGeneral.ProductVersion.ToString() : string.Empty) + Environment.NewLine
                       + HelperClassGeneral.CompanyName
            });
        }
    }
}
