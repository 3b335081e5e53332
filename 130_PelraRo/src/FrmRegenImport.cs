using System;
using System.Drawing;
using System.Windows.Forms;
using PelraRo.Properties;

namespace PelraRo
{
    /// <summary>
    /// Dialog des Regenimports: die Dateien (Filter 1: Regendateien, 2: UVF-Dateien), ob der Regenschreiber
    /// aktualisiert wird und ob die UVF-Werte eine Summenlinie sind.
    /// </summary>
    public class FrmRegenImport : Form
    {
        private readonly TextBox txtDateien;
        private readonly CheckBox chkRegenschreiber;
        private readonly CheckBox chkSummenlinie;
        private readonly Button btnOk;

        public FrmRegenImport()
        {
            Text = Resource.RegenImport;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(460, 140);
            txtDateien = new TextBox { ReadOnly = true, Location = new Point(10, 12), Size = new Size(340, 20) };
            Button btnDurchsuchen = new Button { Text = Resource.Durchsuchen, Location = new Point(355, 10), Size = new Size(95, 25) };
            btnDurchsuchen.Click += btnDurchsuchen_Click;
            chkRegenschreiber = new CheckBox { Text = Resource.RegenschreiberAktualisieren, Location = new Point(10, 45), Size = new Size(300, 20) };
            chkSummenlinie = new CheckBox { Text = Resource.Summenlinie, Location = new Point(10, 70), Size = new Size(300, 20) };
            btnOk = new Button { Text = "OK", Location = new Point(270, 105), Size = new Size(85, 25), DialogResult = DialogResult.OK, Enabled = false };
            Button btnAbbrechen = new Button { Text = Resource.AssistentAbbrechen, Location = new Point(365, 105), Size = new Size(85, 25), DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { txtDateien, btnDurchsuchen, chkRegenschreiber, chkSummenlinie, btnOk, btnAbbrechen });
            AcceptButton = btnOk;
            CancelButton = btnAbbrechen;
            FileNames = new string[0];
            FilterIndex = 1;
        }

        public string[] FileNames { get; private set; }

        public int FilterIndex { get; private set; }

        public bool UpdateRegenschreiber
        {
            get { return chkRegenschreiber.Checked; }
        }

        public bool Summenlinie
        {
            get { return chkSummenlinie.Checked; }
        }

        private void btnDurchsuchen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog { Multiselect = true, Filter = Resource.RegenImportFilter, FilterIndex = FilterIndex })
            {
                if (dlg.ShowDialog(this) != DialogResult.OK)
                    return;
                FileNames = dlg.FileNames;
                FilterIndex = dlg.FilterIndex;
                txtDateien.Text = string.Join("; ", FileNames);
                btnOk.Enabled = FileNames.Length > 0;
            }
        }
    }
}
