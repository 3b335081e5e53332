/*
 * Starts the Windows Forms application. It sets up console logging and a log file named after the
 * executable, then runs the main form until it closes.
 */
using System;
using System.Windows.Forms;
using Evdania.IO;
using Evdania.IO.Logger;
using System.Threading;
using System.IO;

namespace Evdania.HeTools
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // For example, an executable named Tool.EXE gives tool, so the log file becomes
            // tool.log.
            string str = Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName.ToLower());
            Evdania.IO.Logger.Logger.AddConsole();
            Evdania.IO.Logger.Logger.AddFile(str + ".log");

            // Attached before Run, so an unhandled exception on the UI thread during the main
            // form's lifetime is logged and then ends the application.
            Application.ThreadException += Application_ThreadException;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMain());
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Logger.Log.Message(e.Exception);
            Application.Exit();
        }
    }
}
