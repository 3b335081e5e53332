/*
 * Starts the viewer. It sets up message output, language and a log file, then reads the command
 * line into a list of database names and one import definition. It checks for .NET 4.0 and
 * prepares a per-user folder holding the logo and a settings file, then loads the settings. It
 * opens the main form with the manager, databases and import definition. Unhandled UI-thread
 * exceptions are shown, logged, and end the program.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Gui.Controls;
using Evdania.IO;
using Evdania.ProgramManagement;
using Evdania.Viewer.Core;
using Northwoods.Go;
using Evdania.Viewer.He.Properties;
using Syncfusion.Licensing;

namespace Evdania.Viewer.He
{
    static class Program
    {
        /// <summary>
        /// Stays null unless at least one argument is reported in SimpleArgs; it is passed to the
        /// main form either way.
        /// </summary>
        private static List<String> Datenbanken = null;
        /// <summary>
        /// Filled by the switch blocks in Main in a fixed order; later switches can overwrite
        /// Dateiname, Typ and Parametersatz set by earlier ones.
        /// </summary>
        private static readonly Importdefinition import = new Importdefinition();
        private static string logFile;
        private static ViewerManager viewerManager;
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            SyncfusionLicenseProvider.RegisterLicense("SYNCFUSION_LICENSE_KEY");	
            var manager = LizenzManager.Instance;
            var meldungsReceiver = new MessageBoxMessageReceiver();
            // The same receiver is given to both the system and the licence manager, so both
            // report through message boxes.
            EvdaniaSystem.MessageReceiver = meldungsReceiver;
            manager.MessageReceiver = meldungsReceiver;
            ProduktSettings.Instance.DetectFirstStartLang();
            
            HelperClassGeneral.SetCurrentLanguage(ProduktSettings.Instance.Sprache, Settings.Default.HelpFile, true);


            HelperClassBase.StartupPath = Application.StartupPath;
            
            // setzt jeweils aktuellen log Dateinamen fest
            logFile = System.IO.Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName.ToLower()) + ".log";
            // The log name comes from the executable name, lowercased, so "HeViewer.exe" gives
            // "heviewer.log".
            viewerManager = ViewerManager.GetInstance(DatenbankManager.PathConfigfiles, logFile);

            // Registered before Application.Run, so it catches exceptions raised on the UI thread
            // once the message loop is running.
            Application.ThreadException += Application_ThreadException;

            var param = new ArgParser(args, "/-", ':');

            if (param.SimpleArgs.Count > 0)
            {
                Datenbanken = new List<string>(param.SimpleArgs);
            }

            // Read before the other switches, because each later block only derives a project name
            // when this one is still empty.
            if (param.Exists("projektname"))
            {
                import.Projektbezeichnung = param["projektname"].Value;
            }

            // This block sets Typ to WspRepository, which the extpar, hyspar and zebpar blocks
            // test. With /mdb, their value is a parameter set inside this file rather than a file
            // of its own.
            if (param.Exists("mdb"))
            {
                import.Dateiname = param["mdb"].Value;
                import.Typ = EImportTyp.WspRepository;
                if (String.IsNullOrEmpty(import.Projektbezeichnung))
                {
                    import.Projektbezeichnung = System.IO.Path.GetFileNameWithoutExtension(import.Dateiname);
                }
            }

            if (param.Exists("extpar"))
            {
                if (import.Typ == EImportTyp.WspRepository)
                {
                    import.Parametersatz = param["extpar"].Value;
                    import.Typ = EImportTyp.ExterneExeSets;
                }
                else
                {
                    import.Dateiname = param["extpar"].Value;
                    import.Typ = EImportTyp.ExterneEXEs;
                        // The project name becomes the name of the file's folder. A relative path
                        // is first resolved against the current directory. For
                        // "C:\Proj\Alpha\run.par" the folder is "C:\Proj\Alpha", which gives
                        // "Alpha".
                        if (String.IsNullOrEmpty(import.Projektbezeichnung))
                        {
                            var directoryName = System.IO.Path.GetFullPath(import.Dateiname);
                            var pfad = System.IO.Path.GetDirectoryName(directoryName);
                            import.Projektbezeichnung = pfad.Substring(pfad.LastIndexOf('\\') + 1);
                        }
                }
            }

            if (param.Exists("db"))
            {
                import.Datenbank = param["db"].Value;
            }

            if (param.Exists("hyspar"))
            {
                // Typ is tested as the earlier blocks left it. After /mdb plus /extpar it is
                // ExterneExeSets, so /hyspar takes the file branch and overwrites Dateiname.
                if (import.Typ == EImportTyp.WspRepository)
                {
                    import.Parametersatz = param["hyspar"].Value;
                    import.Typ = EImportTyp.ExterneHyumSets;
                }
                else
                {
                    import.Dateiname = param["hyspar"].Value;
                    import.Typ = EImportTyp.HyumSpar;
                    if (String.IsNullOrEmpty(import.Projektbezeichnung))
                    {
                        var directoryName = System.IO.Path.GetFullPath(import.Dateiname);
                        var pfad = System.IO.Path.GetDirectoryName(directoryName);
                        import.Projektbezeichnung = pfad.Substring(pfad.LastIndexOf('\\') + 1);
                    }
                }
            }

            if (param.Exists("zebpar"))
            {
                if (import.Typ == EImportTyp.WspRepository)
                {
                    import.Parametersatz = param["zebpar"].Value;
                    import.Typ = EImportTyp.ExterneZebSets;
                }
                else
                {
                    import.Dateiname = param["zebpar"].Value;
                    import.Typ = EImportTyp.ZebSpar;
                    if (String.IsNullOrEmpty(import.Projektbezeichnung))
                    {
                        var directoryName = System.IO.Path.GetFullPath(import.Dateiname);
                        var pfad = System.IO.Path.GetDirectoryName(directoryName);
                        import.Projektbezeichnung = pfad.Substring(pfad.LastIndexOf('\\') + 1);
                    }
                }
            }

            // Applied regardless of /mdb, so /net always sets the final Dateiname and Typ.
            if (param.Exists("net"))
            {
                import.Dateiname = param["net"].Value;
                import.Typ = EImportTyp.HyumNet;
                if (String.IsNullOrEmpty(import.Projektbezeichnung))
                {
                    var directoryName = System.IO.Path.GetFullPath(import.Dateiname);
                    var pfad = System.IO.Path.GetDirectoryName(directoryName);
                    import.Projektbezeichnung = pfad.Substring(pfad.LastIndexOf('\\') + 1);
                }
            }

            if (param.Exists("close"))
            {
                import.closeWhenDone = true;
            }

            // Runs after parsing but before any setup. On failure, the message is shown and
            // logged, and the program ends without opening a form.
            if (!KleineTools.IsFrameworkVersionInstalled("4.0"))
            {
                MessageBox.Show(Resources.Framework);
                Logger.Log.Message(Resources.Framework);
                return;
            }

            HelperClassGeneral.ProductName = Application.ProductName;
            HelperClassGeneral.CompanyName = Application.CompanyName;
            HelperClassGeneral.ProductVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

            try
            {
                // Any failure in this block, including a missing source file to copy, is logged
                // and shown, and the program ends.
                var lokalerPfad = HelperClassGeneral.GetLocalApplicationPath();
                if (!System.IO.Directory.Exists(lokalerPfad))
                {
                    System.IO.Directory.CreateDirectory(lokalerPfad);
                }
                // Copied only when absent, so an existing copy in the user folder is never
                // overwritten.
                if (!System.IO.File.Exists(lokalerPfad + "\\logo.png"))
                {
                    System.IO.File.Copy(Application.StartupPath + "\\logo.png", lokalerPfad + "\\logo.png");
                }
                var einstellungsDatei = lokalerPfad + "\\Einstellungen.config.xml";
                // A new settings file starts as a copy of the one in the config folder. Later user
                // changes to it are kept because it is copied only once.
                if (!System.IO.File.Exists(einstellungsDatei))
                {
                    System.IO.File.Copy(DatenbankManager.PathConfigfiles + "\\Einstellungen.config.xml", einstellungsDatei);
                }
                // Called only after both files exist in the user folder.
                viewerManager.LoadSettings();
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
                MessageBox.Show(ex.Message);
                return;
            }

            // These two calls must come before any window is created for the run.
            // SetCompatibleTextRenderingDefault throws if a window already exists.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Sets which program the licence manager treats as running before the main form
            // starts.
            LizenzManager.ITWHPROGRAMM = EvdaniaProgram.HeViewer;
            Northwoods.Go.GoView.LicenseKey = "GODIAGRAM_LICENSE_KEY";
            // Blocks until the main form closes.
            Application.Run(new FrmViewerMain(viewerManager, Datenbanken, import));
        }

        /// <summary>
        /// Shows the message, logs the full exception and exits the application rather than
        /// continuing.
        /// </summary>
        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            MessageBox.Show(e.Exception.Message, "Unexpected Error");
            Logger.Log.Message(e.Exception);
            Application.Exit();
        }
    }
}
