/*
 * Closes the given database and starts HE-Editor.exe from the startup folder, passing the quoted
 * database name. It then exits the application and returns true.
 */
using Evdania.Extran.Database;
using Evdania.Viewer;

namespace Evdania.Extran.Gui
{
    public class StartEditor : IExport
    {
        public bool SimpleExport(DirectDatabase datenbank)
        {
            datenbank.Close();
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
            {
                FileName = Evdania.Business.Framework.ConfigurationLoadInfo.StartupPath + "\\HE-Editor.exe",
                Arguments = "\"" + datenbank.DatabaseName + "\""
            });
            System.Windows.Forms.Application.Exit();
            return true;
        }
    }
}
