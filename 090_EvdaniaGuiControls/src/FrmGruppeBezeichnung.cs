using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Fragt Name und Kommentar der Gruppe ab, zu der die Haltungen eines Längsschnitts zusammengefasst werden.
    /// Der Dialog fehlt; geschrieben aus seinem Aufrufer (FrmLaengsschnitt).
    /// </summary>
    public class FrmGruppeBezeichnung : FrmBasis
    {
        private readonly TextBox txtGruppe = new TextBox { Location = new Point(100, 12), Width = 260, Name = "txtGruppe" };
        private readonly TextBox txtKommentar = new TextBox { Location = new Point(100, 42), Size = new Size(260, 60), Multiline = true, Name = "txtKommentar" };
        private readonly Button btnOk = new Button { Text = "OK", Location = new Point(204, 114), DialogResult = DialogResult.OK, Name = "btnOk" };
        private readonly Button btnAbbrechen = new Button { Text = "Abbrechen", Location = new Point(285, 114), DialogResult = DialogResult.Cancel, Name = "btnAbbrechen" };

        public FrmGruppeBezeichnung()
        {
            Text = "Gruppe anlegen";
            ClientSize = new Size(372, 149);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Text = "Gruppe:", Location = new Point(12, 15), AutoSize = true });
            Controls.Add(new Label { Text = "Kommentar:", Location = new Point(12, 45), AutoSize = true });
            Controls.AddRange(new Control[] { txtGruppe, txtKommentar, btnOk, btnAbbrechen });
            AcceptButton = btnOk;
            CancelButton = btnAbbrechen;
            btnOk.Enabled = false;
            // Ohne Gruppennamen lässt sich keine Gruppe anlegen.
            txtGruppe.TextChanged += (s, e) => btnOk.Enabled = txtGruppe.Text.Trim().Length > 0;
        }

        public string Gruppe
        {
            get { return txtGruppe.Text.Trim(); }
        }

        public string Kommentar
        {
            get { return txtKommentar.Text; }
            set { txtKommentar.Text = value; }
        }
    }
}
