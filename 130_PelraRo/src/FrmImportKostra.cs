// Dialog des KOSTRA-Imports (Datei und Name des KOSTRA-Datensatzes), geschrieben aus seinem Aufrufer ImportKostraXml.
using System.Windows.Forms;
using Evdania.Business.Framework;

namespace PelraRo
{
    public class FrmImportKostra : Form
    {
        private readonly TextBox txtDatei = new TextBox();
        private readonly TextBox txtName = new TextBox();

        public FrmImportKostra(EvdaniaSystem system)
        {
            Text = "KOSTRA-Datei importieren";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // On the screen: GIPS opens it over the editor's main form, which it does not show.
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(420, 110);
            Controls.Add(new Label { Text = "Datei:", Location = new Point(10, 12), AutoSize = true });
            txtDatei.SetBounds(80, 10, 290, 20);
            Controls.Add(txtDatei);
            Button btnDatei = new Button { Text = "...", Location = new Point(375, 9), Size = new Size(35, 22) };
            btnDatei.Click += (s, e) =>
            {
                using (OpenFileDialog dlg = new OpenFileDialog { Filter = "KOSTRA-Dateien (*.xml)|*.xml" })
                {
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        txtDatei.Text = dlg.FileName;
                        if (txtName.Text.Length == 0)
                            txtName.Text = System.IO.Path.GetFileNameWithoutExtension(dlg.FileName);
                    }
                }
            };
            Controls.Add(btnDatei);
            Controls.Add(new Label { Text = "Name:", Location = new Point(10, 42), AutoSize = true });
            txtName.SetBounds(80, 40, 290, 20);
            Controls.Add(txtName);
            Button btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(250, 75) };
            Button btnAbbrechen = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(335, 75) };
            Controls.Add(btnOk);
            Controls.Add(btnAbbrechen);
            AcceptButton = btnOk;
            CancelButton = btnAbbrechen;
        }

        public string Dateiname => txtDatei.Text;

        public string ObjektName => txtName.Text;
    }
}
