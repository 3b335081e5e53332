using System;
using System.IO;
using System.Windows.Forms;
using Evdania.Extran.Database;

namespace Evdania.Extran.Gui
{
    /// <summary>
    /// Import der Gruppendefinitionen aus einer Modelldatenbank: die Datenbank und wie die Gruppen übernommen werden.
    /// </summary>
    public class FrmImportGruppendef : Form
    {
        public enum GruppendefMergeOption
        {
            /// <summary>Nur neue Gruppen hinzufügen.</summary>
            JustAdd,
            /// <summary>Die vorhandenen Gruppen durch die der Modelldatenbank ersetzen.</summary>
            JustReplace,
            /// <summary>Gleichnamige Gruppen ersetzen, neue hinzufügen.</summary>
            AddAndReplace
        }

        private readonly TextBox txtModellDb;
        private readonly ComboBox cbOption;

        public string ModelDbPath => txtModellDb.Text;

        public GruppendefMergeOption MergeOption => (GruppendefMergeOption)cbOption.SelectedIndex;

        /// <summary>The chosen file exists and opens as a model database (it names the program "HE-Modell").</summary>
        public bool IsValidModelDb
        {
            get
            {
                if (!File.Exists(ModelDbPath))
                {
                    return false;
                }
                var db = new DirectDatabase();
                try
                {
                    db.Open(ModelDbPath);
                    return db.GetProgInfo("HE-Modell") != null;
                }
                catch (Exception)
                {
                    return false;
                }
                finally
                {
                    db.Close();
                }
            }
        }

        public FrmImportGruppendef()
        {
            const string titel = "Import Gruppendefinitionen";
            var aufbau = new DialogAufbau(this, titel);
            txtModellDb = aufbau.Datei("Modelldatenbank:", () => new OpenFileDialog { Filter = Evdania.Basestructures.EvdaniaInfo.ModelDatabaseFilter });
            cbOption = aufbau.Auswahl("Übernahme:", "Nur hinzufügen", "Ersetzen", "Hinzufügen und ersetzen");
            aufbau.Knoepfe(() =>
            {
                if (IsValidModelDb)
                {
                    return true;
                }
                MessageBox.Show(string.Format(Properties.Resources.DateiExistiertNicht, ModelDbPath), titel);
                return false;
            });
        }
    }
}
