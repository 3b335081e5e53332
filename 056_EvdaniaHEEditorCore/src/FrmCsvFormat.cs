using System.Drawing;
using System.Windows.Forms;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Missing from the first commit: the CSV format dialog that the measured-data CSV import (FrmImportMessdatenCSV)
    /// shows modally, written from that caller, which hands it nothing and reads nothing back: a window to close.
    /// </summary>
    public class FrmCsvFormat : Form
    {
        public FrmCsvFormat()
        {
            Text = "CSV-Format";
            ClientSize = new Size(320, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            var btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(232, 84) };
            Controls.Add(btnOK);
            AcceptButton = btnOK;
        }
    }
}
