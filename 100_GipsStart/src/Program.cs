/*
 * Entry point of the launcher: it loads Config, interprets up to two command-line arguments, and
 * then either saves a default version, opens the selection window, or starts a CAD program through
 * StartGips. Arguments fill the static fields file2open, acadVersion and startProgram, which the
 * later selection steps and StartGips.Run read. When neither a version nor a program family is
 * given, the stored default from the config is used, and only if that is empty too is the window
 * shown. m_config must be constructed before any other member here is used, since it is read
 * throughout.
 */
using Gips.Start.View;
using Gips.Start.ViewModel;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace Gips.Start
{
    /// <summary>
    /// Main program for starting evdania Gips
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Central access to xml file
        /// </summary>
        public static Config m_config;

        /// <summary>
        /// Variable to startup an already open file (optional command line)
        /// </summary>
        public static string file2open = string.Empty;

        /// <summary>
        /// Variable to select an autocad version on command to start (optional command line)
        /// </summary>
        public static string acadVersion = String.Empty;

        /// <summary>
        /// Variable to start a selected program; "AC" or "BRX"; takes the latest installed version
        /// </summary>
        public static string startProgram = String.Empty;

        /// <summary>
        /// Check current region to limit available versions
        /// </summary>
        public static bool ShowOnlyGermanCad
        {
            get
            {
                // True only when the installed, current and current UI cultures all start with
                // "de", e.g. de-DE, de-DE and de-AT; a single en-US among them makes it false, and
                // Config.Read then also keeps entries of other languages.
                return CultureInfo.InstalledUICulture.Name.StartsWith("de") &&
                CultureInfo.CurrentCulture.Name.StartsWith("de") && CultureInfo.CurrentUICulture.Name.StartsWith("de");
            }
        }

        private const string BRXParameter = "BRX";
        private const string ACADParameter = "ACAD";
        private const string ACADProgramm = "AutoCAD";
        private const string BRXProgramm = "BricsCAD";

        public static MainWindow mainWindow;

        [STAThread]
        static void Main(string[] args)
        {
            // Set only by "/s <version>"; that mode stores the default and exits without starting
            // anything.
            bool fSetStart = false;
            try
            {
                m_config = new Config();
            }
            catch (Exception e)
            {
                // Any failure while loading the configuration is shown and ends the program, since
                // every later step needs m_config.
                MessageBox.Show(e.Message);
                return;
            }

            // More than two arguments, or an unknown switch, set no field and lead into the
            // default handling below.
            if (args.Length != 0)
            {
                if (args.Length == 1)
                {
                    // "/w" opens the selection window, ignoring the stored default.
                    if (args[0] == "/w")
                    {
                        ShowMainWindow();
                        return;
                    }
                    else
                    if (args[0] == "/r")
                    {
                        // "/r" alone uses the stored default; when that is empty and all
                        // registered versions belong to one program family, the first of them is
                        // chosen.
                        acadVersion = m_config.GetStart();
                        if (string.IsNullOrEmpty(acadVersion))
                        {
                            if (m_config.ACVersions.Count > 0 && (m_config.ACVersions.OnlyAC || m_config.ACVersions.OnlyBRX))
                            {
                                acadVersion = m_config.ACVersions[0]?.Nickname;
                            }
                        }
                    }
                    else
                    {
                        // Any other single argument is taken as a file to open after start; a path
                        // that does not exist is ignored and the normal start follows.
                        FileInfo fi = new FileInfo(args[0]);
                        if (fi.Exists)
                        {
                            file2open = args[0];
                        }
                    }
                }
                else
                if (args.Length == 2)
                {
                    if (args[0] == "/v")
                    {
                        // "/v ACAD" or "/v BRX" select a program family, resolved later to its
                        // first registered version; any other value is matched against version
                        // names and nicknames.
                        if (args[1] == ACADParameter || args[1] == BRXParameter)
                            startProgram = args[1];
                        else
                            acadVersion = args[1];
                    }
                    else
                    if (args[0] == "/s")
                    {
                        fSetStart = true;
                        acadVersion = args[1];
                    }
                    else
                    if (args[0] == "/r")
                    {
                        FileInfo fi = new FileInfo(args[1]);
                        if (fi.Exists)
                        {
                            file2open = args[1];
                        }
                    }
                }
            }

            if (fSetStart)
            {
                // SetStart rejects nicknames that are not registered, except "none", which clears
                // the default.
                if (m_config.SetStart(acadVersion))
                {
                    MessageBox.Show($"{acadVersion} is now start program of GIPS {AssemblyVersion}.");
                }
                else
                    MessageBox.Show("Can not set start program.");
                return;
            }

            //Zuerst starten wir ACAD/GIPS falls angegeben
            if (string.IsNullOrEmpty(acadVersion))
            {
                // A stored default wins unless a program family was requested with /v; with
                // neither, the selection window opens instead.
                string gipsstarter = m_config.GetStart();
                if (!string.IsNullOrEmpty(gipsstarter) && string.IsNullOrEmpty(startProgram))
                {
                    acadVersion = gipsstarter;
                }
                else
                {
                    if (string.IsNullOrEmpty(startProgram))
                    {
                        ShowMainWindow();
                        return;
                    }
                }
            }

            // With no registered version the message lists all visible entry names, e.g. "A; B; ",
            // and nothing is started.
            if (m_config.ACVersions.Count == 0)
            {
                // Wir haben keine die dies hostet
                string strInfoMessage =
                    "evdania GIPS {0} benötigt zum Betrieb eines der folgenden Start-Programme :\n {1} \n" +
                    "Es wurde jedoch keine der benötigten Versionen gefunden.";
                string strVersionList = string.Empty;
                foreach (string version in m_config.ListPossibleACVersions)
                {
                    strVersionList += version + "; ";
                }
                MessageBox.Show(string.Format(strInfoMessage, AssemblyVersion, strVersionList));
                return;
            }
            else
            if (m_config.ACVersions.Count > 0)
            {
                ACVersion acversion = null;
                if (!string.IsNullOrWhiteSpace(acadVersion))
                    acversion = m_config.ACVersions.Find(ent => ent.Name == acadVersion || ent.Nickname == acadVersion);
                else
                if (!String.IsNullOrWhiteSpace(startProgram))
                {
                    // Keeps only the requested family: for "BRX" the entries with IsBricscad false
                    // are removed, for "ACAD" those with IsBricscad true. This changes the list
                    // held by m_config for the rest of the run.
                    m_config.ACVersions.RemoveAll(ent => ent.IsBricscad == (startProgram != BRXParameter));
                    if (m_config.ACVersions.Count == 0)
                    {
                        MessageBox.Show($"Es wurde keine unterstützte {(startProgram == ACADParameter ? ACADProgramm : BRXProgramm)}-Version gefunden. Bitte benutzen Sie den Link \"{startProgrammLink}\" im Startmenü.");
                        return;
                    }
                }
                // An unmatched requested version also falls back to the first remaining registered
                // version, which need not be startable.
                if (acversion == null)
                    acversion = m_config.ACVersions[0];

                StartGips startGips = new StartGips(acversion);
                // Run blocks until the started program exits.
                startGips.Run();
                return;
            }
        }

        public static string AssemblyVersion
        {
            get
            {
                // Major and minor part of the executable assembly version, e.g. "3.1" for 3.1.0.0.
                Version version = Assembly.GetExecutingAssembly().GetName().Version;
                return $"{version.Major}.{version.Minor}";
            }
        }

        /// <summary>
        /// Label of the start-menu entry quoted in the message shown when a requested program
        /// family is missing.
        /// </summary>
        public static string startProgrammLink = "GIPS " + AssemblyVersion + " - " + Properties.Resources.MainWindowTitle;

        public static void ShowMainWindow()
        {
            // Lists every visible entry, installed or not, marks the stored default as standard
            // and preselects it; without a default, an installation of a single program family
            // gets its first registered version preselected.
            string startNickname = m_config.GetStart();

            mainWindow = new MainWindow();
            MainWindowViewModel viewModel = mainWindow.DataContext as MainWindowViewModel;
            viewModel.ProgramsToStart = new ObservableCollection<ProgramToStart>();
            m_config.AllACVersions.ForEach(ent => viewModel.ProgramsToStart.Add(new ProgramToStart(ent)));
            if (!string.IsNullOrEmpty(startNickname))
            {
                viewModel.ProgramsToStart.ToList().ForEach(ent =>
                {
                    ent.IsStandard = startNickname == ent.Nickname;
                });
                // Setting StandardProgram also sets IsStandard on the found item through the view
                // model's setter.
                viewModel.SelectedProgram = viewModel.StandardProgram = viewModel.ProgramsToStart.ToList().Find(ent => ent.Nickname == startNickname);
            }
            else
            {
                if (m_config.ACVersions.Count > 0)
                {
                    // Only autocad or only bricscad: select it directly
                    if (m_config.ACVersions.OnlyAC || m_config.ACVersions.OnlyBRX)
                    {
                        viewModel.SelectedProgram = viewModel.ProgramsToStart.ToList().Find(ent => ent.Nickname == m_config.ACVersions[0].Nickname);
                    }
                }
            }
            // The warning appears before the window when no version is registered; the window
            // still opens.
            if (m_config.ACVersions.Count == 0)
                System.Windows.MessageBox.Show(Gips.Start.Properties.Resources.NoVersionsFoundMessage, "GIPS " + Program.AssemblyVersion);
            mainWindow.DataContext = viewModel;
            // Modal; returns when the window closes, including when StartGips.Run closes it before
            // launching.
            mainWindow.ShowDialog();
        }

    }
}
