using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Gui.Controls;

namespace Evdania.Extran.Gui
{
    /// <summary>
    /// Export der hydraulischen Bewertung (ISYBAU): Zieldatei, Überstau- oder Überflutungsnachweis und Ausgabe der ISYBAU-Fassung.
    /// </summary>
    public class FrmExportBewertungIsy06 : Form
    {
        internal readonly TextBox txtDateiname;
        private readonly RadioButton rbUeberstau;
        private readonly RadioButton rbUeberflutung;
        private readonly ComboBox cbNorm;
        private static readonly IsyBauNorm[] Normen = { IsyBauNorm.Isybau2006, IsyBauNorm.Isybau2013, IsyBauNorm.Isybau2017, IsyBauNorm.Isybau2024 };

        /// <summary>Art der Langzeitsimulation der Ergebnisdatenbank (wie der Parametersatz sie nennt).</summary>
        public ELangzeitArt Art { get; set; }

        public EDlgArtAuswertung ArtAuswertung => rbUeberflutung.Checked ? EDlgArtAuswertung.Ueberflutung : EDlgArtAuswertung.Ueberstau;

        public IsyBauNorm Norm => Normen[cbNorm.SelectedIndex];

        public FrmExportBewertungIsy06()
        {
            const string titel = "Export hydraulische Bewertung ISYBAU";
            var aufbau = new DialogAufbau(this, titel);
            txtDateiname = aufbau.Datei("Dateiname:", () => new SaveFileDialog { Filter = "Bewertung (*.dat)|*.dat|Alle Dateien (*.*)|*.*" });
            rbUeberstau = aufbau.Ganz(new RadioButton { Text = "Überstaunachweis", Checked = true });
            rbUeberflutung = aufbau.Ganz(new RadioButton { Text = "Überflutungsnachweis" });
            cbNorm = aufbau.Auswahl("ISYBAU-Fassung:", "ISYBAU 2006", "ISYBAU 2013", "ISYBAU 2017", "ISYBAU 2024");
            aufbau.Knoepfe(() => DialogAufbau.DateinameGegeben(txtDateiname, titel));
        }
    }
}
