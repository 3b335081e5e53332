/*
 * Application entry point. It registers global providers and service implementations in static
 * hooks, opens the log file, sets the UI language and copies temporary licences. It then takes a
 * project name and an optional update URL from the command line and runs the WinForms message loop
 * on the main form. All registration happens before FrmMain is constructed. Unhandled UI-thread
 * exceptions are logged, shown and end the application.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Markup;
using Evdania.Business.Framework;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.DataObjects.ExtensionInterfaces;
using Evdania.Extran.Data.RainSeries2D;
using Evdania.Gips.Core;
using Evdania.Gips.Core.Interface;
using Evdania.Gui.Controls;
using evdania.Gui.Wpf.Helpers;
using Evdania.HE_Editor.Core;
using Evdania.HE_Editor.Properties;
using Evdania.IO;
using Evdania.ProgramManagement;
using Evdania.Kosim.Export;
using Evdania.Laengsschnitt;
using Syncfusion.Licensing;
using Application = System.Windows.Forms.Application;
using MessageBox = System.Windows.Forms.MessageBox;

namespace Evdania.HE_Editor
{
    // Klasse mit dem Startpoint der Anwendung.

    internal static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt der Anwendung.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            // Syncfusion Lizenz
            SyncfusionLicenseProvider.RegisterLicense(
                "YOUR-SYNCFUSION-LICENSE-KEY");
            // Registrieren RainSeriesProvider 
            ExtranSystem.RainSeries2DProvider = new RainSeriesProvider();

            // Stores the executable's base directory for helpers that resolve files relative to
            // the installation.
            HelperClassBase.StartupPath = AppDomain.CurrentDomain.BaseDirectory;


            var evdaniaLizenzManager = LizenzManager.Instance;
            // One message-box receiver instance is shared by the system and the licence manager.
            var evdaniaMessageReceiver = new MessageBoxMessageReceiver();
            EvdaniaSystem.MessageReceiver = evdaniaMessageReceiver;
            evdaniaLizenzManager.MessageReceiver = evdaniaMessageReceiver;

            // Static hooks are filled with concrete implementations here, before any form exists.
            EvdaniaSystem.GipsLaengsschnittMigrator = new LaengsschnittHelper();
            MenuStarter.HaltungsstrangUmbennenen = new HaltungsstrangUmbenennen();
            MenuStarter.ObjekteUebertragen = new ObjekteUebertragen();
            MenuStarter.KosimExportFactory = new KosimExportFactory();
            EvdaniaLaengsschnittCreator.ResultAccessor = new LocalLaengsschnittResultAccessor();


            // The log file is named after the executable, so "HE-Editor.exe" becomes "HE-Editor.log", in the user's
            // data folder under the company name, where the problem report (SupportMail) looks for it.
            string logname = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Application.CompanyName, System.IO.Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName) + ".log");
            // Creates the company folder on first run; Directory.CreateDirectory does nothing if
            // it already exists.
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(logname));
            Logger.AddFile(logname);

            // Setzen der Sprache
            ProduktSettings.Instance.DetectFirstStartLang();
            HelperClassGeneral.SetCurrentLanguage(ProduktSettings.Instance.Sprache, Resources.HelpFile, true);

            EditorManager em = EditorManager.GetInstance();

            // Only filled in when nothing has set StartupPath yet.
            if (string.IsNullOrEmpty(em.StartupPath))
            {
                em.StartupPath = Application.ExecutablePath;
            }

            string projektname = null;


            // Kopiert temporäre Lizenzen

            try
            {
                // A failure here is logged and shown, and Main then returns before any form is
                // created, which ends the process.
                LizenzAssistent.CopyTemp("HYSTEM-EXTRAN",
                    LizenzManager.DemoLicFileName(EvdaniaProgram.HystemExtran));
            }
            catch (Exception e)
            {
                Logger.Log.Message(e);
                MessageBox.Show(e.Message);
                return;
            }

            var cmdLine = new ArgParser(args, "/-", ':');

            // Only the first plain argument is used as the project name; any further ones are
            // ignored.
            if (cmdLine.SimpleArgs.Count > 0)
            {
                projektname = cmdLine.SimpleArgs[0];
            }

            if (cmdLine.Exists("updateurl"))
            {
                EditorManager.UPDATEURL = cmdLine["updateurl"].Value;
            }


            // Registered before Application.Run, so exceptions thrown on the UI thread during the
            // message loop reach this handler.
            Application.ThreadException += Application_ThreadException;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            var mw = new FrmMain(projektname);

            EditorManager.MainWindow = mw;
            // Rebuilds the current culture with useUserOverride set to true, so the user's
            // regional overrides apply.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(Thread.CurrentThread.CurrentCulture.LCID, true);
            // WPF elements default to en-US formatting. Overriding the Language metadata makes
            // hosted WPF controls use the current culture instead.
            FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement),
                new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag)));

            Application.Run(mw);
        }

        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Logger.Log.Message(e.Exception);
            MessageBox.Show(e.Exception.Message);
            // Any unhandled UI-thread exception ends the application after the message box is
            // closed.
            Application.Exit();
        }
    }
}
