using System;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using PelraRo.Properties;

namespace PelraRo
{
    /// <summary>
    /// Dialog für einen neuen Wert einer Regenreihe: Zeitpunkt (auf dem Raster der Intervallbreite) und Wert.
    /// </summary>
    public class FrmIntervallNeu : Form
    {
        private readonly PelraRoBindingList m_Liste;
        private readonly DateTimePicker dtpZeitpunkt;
        private readonly NumericTextBox txtWert;

        public FrmIntervallNeu(PelraRoBindingList liste, int intervallbreite)
        {
            m_Liste = liste;
            Text = Resource.MessdatenEinfuegen;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 110);
            dtpZeitpunkt = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "dd.MM.yyyy HH:mm", Location = new Point(120, 12), Size = new Size(150, 20) };
            txtWert = new NumericTextBox { AllowNegativ = false, FractionalDigits = 2, Location = new Point(120, 42), Size = new Size(80, 20) };
            Button btnOk = new Button { Text = "OK", Location = new Point(130, 75), Size = new Size(85, 25) };
            Button btnAbbrechen = new Button { Text = Resource.AssistentAbbrechen, Location = new Point(225, 75), Size = new Size(85, 25), DialogResult = DialogResult.Cancel };
            btnOk.Click += btnOk_Click;
            Controls.AddRange(new Control[] {
                new Label { Text = Resource.Zeitpunkt, Location = new Point(10, 15), Size = new Size(105, 20) }, dtpZeitpunkt,
                new Label { Text = Resource.RegenreiheWert, Location = new Point(10, 45), Size = new Size(105, 20) }, txtWert,
                btnOk, btnAbbrechen });
            AcceptButton = btnOk;
            CancelButton = btnAbbrechen;
        }

        public DateTime Zeitpunkt
        {
            get { return dtpZeitpunkt.Value; }
            set { dtpZeitpunkt.Value = value; }
        }

        /// <summary>
        /// Der Wert (leer: kein Wert).
        /// </summary>
        public double? Wert
        {
            get { return string.IsNullOrEmpty(txtWert.Text) ? null : txtWert.DoublelValue; }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (!m_Liste.CanAddNew(Zeitpunkt))
            {
                MessageBox.Show(this, Resource.AnfuegenNichtMoeglich, string.Empty);
                return;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
