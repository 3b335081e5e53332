/*
 * Starts HE-Editor.exe from the application startup folder and passes the given file path, wrapped
 * in double quotes, as its only argument.
 */
using Evdania.Business.Framework;
using Evdania.Viewer;

namespace Evdania.Extran.Gui
{
    public class OpenInEditor : ICloseAndWork
    {
        public void Run(string idbfPath)
        {
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo
            {
                FileName = ConfigurationLoadInfo.StartupPath + "\\HE-Editor.exe",
                Arguments = "\"" + idbfPath + "\""
            });
        }
    }
}
