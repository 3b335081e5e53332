using System.Windows.Forms;
using Evdania.Extran.Database.Coloring;

namespace Evdania.Coloring
{
    /// <summary>
    /// Unterauswahl der Ergebnisseite für Emme: die Kosim-Ergebnisse als einzige Unterkategorie.
    /// </summary>
    public class UCUnterauswahlKosim : UserControl
    {
        private readonly GroupBox gpUnterauswahl;
        private readonly RadioButton rbKosim;

        public UCUnterauswahlKosim()
        {
            gpUnterauswahl = new GroupBox { Text = Properties.Resources.Unterauswahl, Dock = DockStyle.Fill };
            rbKosim = new RadioButton { Text = Properties.Resources.SubKategorieKosim, Tag = ESubKategorie.Kosim, Location = new System.Drawing.Point(10, 20), AutoSize = true };
            gpUnterauswahl.Controls.Add(rbKosim);
            Controls.Add(gpUnterauswahl);
            Size = new System.Drawing.Size(150, 50);
            Visible = false;
        }

        public void Init(Unterauswahl ua)
        {
            ua.Init(null, null, null, null, null, rbKosim);
        }
    }
}
