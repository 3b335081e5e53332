/*
 * Starts the program. It picks the UI culture and help file, requires a config file next to the
 * executable, fills the shared static state from the command line, and runs FrmMain. Positional
 * arguments are args[0], which is passed to Lizenz.SetKey; args[1], a config file path; and
 * args[2], a culture name. With no arguments the program runs in standalone mode with the key
 * "Invalid". The exit code is retCode, or 11 when a required file is missing.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Threading;

namespace FenbeFen
{
    internal static class Program
    {
        /// <summary>
        /// Exit code returned by Main. It stays -1 unless code running inside the form changes it.
        /// </summary>
        internal static int retCode = -1;
        internal static CheckStatus State = null;
        /// <summary>
        /// Assigned only when at least one argument is given, either from the file in args[1] or
        /// from the application settings.
        /// </summary>
        internal static ConfigReader configreader;
        internal static Lizenz Lizenz = null;
        internal static bool StandAlone = false;
        internal static bool resetLizenz = false;
        /// <summary>
        /// Collects text lines describing how the program was started.
        /// </summary>
        internal static List<string> DebugMeldungen = new List<string>();

        private static ArgParser commandLineParser;

        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            try
            {
                commandLineParser = new ArgParser(args, "/-", ':');
                // Only the first *.helng file returned is used. Its name without extension chooses
                // the culture; for example, "pl.helng" gives "pl", which maps to pl-pl. Any name
                // not listed falls back to "de".
                var helpFiles = Directory.GetFiles(Application.StartupPath, "*.helng");
                var helpFile = helpFiles.Length > 0 ? helpFiles[0] : string.Empty;
                DebugMeldungen.Add("Parameter : " + args.Length);
                if (!string.IsNullOrEmpty(helpFile))
                {
                    string helpLang = Path.GetFileNameWithoutExtension(helpFile);

                    if (string.Compare(helpLang, "en-en", true) == 0)
                    {
                        Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                    }
                    else if (string.Compare(helpLang, "en-us", true) == 0)
                    {
                        Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("en");
                    }
                    else if (string.Compare(helpLang, "zh-CHN", true) == 0)
                    {
                        Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("zh-CN");
                    }
                    else if (string.Compare(helpLang, "pl-pl", true) == 0)
                    {
                        Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("pl-pl");
                    }
                    else if (string.Compare(helpLang, "pl", true) == 0)
                    {
                        Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("pl-pl");
                    }
                    else
                    {
                        Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("de");
                    }
                }

                Help.HelpFile = Properties.Settings.Default.HelpFile;

                // A third argument overrides both the help file and the culture chosen from the
                // .helng file, because it is applied afterwards.
                if (args.Length > 2)
                {
                    DebugMeldungen.Add("Sprache per CLI : " + args[2]);
                    Help.HelpFile = Help.GenLocalizedFilename(Properties.Settings.Default.HelpFile, args[2]);
                    Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(args[2]);
                }

                // Looks up a "reset" switch through the parser built from the same arguments.
                resetLizenz = commandLineParser.Exists("reset");

                // Attached before Application.Run, so unhandled exceptions on the UI thread reach
                // Application_ThreadException instead of ending the message loop.
                Application.ThreadException +=
                    new ThreadExceptionEventHandler(Application_ThreadException);

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // damit die Anwendung gestartet werden kann, muss eine Konfigurationsdatei vorhanden sein
                FileInfo configFile = new FileInfo((Application.ExecutablePath + ".config").Replace(".exe", ".dll"));
                // The path is built by appending ".config" and then replacing every ".exe" with
                // ".dll". For example, "C:\App\Tool.exe" becomes "C:\App\Tool.dll.config".
                if (!configFile.Exists)
                {
                    MessageBox.Show(
                        String.Format(Properties.Resources.ConfigExistiertNicht, configFile.FullName),
                        Properties.Resources.UeberschriftMeldungen,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    return 11;
                }

                // -- Lizenz einlesen -----------------------------------------
                State = new CheckStatus();
                Lizenz = new Lizenz();

                // Both State and Lizenz exist before this point. A config path in args[1] that
                // does not exist ends the program with 11 and shows no message.
                if (args.Length >= 1)
                {
                    Lizenz.SetKey(args[0]);
                    DebugMeldungen.Add("Aufruf mit Argument: " + args[0]);
                    if (args.Length > 1)
                    {
                        if (!File.Exists(args[1]))
                        {
                            return 11;
                        }
                        configreader = new ConfigReader(args[1]);
                    }
                    else
                    {
                        // Without a config path, the reader's settings come from the application
                        // settings instead of from a file.
                        configreader = new ConfigReader();
                        configreader.NameLizenzdatei = Properties.Settings.Default.NameLizenzdatei;
                        configreader.ProgrammBezeichnung = Properties.Settings.Default.Programmbezeichnung;
                        configreader.ProgrammVersion = Properties.Settings.Default.ProgrammVersion;
                        configreader.NurEinzelplatz = Properties.Settings.Default.NurEinzelplatz;
                        configreader.ResetImmerZulassen = Properties.Settings.Default.ResetImmerZulassen;
                        configreader.AktivierungZulassen = Properties.Settings.Default.AktivierungZulassen;
                        configreader.Debugmeldungen = Properties.Settings.Default.Debugmeldungen;
                        configreader.LizenzURL = Properties.Settings.Default.LizenzURL;
                    }
                }
                else
                {
                    StandAlone = true;
                    DebugMeldungen.Add("Aufruf ohne Argumente");
                    Lizenz.SetKey("Invalid");
                }

                // Blocks until the main form closes; the wizard pages read the static fields set
                // above.
                Application.Run(new FrmMain());

                DebugMeldungSchreiben();
            }
            catch (Exception exc)
            {
                // Any exception during startup or after the form closes is shown, and Main then
                // still returns retCode.
                MessageBox.Show(exc.Message, Properties.Resources.UeberschriftMeldungen);
            }
            

            return retCode;
        }

        private static void DebugMeldungSchreiben()
        {
        }

        /// <summary>
        /// Shows the exception message, then appends a timestamp, the message and the stack trace
        /// to Logging.txt in the user's application data folder.
        /// </summary>
        private static void Application_ThreadException(object sender,
            ThreadExceptionEventArgs e)
        {
            MessageBox.Show(e.Exception.Message, Properties.Resources.UeberschriftMeldungen);

            using (StreamWriter sw = new StreamWriter(Application.UserAppDataPath + @"\Logging.txt", true))
            {
                sw.WriteLine();
                sw.WriteLine(System.DateTime.Now.ToString());
                sw.WriteLine(e.Exception.Message);
                sw.WriteLine(e.Exception.StackTrace);
            }
        }
    }
}
