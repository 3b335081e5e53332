// Added with the build: the about box and the problem report window FrmFront opens (Hilfe > Über,
// Extras > Problembericht), written from their callers.
using System.IO;
using System.Windows.Forms;
using Evdania.Gui.Controls;

namespace Evdania.Front
{
    /// <summary>
    /// Programmname und Version.
    /// </summary>
    internal class FrmAbout : Form
    {
        public FrmAbout(Form owner)
        {
            Text = owner.Text;
            Icon = owner.Icon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(360, 110);
            Controls.Add(new Label { Text = "HE-Simulation " + HelperClassGeneral.ProductVersion, AutoSize = true, Location = new System.Drawing.Point(12, 20) });
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(270, 72) };
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }

    /// <summary>
    /// Zeigt die Protokolldatei des Programms für einen Problembericht an den Support.
    /// </summary>
    internal class FrmProblembericht : Form
    {
        public FrmProblembericht(string strLogDatei)
        {
            Text = Path.GetFileName(strLogDatei);
            ClientSize = new System.Drawing.Size(700, 450);
            string inhalt = string.Empty;
            if (File.Exists(strLogDatei))
            {
                using (var fs = new FileStream(strLogDatei, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (var sr = new StreamReader(fs))
                {
                    inhalt = sr.ReadToEnd();
                }
            }
            Controls.Add(new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = inhalt });
        }
    }
}
