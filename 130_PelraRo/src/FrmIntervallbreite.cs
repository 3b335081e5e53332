using System;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using PelraRo.Properties;

namespace PelraRo
{
    /// <summary>
    /// Dialog zum Setzen der Intervallbreite einer Regenreihe.
    /// </summary>
    public class FrmIntervallbreite : Form
    {
        private readonly NumericTextBox txtIntervall;

        public FrmIntervallbreite(int intervallbreite)
        {
            Text = Resource.IntervallbreiteSetzen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 80);
            txtIntervall = new NumericTextBox { AllowDigits = false, AllowNegativ = false, FractionalDigits = 0, Location = new Point(160, 12), Size = new Size(80, 20) };
            txtIntervall.IntValue = intervallbreite;
            Button btnOk = new Button { Text = "OK", Location = new Point(110, 45), Size = new Size(85, 25) };
            Button btnAbbrechen = new Button { Text = Resource.AssistentAbbrechen, Location = new Point(205, 45), Size = new Size(85, 25), DialogResult = DialogResult.Cancel };
            btnOk.Click += btnOk_Click;
            Controls.AddRange(new Control[] { new Label { Text = Resource.LabelIntervallbreite, Location = new Point(10, 15), Size = new Size(145, 20) }, txtIntervall, btnOk, btnAbbrechen });
            AcceptButton = btnOk;
            CancelButton = btnAbbrechen;
        }

        public int GetIntervallbreite()
        {
            return txtIntervall.IntValue;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (GetIntervallbreite() <= 0)
            {
                MessageBox.Show(this, Resource.ZahlEingeben, string.Empty);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
