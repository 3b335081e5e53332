using System.Windows.Forms;

namespace Evdania.Extran.Gui
{
    /// <summary>
    /// Import von Ergebnissen in eine neue Ergebnisdatenbank: Format (in der Reihenfolge, in der der Import sie
    /// unterscheidet), Eingabedatei, Datenbank, Projekt und bei den MDB-Formaten der Parametersatz.
    /// </summary>
    public class FrmImportExtranErgebnisse : Form
    {
        internal readonly ComboBox cbFormat;
        internal readonly TextBox txtDateiname;
        internal readonly TextBox txtDatenbank;
        internal readonly TextBox txtProjekt;
        internal readonly ComboBox cbMDB;

        public FrmImportExtranErgebnisse()
        {
            const string titel = "Import Ergebnisse";
            var aufbau = new DialogAufbau(this, titel);
            cbFormat = aufbau.Auswahl("Format:", "EXTRAN-Netzdatei", "HYSTEM", "HYSTEM-EXTRAN", "ZEBEV", "EXTRAN",
                "HYSTEM (MDB)", "EXTRAN (MDB)", "ZEBEV (MDB)", "Netzdatei (MDB)");
            txtDateiname = aufbau.Datei("Eingabedatei:", () => new OpenFileDialog { Filter = "Alle Dateien (*.*)|*.*" });
            txtDatenbank = aufbau.Datei("Ergebnisdatenbank:", () => new SaveFileDialog
            {
                Filter = Evdania.Basestructures.EvdaniaInfo.ResultDatabaseFilter, OverwritePrompt = false
            });
            txtProjekt = aufbau.Zeile("Projekt:", new TextBox());
            cbMDB = aufbau.Zeile("Parametersatz (MDB):", new ComboBox { DropDownStyle = ComboBoxStyle.DropDown });
            aufbau.Knoepfe(() => HelperClass.ValidateDateinamen(txtDateiname, txtDatenbank, titel, false, true));
            cbFormat.SelectedIndexChanged += (s, e) => cbMDB.Enabled = cbFormat.SelectedIndex >= 5 && cbFormat.SelectedIndex <= 7;
            cbMDB.Enabled = false;
        }
    }
}
