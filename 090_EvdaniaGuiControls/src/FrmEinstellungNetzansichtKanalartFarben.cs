using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Die Farben der Haltungen nach Kanalart (Mischwasser, Regenwasser, Schmutzwasser): je Kanalart
    /// ein Farbfeld, das ein Klick über den Farbdialog ändert.
    /// </summary>
    public class FrmEinstellungNetzansichtKanalartFarben : FrmBasis
    {
        private readonly Label lbColMischwasser;
        private readonly Label lbColRegenwasser;
        private readonly Label lbColSchmutzwasser;

        public FrmEinstellungNetzansichtKanalartFarben(Color mischwasser, Color regenwasser, Color schmutzwasser, Icon icon)
        {
            Text = "Farben nach Kanalart";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(260, 150);
            ShowIcon = icon != null;
            if (icon != null)
            {
                Icon = icon;
            }
            lbColMischwasser = AddFarbe("Mischwasser", mischwasser, 12);
            lbColRegenwasser = AddFarbe("Regenwasser", regenwasser, 40);
            lbColSchmutzwasser = AddFarbe("Schmutzwasser", schmutzwasser, 68);
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(92, 112), Size = new Size(75, 25) };
            var abbrechen = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Location = new Point(173, 112), Size = new Size(75, 25) };
            Controls.Add(ok);
            Controls.Add(abbrechen);
            AcceptButton = ok;
            CancelButton = abbrechen;
        }

        public Color GetColorMischwasser() => lbColMischwasser.BackColor;

        public Color GetColorRegenwasser() => lbColRegenwasser.BackColor;

        public Color GetColorSchmutzwasser() => lbColSchmutzwasser.BackColor;

        private Label AddFarbe(string kanalart, Color farbe, int y)
        {
            Controls.Add(new Label { Text = kanalart, Location = new Point(12, y + 3), AutoSize = true });
            var feld = new Label { BackColor = farbe, BorderStyle = BorderStyle.FixedSingle, Location = new Point(130, y), Size = new Size(118, 20), Cursor = Cursors.Hand };
            feld.Click += (sender, args) =>
            {
                using (var dialog = new ColorDialog { Color = feld.BackColor })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        feld.BackColor = dialog.Color;
                    }
                }
            };
            Controls.Add(feld);
            return feld;
        }
    }
}
