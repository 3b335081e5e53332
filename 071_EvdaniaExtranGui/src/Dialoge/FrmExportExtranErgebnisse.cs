using System.IO;
using System.Windows.Forms;

namespace Evdania.Extran.Gui
{
    /// <summary>
    /// Export der EXTRAN-Ergebnisse: Format (in der Reihenfolge, in der der Export sie unterscheidet), Zieldatei,
    /// nur Ganglinienausgabe (CSV) und die Rechenlaufbezeichnung (ISYBAU).
    /// </summary>
    public class FrmExportExtranErgebnisse : Form
    {
        internal readonly ComboBox cbFormat;
        internal readonly TextBox txtDateiname;
        internal readonly CheckBox chkNurGanglinienausgabe;
        private readonly TextBox txtRechenlauf;
        private static readonly string[] Endungen = { ".csv", ".ser", ".mdb", ".xml", ".xml", ".xml", ".xml", ".idbr" };

        /// <summary>Die Ergebnisdatenbank: der Dateiname wird daraus mit der Endung des Formats vorgeschlagen.</summary>
        public string FileName { get; set; }

        public string Rechenlaufbezeichnung => txtRechenlauf.Text;

        public FrmExportExtranErgebnisse()
        {
            const string titel = "Export EXTRAN-Ergebnisse";
            var aufbau = new DialogAufbau(this, titel);
            // the formats by the part's own texts, in the order of the export's cases
            cbFormat = aufbau.Auswahl("Format:", Properties.Resources.ExportErgHe6CSV, Properties.Resources.ExportErgHe6SER,
                Properties.Resources.ExportErgIsy6EY, Properties.Resources.ExportErgIsy06XML, Properties.Resources.ExportErgIsy13XML,
                Properties.Resources.ExportErgIsy17XML, Properties.Resources.ExportErgIsy24XML, Properties.Resources.ExportErgHEViewerFree);
            txtDateiname = aufbau.Datei("Dateiname:", () => new SaveFileDialog { Filter = "Alle Dateien (*.*)|*.*" });
            chkNurGanglinienausgabe = aufbau.Ganz(new CheckBox { Text = "Nur Ganglinienausgabe (laufende Ausgabe)" });
            txtRechenlauf = aufbau.Zeile("Rechenlaufbezeichnung:", new TextBox());
            aufbau.Knoepfe(() => DialogAufbau.DateinameGegeben(txtDateiname, titel));
            cbFormat.SelectedIndexChanged += (s, e) => Vorschlag();
            Load += (s, e) => Vorschlag();
        }

        private void Vorschlag()
        {
            chkNurGanglinienausgabe.Enabled = cbFormat.SelectedIndex == 0;
            if (!string.IsNullOrEmpty(FileName))
            {
                txtDateiname.Text = Path.ChangeExtension(FileName, Endungen[cbFormat.SelectedIndex]);
            }
        }
    }
}
