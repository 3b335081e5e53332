using System.Windows.Forms;

namespace Evdania.Extran.Gui
{
    /// <summary>
    /// Export des Kanalnetzes: als EXTRAN-Netzdatei oder als HYSTEM-EXTRAN-6-Datenbank (MDB), in die gewählte Datei.
    /// </summary>
    public class FrmExportKanalnetz : Form
    {
        internal readonly ComboBox cbFormat;
        internal readonly TextBox txtDateiname;

        public FrmExportKanalnetz()
        {
            const string titel = "Export Kanalnetz";
            var aufbau = new DialogAufbau(this, titel);
            cbFormat = aufbau.Auswahl("Format:", "EXTRAN-Netzdatei", "HYSTEM-EXTRAN 6 (MDB)");
            txtDateiname = aufbau.Datei("Dateiname:", () => new SaveFileDialog
            {
                Filter = cbFormat.SelectedIndex == 1 ? "Datenbank (*.mdb)|*.mdb" : "Netzdatei (*.dat)|*.dat|Alle Dateien (*.*)|*.*"
            });
            aufbau.Knoepfe(() => DialogAufbau.DateinameGegeben(txtDateiname, titel));
        }
    }
}
