using System;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.Gips.Properties;

namespace Evdania.Gips
{
    /// <summary>
    /// GIPS's information window ("Ueber GIPS", GipsManager.ShowAboutDialog); no part held it. Written from its caller
    /// and the texts of this part (About…): product, version, file version of this plug-in, description.
    /// </summary>
    public class FrmAbout : Form
    {
        public FrmAbout()
        {
            Text = Resources.AboutText;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 160);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Text = Resources.AboutProdukt + ": " + HelperClassGeneral.ProductName + Environment.NewLine
                       + Resources.AboutVersion + ": " + HelperClassGeneral.ProductVersion + Environment.NewLine
                       + Resources.AboutDateiVersion + ": " + typeof(FrmAbout).Assembly.GetName().Version + Environment.NewLine
                       + Resources.AboutProgrammbeschreibung + Environment.NewLine
                       + HelperClassGeneral.CompanyName
            });
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
