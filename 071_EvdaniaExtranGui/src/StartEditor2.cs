/*
 * Opens the database named by the ModelDatabaseName entry of EVDANIA$VARIABLEN in HE-Editor.exe.
 * The current database is closed first, and the application then exits.
 */
using Evdania.Extran.Database;
using Evdania.Extran.Gui.Properties;
using Evdania.Viewer;
using System.Windows.Forms;

namespace Evdania.Extran.Gui
{
    public class StartEditor2 : IExport
    {
        public bool SimpleExport(DirectDatabase datenbank)
        {

            object modell = datenbank.ReadSingleValue(
                "SELECT INHALT FROM EVDANIA$VARIABLEN WHERE NAME = 'ModelDatabaseName'");
            // Without that entry, a message is shown, the database stays open and false is
            // returned.
            if (modell == null)
            {
                MessageBox.Show(Resources.NichtAusModelldatenbank);
                return false;
            }

            datenbank.Close();
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
            {
                FileName = Evdania.Business.Framework.ConfigurationLoadInfo.StartupPath + "\\HE-Editor.exe",
                Arguments = "\"" + modell.ToString() + "\""
            });
            Application.Exit();
            return true;
        }
    }
}
