using System;
using System.Windows.Forms;

namespace Evdania.SystemTray
{
    internal static class Program
    {
        /// <summary>
        /// Start of the tray program (the part has none): runs the invisible main form with its tray icon.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new FrmSilentMain());
        }
    }
}
