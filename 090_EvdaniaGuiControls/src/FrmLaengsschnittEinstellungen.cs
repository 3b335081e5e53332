using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Einstellungen der Längsschnittanzeige: Ausrichtung der Schachtbeschriftung. Der Dialog fehlt; geschrieben aus
    /// seinem Aufrufer (UcShowLaengsschnitt).
    /// </summary>
    public class FrmLaengsschnittEinstellungen : FrmBasis
    {
        private readonly RadioButton rbHorizontal = new RadioButton { Text = "horizontal", Location = new Point(24, 22), AutoSize = true, Name = "rbHorizontal" };
        private readonly RadioButton rbVertikal = new RadioButton { Text = "vertikal", Location = new Point(24, 46), AutoSize = true, Name = "rbVertikal", Checked = true };

        public FrmLaengsschnittEinstellungen()
        {
            Text = "Einstellungen Längsschnitt";
            ClientSize = new Size(260, 130);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            GroupBox grp = new GroupBox { Text = "Ausrichtung der Schachtbeschriftung", Location = new Point(12, 8), Size = new Size(236, 76) };
            grp.Controls.AddRange(new Control[] { rbHorizontal, rbVertikal });
            Button btnOk = new Button { Text = "OK", Location = new Point(92, 96), DialogResult = DialogResult.OK, Name = "btnOk" };
            Button btnAbbrechen = new Button { Text = "Abbrechen", Location = new Point(173, 96), DialogResult = DialogResult.Cancel, Name = "btnAbbrechen" };
            Controls.AddRange(new Control[] { grp, btnOk, btnAbbrechen });
            AcceptButton = btnOk;
            CancelButton = btnAbbrechen;
        }

        public bool AusrichtungHorizontal
        {
            get { return rbHorizontal.Checked; }
            set { rbHorizontal.Checked = value; rbVertikal.Checked = !value; }
        }
    }
}
