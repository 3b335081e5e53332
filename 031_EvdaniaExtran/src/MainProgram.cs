/*
 * Entry point of a console runner that reads command-line switches, checks the framework,
 * configuration and licence, and then starts the selected calculation runs (HYSTEM, EXTRAN, ZEBEV,
 * LANGZEIT) against a model database. Main stores every option in static fields, and Run reads
 * them later, so Main must finish parsing before Run or RunRepeat is called. Run builds a new
 * ProgramManager for each pass, imports the model database and calls the enabled calculations
 * through the DoIt wrappers. Those wrappers turn exceptions into the shared hasError flag and the
 * sbFehlermeldungen text, and hasError makes later steps skip. RunRepeat calls Run in every folder
 * of a directory tree, and the two event handlers print progress and summaries. The ReportEvent
 * handler also passes the Ctrl+C abort flag back to the running calculation.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Database;
using Evdania.Extran.Properties;
using Evdania.Gui.Controls;
using Evdania.IO;
using Evdania.IO.Logger;
using Evdania.ProgramManagement;
using LizenzManager = Evdania.ProgramManagement.LizenzManager;
using PelraRo;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Polly;
using System;
using System.IO;
using System.Reflection;
using System.Text;

namespace Evdania.Extran
{
    /// <summary>
    /// All run state lives in static fields because the event handlers and the recursive RunRepeat
    /// have no other way to share it with Main.
    /// </summary>
    internal class MainProgram
    {
        /// <summary>
        /// Set only by Console_CancelKeyPress; RunRepeat checks it before entering a folder, and
        /// programm_ReportEvent copies it into each event so the calculation can stop.
        /// </summary>
        private static bool abbruch;
        private static ArgParser commandLineParser;
        /// <summary>
        /// True by default; /silent clears it, which hides the program banner, progress lines, end
        /// summaries and the abort notice.
        /// </summary>
        private static bool anzeige = true;
        private static ProgramManager programm;
        private static bool waitOnError;
        private static bool waitOnExit;
        /// <summary>
        /// Never reset, so in repeat mode one failed pass makes every later Run skip its
        /// calculations, because each of them is guarded by !hasError, while import, validation and
        /// logging still run.
        /// </summary>
        private static bool hasError;
        private static bool runTest;
        private static bool createTest;
        private static bool repeat;
        private static string extpar;
        private static string hyspar;
        private static string zebpar;
        private static string lzpar;
        private static string eineRegel;
        private static string extranOptions;
        /// <summary>
        /// Parsed from /lzevent in Main: -1 means the value was empty and -2 means it was not an
        /// integer; Run reports both cases before any LANGZEIT run starts.
        /// </summary>
        private static int lzEvent;
        /// <summary>
        /// Defaults to true; /noreportdb turns it off, and Run passes the value to
        /// ProgramManager.CreateReportDb.
        /// </summary>
        private static bool createReportDB = true;
        private static string modelDatabaseName;
        private static bool runExtran;
        private static bool runHystem;
        private static bool runZebev;
        private static bool runLangzeit;
        /// <summary>
        /// Set when the validator lists entries of type Error after a run; like hasError, it makes
        /// Main return 10.
        /// </summary>
        private static bool hasDataError = false;
        private static bool checkOnly;
        /// <summary>
        /// Incremented at the start of each Run, so after a repeat pass it holds the number of
        /// folders that were actually processed.
        /// </summary>
        private static int anzahlRun;
        private static bool noWave = false;
        /// <summary>
        /// Name of a LANGZEIT parameter set that Run attaches to the HYSTEM parameter set as its
        /// LangzeitRef.
        /// </summary>
        private static string createEvents = null;
        /// <summary>
        /// With /combirun, HYSTEM is not run separately; its parameter name is passed to the
        /// combined EXTRAN run instead.
        /// </summary>
        private static bool kombiLauf;
        private static bool fromService;
        private static string projektbezeichnung = String.Empty;
        private static string controlpipelesen = String.Empty;
        private static string controlpipeschreiben = String.Empty;
        /// <summary>
        /// Collects error messages over all passes and is never cleared, so the error log of a
        /// later pass also holds the messages of earlier passes.
        /// </summary>
        private static StringBuilder sbFehlermeldungen = new StringBuilder();
        /// <summary>
        /// Makes the note about missing running output appear only once, at the first report event
        /// in silent mode.
        /// </summary>
        private static bool firstReportEvent = true;
        private static LizenzManager LicMan;

        /// <summary>
        /// Exit codes: 0 for success and for the help, schema, conversion and missing-framework
        /// paths; 10 for run or data errors; 11 when the licence fails; 12 for a bad configuration
        /// or a missing model database; 13 for a database without a parameter set name; 20 when no
        /// program was selected.
        /// </summary>
        private static int Main(string[] args)
        {
            HelperClassGeneral.SetCurrentLanguage(ProduktSettings.Instance.Sprache, String.Empty, true);

            // Each recognised flag switch below decrements this count, so zero means the call
            // named no parameter set. Example: "/silent /waitonexit" gives 2 - 2 = 0, and the
            // exe-name defaults further down then apply.
            int argsLength = args.Length;
            // Lower-cased and stripped of its extension, e.g. "Extran.exe" becomes "extran". It
            // names the log file and picks the default parameter set when no arguments are given.
            string exeName = AppDomain.CurrentDomain.FriendlyName.ToLower();
            exeName = Path.GetFileNameWithoutExtension(exeName);
            Logger.AddConsole();
            Logger.AddFile(exeName + ".log");
            try
            {
                Console.TreatControlCAsInput = false;
                Console.CancelKeyPress += new ConsoleCancelEventHandler(Console_CancelKeyPress);
            }
            // ReSharper disable once EmptyGeneralCatchClause
            catch
            {
                //wenn null reference exception beim SSL-Client: Ignorieren. Es wird vermutlich über eine
                //Testumgebung von VStudio aufgerufen und Console.TreatControlCAsInput ist dort nicht erlaubt.
            }

            commandLineParser = new ArgParser(args, "/-", ':');

            // This exits with code 0, not an error code, after printing the framework message.
            if (!KleineTools.IsFrameworkVersionInstalled("4.0"))
            {
                Console.WriteLine(Resources.Framework);
                return 0;
            }

            //Datenbank-Schema erzeugen
            if (commandLineParser.Exists("createschema"))
            {
                // Schema creation runs before the help, configuration and licence checks, and it
                // always ends the process with 0 once the three creation calls return.
                string schemaName = commandLineParser["createschema"].Value;
                ((ExtranManager)new ProgramManager().IoManager).CreateExtranSystem();
                EvdaniaSystem.CreateModelDatabaseSchema(schemaName);
                EvdaniaSystem.CreateResultDatabaseSchema(schemaName);
                return 0;
            }

            //Hilfe anzeigen
            if (commandLineParser.Exists("?") || commandLineParser.Exists("help"))
            {
                Console.WriteLine(Resources.Help1);
                Console.WriteLine(Resources.Help2);
                Console.WriteLine(Resources.Help3);
                Console.WriteLine(Resources.Help4);
                return 0;
            }

            //Redefines the createReportDB variable, where we can provide the value via the commandLineParser["noreportdb"]
            if (commandLineParser.Exists("noreportdb"))
            {
                // Every flag switch that is only a marker lowers argsLength, so on its own it does
                // not block the exe-name defaults.
                argsLength--;
                createReportDB = false;
            }

            //silent
            if (commandLineParser.Exists("silent"))
            {
                anzeige = false;
                argsLength--;
            }

            //waitonerror
            if (commandLineParser.Exists("waitonerror"))
            {
                waitOnError = true;
                argsLength--;
            }

            //waitonexit
            if (commandLineParser.Exists("waitonexit"))
            {
                waitOnExit = true;
                argsLength--;
            }

            //run and create tests
            if (commandLineParser.Exists("runtest"))
            {
                runTest = true;
                argsLength--;
            }
            if (commandLineParser.Exists("createtest"))
            {
                createTest = true;
                argsLength--;
            }

            //combi-lauf
            if (commandLineParser.Exists("combirun"))
            {
                kombiLauf = true;
                argsLength--;
            }
            //fromservice
            if (commandLineParser.Exists("fromservice"))
            {
                fromService = true;
                argsLength--;
            }

            //extran-schnittstelle: Konvertiere Netz-Datei
            if (commandLineParser.Exists("convert2swmm"))
            {
                // A failed conversion is logged and sets hasError, but the method still returns 0
                // here because hasError is not read on this path.
                try
                {
                    ExtranIOManager ioManager = new ExtranIOManager();
                    ioManager.KonvertiereNetzdatei2SWMM(commandLineParser["convert2swmm"].Value, commandLineParser["extpar"].Value);
                }
                catch (Exception e)
                {
                    hasError = true;
                    Logger.Log.Message(e);
                }
                return 0;
            }

            // Unlike the flag switches, /projektname, /noTimeshift and the two control pipe
            // switches leave argsLength unchanged, so passing any of them turns off the exe-name
            // defaults.
            if (commandLineParser.Exists("projektname"))
            {
                projektbezeichnung = commandLineParser["projektname"].Value;
            }

            if (commandLineParser.Exists("repeat"))
            {
                repeat = true;
                argsLength--;
            }

            //Timeshift 0
            if (commandLineParser.Exists("noTimeshift"))
            {
                // Sets the variable in this process's environment, so code that reads Timeshift
                // later in the same process sees "0".
                Environment.SetEnvironmentVariable("Timeshift", "0");
            }

            if (commandLineParser.Exists("controlpipelesen"))
            {
                controlpipelesen = commandLineParser["controlpipelesen"].Value;
            }
            if (commandLineParser.Exists("controlpipeschreiben"))
            {
                controlpipeschreiben = commandLineParser["controlpipeschreiben"].Value;
            }

            try
            {
                // A configuration message is logged when the configuration failed to load or the
                // message is not empty. A missing configuration then ends with 12, and so does any
                // exception thrown while it is read.
                if (Configuration.Fehlermeldung != null)
                {
                    if (Configuration.Cfg == null || Equals(Configuration.Fehlermeldung.Length, 0) == false)
                    {
                        Logger.Log.Message(Configuration.Fehlermeldung);
                    }
                }
                if (Configuration.Cfg == null)
                {
                    return 12;
                }
            }
            catch (Exception e)
            {
                Logger.Log.Message(Configuration.Fehlermeldung);
                Logger.Log.Message(e);
                return 12;
            }

            try { 
                // Up to 5 retries with 500 ms between them gives at most 6 attempts and about 2.5
                // s of waiting. ExecuteAndCapture returns the outcome instead of throwing, and the
                // outcome is checked below.
                var initLicResult = Policy.Handle<Exception>()
                    .WaitAndRetry
                    (
                        retryCount: 5,
                        sleepDurationProvider: _ => TimeSpan.FromMilliseconds(500),
                        onRetry: (ex, ts, ctx) =>
                        {
                            Logger.Log.Message($"License could not be checked. Retrying ({ctx.Count} / 5) after {ts.TotalSeconds} seconds...");
                            Logger.Log.Message(ex);
                        }
                    ).ExecuteAndCapture(
                        () =>
                        {
                            HelperClassBase.StartupPath = AppDomain.CurrentDomain.BaseDirectory;
                            LicMan = LizenzManager.Instance;
                            LicMan.ValidateLicence(fromService == false, null, false, false);
                            if (LicMan.IsDemo)
                            {
                                Logger.Log.Message(Resources.Demoversion);
                            }
                        }
                    );

                // Failure means the last attempt also threw. The finally block further down still
                // calls QuitLicence on this path.
                if (initLicResult.Outcome == OutcomeType.Failure)
                {
                    Logger.Log.Message(Resources.FehlerLizenzInitialisierung);
                    Logger.Log.Message(initLicResult.FinalException);
                    return 11;
                }

                // A model database switch alone is not enough; at least one of the four parameter
                // set switches must come with it, or the process ends with 13.
                if (commandLineParser.Exists("idbm") || commandLineParser.Exists("idbf"))
                {
                    if ((commandLineParser.Exists("extpar") || commandLineParser.Exists("hyspar") || commandLineParser.Exists("zebpar") || commandLineParser.Exists("lzpar")) == false)
                    {
                        Console.WriteLine(Resources.ParameterFehlt);
                        return 13;
                    }
                }

                // All values are read even when their switch is absent. The run flags below depend
                // only on whether each value is non-empty.
                extpar = commandLineParser["extpar"].Value;
                hyspar = commandLineParser["hyspar"].Value;
                zebpar = commandLineParser["zebpar"].Value;
                lzpar = commandLineParser["lzpar"].Value;
                eineRegel = commandLineParser["rule"].Value;
                extranOptions = commandLineParser["ExtranOptions"].Value;
                string lzEvents = commandLineParser["lzevent"].Value;
                // /idbm takes priority, and /idbf is used only when /idbm gave no value.
                modelDatabaseName = commandLineParser["idbm"].Value;
                if (string.IsNullOrEmpty(modelDatabaseName))
                {
                    modelDatabaseName = commandLineParser["idbf"].Value;
                }

                // Defaults for a bare call. Example: "extran" started in a folder that holds
                // extpar.idbm uses parameter set "extpar" (or the extpar environment variable if
                // that is set) and the full path of that file. Without the file, the model
                // database name stays empty and the check below returns 12. The "zebev" default
                // never sets a database, so it also returns 12 unless a database switch was given.
                if (argsLength == 0)
                {
                    string extpar_idbm = "extpar.idbm";
                    if (exeName == "extran" || exeName == "extran.vshost")
                    {
                        extpar = "extpar";
                        //Prüfen auflokale extpar.idbm
                        if (File.Exists(extpar_idbm))
                        {
                            modelDatabaseName = Path.Combine(Environment.CurrentDirectory, extpar_idbm);

                            //Variable Konfigurationen prüfen
                            string extpar2 = Environment.GetEnvironmentVariable("extpar");
                            if (!string.IsNullOrEmpty(extpar2))
                            {
                                extpar = extpar2;
                            }
                        }
                    }

                    if (exeName == "hystem")
                    {
                        hyspar = "hyspar";
                        //Prüfen auflokale extpar.idbm
                        if (File.Exists(extpar_idbm))
                        {
                            modelDatabaseName = Path.Combine(Environment.CurrentDirectory, extpar_idbm);

                            //Variable Konfigurationen prüfen
                            string hyspar2 = Environment.GetEnvironmentVariable("hyspar");
                            if (!string.IsNullOrEmpty(hyspar2))
                            {
                                hyspar = hyspar2;
                            }
                        }
                    }

                    if (exeName == "zebev")
                    {
                        zebpar = "zebpar";
                    }
                }

                // Several flags can be true at once; Run then handles them in the fixed order
                // HYSTEM, EXTRAN, ZEBEV, LANGZEIT.
                runExtran = extpar.Length > 0;
                runHystem = hyspar.Length > 0;
                runZebev = zebpar.Length > 0;
                runLangzeit = lzpar.Length > 0;
                checkOnly = false;

                if (string.IsNullOrEmpty(modelDatabaseName))
                {
                    Console.WriteLine(Resources.NoModeldatabse);
                    //Sonderfall: Logdatei erzeugen lassen
                    Configuration.Fehlermeldung = Resources.NoModeldatabse;
                    return 12;
                }

                if (string.IsNullOrEmpty(modelDatabaseName))
                {
                    kombiLauf = false;
                }

                if (commandLineParser.Exists("CheckOnly"))
                {
                    checkOnly = true;
                }

                if (commandLineParser.Exists("NoWave"))
                {
                    noWave = true;
                }

                createEvents = commandLineParser["CreateEvents"].Value;

                // The banner joins the selected programs, e.g. hyspar and extpar give "HYSTEM /
                // EXTRAN" followed by the three-part assembly version. The empty-selection check
                // that returns 20 runs only inside this block, so it is skipped under /silent.
                if (anzeige)
                {
                    string s = "";
                    if (runHystem)
                    {
                        s = "HYSTEM";
                    }

                    if (runExtran)
                    {
                        if (s.Length > 0)
                        {
                            s += " / ";
                        }

                        s += "EXTRAN";
                    }

                    if (runZebev)
                    {
                        if (s.Length > 0)
                        {
                            s += " / ";
                        }

                        s += "ZEBEV";
                    }

                    if (runLangzeit)
                    {
                        if (s.Length > 0)
                        {
                            s += " / ";
                        }

                        s += "LANGZEIT";
                    }

                    if (s.Length == 0)
                    {
                        Logger.Log.Message(String.Format(Resources.UnbekannterProgrammname, Environment.CommandLine));
                        return 20;
                    }

                    Console.WriteLine(s + "   " + Assembly.GetExecutingAssembly().GetName().Version.ToString(3));
                }

                // An empty /lzevent gives -1 and a non-numeric one gives -2, e.g. "abc" leads to
                // -2; Run turns either value into an error message. LANGZEIT clears the other run
                // flags and the repeat mode, so it always runs alone in a single pass.
                if (runLangzeit)
                {
                    if (lzEvents.Length == 0)
                    {
                        lzEvent = -1;
                    }
                    else
                    {
                        try
                        {
                            lzEvent = int.Parse(lzEvents);
                        }
                        catch
                        {
                            lzEvent = -2;
                        }
                    }
                    runExtran = false;
                    runHystem = false;
                    runZebev = false;
                    //Langzeit habe ich noch nicht getestet
                    repeat = false;
                }

                //Abarbeiten
                if (repeat)
                {
                    // Starts the walk in the current directory; the run count printed afterwards
                    // covers every folder where Run was called.
                    RunRepeat(".");
                    Console.WriteLine();
                    Console.WriteLine(string.Format(Resources.AnzahlLaeufe, anzahlRun));
                    Console.WriteLine();
                }
                else
                {
                    Run();
                }

                // The pause happens on an error with /waitonerror, on /waitonexit, or when the
                // configuration asks for it, but never for service runs, because those have nobody
                // at the console to press a key.
                if ((hasError && waitOnError) || waitOnExit || Configuration.Cfg.Extran.WaitOnExit)
                {
                    if (fromService == false)
                    {
                        Console.WriteLine();
                        Console.Write(Resources.BitteTasteDruecken);
                        Console.ReadKey();
                    }
                }
            }
            finally
            {
                // This also runs on the early returns 11, 12, 13 and 20 inside the try block, so
                // the licence is released on those paths too.
                LicMan.QuitLicence();
            }
            // Error state from any pass, whether a run error or a data validation error, gives
            // exit code 10.
            if (hasError || hasDataError)
            {
                return 10;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Depth-first walk: each folder becomes the current directory, so relative parameter names
        /// are looked up as files in that folder. Run is called only when the file of every enabled
        /// HYSTEM, EXTRAN and ZEBEV run exists there, and all subfolders are then visited whether
        /// or not Run was called. The current directory is not restored, so it is left at the last
        /// folder visited. A Ctrl+C stops the walk at the next folder.
        /// </summary>
        private static void RunRepeat(string dir)
        {
            bool doit = true;

            if (abbruch)
            {
                return;
            }

            Directory.SetCurrentDirectory(dir);

            if (runHystem && !File.Exists(hyspar))
            {
                doit = false;
            }

            if (runExtran && !File.Exists(extpar))
            {
                doit = false;
            }

            if (runZebev && !File.Exists(zebpar))
            {
                doit = false;
            }

            if (doit)
            {
                Run();
            }

            DirectoryInfo di = new DirectoryInfo(dir);

            foreach (DirectoryInfo di2 in di.GetDirectories())
            {
                RunRepeat(di2.FullName);
            }
        }

        /// <summary>
        /// One complete pass: it creates a fresh ProgramManager, imports the model database,
        /// applies options and the project name, runs the enabled calculations in a fixed order,
        /// runs or creates tests, checks validation results, logs errors, and closes the manager.
        /// </summary>
        private static void Run()
        {
            anzahlRun++;

            // A new manager on every pass means that no imported model data carries over between
            // folders in repeat mode.
            programm = new ProgramManager
            {
                CheckOnly = checkOnly,
                CreateReportDb = createReportDB,
                ExtranSystem =
                {
                    IsGips = false
                },
                SuppressCSVOutput = true
            };

            // The handlers read the static programm field for Silent, so it must be assigned
            // before any event can fire.
            programm.ReportEvent += programm_ReportEvent;
            programm.FinishEvent += programm_FinishEvent;
            // An abort the managers report is recorded by them (messages, run info); the demo limit ends in its
            // exception, which DoIt catches.
            programm.Extran.DoesThrowExceptionDuringAbortEvent = true;
            // Handles the HYSTEM, LANGZEIT and ZEBEV managers in the same way as the EXTRAN
            // manager on the line above.
            programm.Hystem.DoesThrowExceptionDuringAbortEvent = true;
            programm.Langzeit.DoesThrowExceptionDuringAbortEvent = true;
            programm.Zebev.DoesThrowExceptionDuringAbortEvent = true;

            string modelDatabaseName2 = string.Empty;
            if (!string.IsNullOrEmpty(modelDatabaseName))
            {
                modelDatabaseName2 = HelperClass.TryFindFileExtension(modelDatabaseName, true);
                try
                {
                    bool showMessage = !fromService;
                    // A database import error is recorded instead of thrown. hasError then skips
                    // every calculation, but the validation and error logging at the end of this
                    // method still run.
                    programm.IoManager.Import.Modelldatenbank(modelDatabaseName2, showMessage);
                }
                catch (EvdaniaDatabaseException e)
                {
                    hasError = true;
                    Console.WriteLine(String.Format(Resources.Fehler, e.Message));
                    sbFehlermeldungen.AppendLine(e.Message);
                }
            }
            else
            {
                if (runExtran || runHystem || runZebev)
                {
                    Console.WriteLine(Resources.NoModeldatabse);
                    hasError = true;
                }
                if (runLangzeit)
                {
                    Console.WriteLine(Resources.LangzeitMitIdbm);
                    hasError = true;
                }
            }

            if (!string.IsNullOrEmpty(extranOptions))
            {
                // The EXTRAN options are imported after the model database, into the same manager.
                programm.IoManager.Import.ExtranOptions(extranOptions);
            }
            programm.Extran.ControlPipeLesen = controlpipelesen;
            programm.Extran.ControlPipeSchreiben = controlpipeschreiben;

            // The cast requires the IoManager to be an ExtranManager; the ExtranSystem it exposes
            // is used for parameter lookups and validation.
            ExtranManager extranManager = (ExtranManager)programm.IoManager;

            // An explicit /projektname wins. Otherwise a name already stored in the database is
            // kept, and only if that is empty is the last folder of the database path used.
            // Example: "C:\Proj\Netz1\model.idbm" gives directory "C:\Proj\Netz1" and project name
            // "Netz1"; only '\\' is treated as a separator.
            if (string.IsNullOrEmpty(projektbezeichnung))
            {
                if (string.IsNullOrEmpty(extranManager.ExtranSystem.Projektbezeichnung))
                {
                    string directoryName = Path.GetDirectoryName(Path.GetFullPath(modelDatabaseName2));
                    extranManager.ExtranSystem.Projektbezeichnung = directoryName.Substring(directoryName.LastIndexOf('\\') + 1);
                }
            }
            else
            {
                extranManager.ExtranSystem.Projektbezeichnung = projektbezeichnung;
            }

            if (fromService)
            {
                programm.IoManager.PrepareForServiceRun();
            }
            programm.IoManager.FromService = fromService;

            // In a combined run HYSTEM is not started here, because EXTRAN receives hyspar below,
            // but the parameter name is printed either way.
            if (runHystem && !hasError)
            {
                if (modelDatabaseName.Length > 0 && !kombiLauf)
                {
                    HystemParametersatzDO hystemParSatz = extranManager.ExtranSystem.GetByName<HystemParametersatzDO>(hyspar);
                    if (noWave && hystemParSatz != null)
                    {
                        // /NoWave sets both wave flags on the HYSTEM parameter set; the EXTRAN
                        // branch below sets only KeineWelleNachErgebnisDB.
                        hystemParSatz.KeineWelleNachErgebnisDB = true;
                        hystemParSatz.WelleNachErgebnisDB = false;
                    }
                    if (!string.IsNullOrEmpty(createEvents) && hystemParSatz != null)
                    {
                        LangzeitParametersatzDO lzParSatz = extranManager.ExtranSystem.GetByName<LangzeitParametersatzDO>(createEvents);
                        if (lzParSatz != null)
                        {
                            hystemParSatz.LangzeitRef = lzParSatz;
                        }
                        else
                        {
                            // An unknown LANGZEIT set name stops HYSTEM, and because hasError
                            // stays set, every later calculation in this pass is skipped as well.
                            hasError = true;
                            // The format overload places the unknown set name into the resource
                            // text.
                            Console.WriteLine(Resources.LangzeitParameterFehlt, createEvents);
                        }
                    }
                    if (!hasError)
                    {
                        // The calculation runs inside DoIt, so an exception only sets hasError and
                        // adds to the messages instead of ending Run.
                        DoIt((par) => programm.Hystem.RechenlaufMitIdbf(par), hyspar);
                    }
                }
                Console.WriteLine();
                Console.WriteLine(hyspar);
                Console.WriteLine();
            }
            if (runExtran && !hasError)
            {
                if (modelDatabaseName.Length > 0)
                {
                    if (noWave)
                    {
                        // GetByName returns null for an unknown EXTRAN parameter set name; the
                        // calculation below then reports it inside the DoIt wrappers.
                        ExtranParametersatzDO extranParSatz = extranManager.ExtranSystem.GetByName<ExtranParametersatzDO>(extpar);
                        if (extranParSatz != null)
                        {
                            extranParSatz.KeineWelleNachErgebnisDB = true;
                        }
                    }

                    // Combined run: with HYSTEM selected, both parameter names go to the
                    // two-argument overload; otherwise only the EXTRAN name is passed to the
                    // one-argument overload.
                    if (kombiLauf)
                    {
                        if (runHystem)
                        {
                            DoIt2((par1, par2) => programm.Extran.RechenlaufKombiMitIdbf(par1, par2), extpar, hyspar);
                        }
                        else
                        {
                            DoIt((par) => programm.Extran.RechenlaufKombiMitIdbf(par), extpar);
                        }
                    }
                    else
                    {
                        DoIt((par) => programm.Extran.RechenlaufMitIdbf(par), extpar);
                    }
                }

                Console.WriteLine();
                Console.WriteLine(extpar);
                Console.WriteLine();
            }
            // Uses the model database variant when a database name is set and the parameter-file
            // variant otherwise; both get a new RegenUtilKostra instance.
            if (runZebev && !hasError)
            {
                if (modelDatabaseName.Length > 0)
                {
                    DoIt((par) => programm.Zebev.RechenlaufMitIdbf(par, new RegenUtilKostra()), zebpar);
                }
                else
                {
                    DoIt((par) => programm.Zebev.RechenlaufMitZebpar(par, new RegenUtilKostra()), zebpar);
                }
                Console.WriteLine();
                Console.WriteLine(zebpar);
                Console.WriteLine();
            }
            // Turns the lzEvent codes set in Main into messages. Example: /lzevent:abc gives -2
            // and LangzeitEventKeineZahl, and neither code starts the run.
            if (runLangzeit && !hasError)
            {
                if (lzEvent == -1)
                {
                    hasError = true;
                    Console.WriteLine(Resources.LangzeitEventFehlt);
                }
                if (lzEvent == -2)
                {
                    hasError = true;
                    Console.WriteLine(Resources.LangzeitEventKeineZahl);
                }
                if (!hasError)
                {
                    // The event number goes through DoIt3 as text, e.g. 3 becomes "3", together
                    // with the /rule value as the third argument.
                    DoIt3((par1, par2, par3) => programm.Langzeit.RechenlaufMitIdbf(par1, par2, new RegenUtilKostra(), par3), lzpar, lzEvent.ToString(), eineRegel);
                }
            }
            // /createtest excludes running a test, so at most one of these two branches runs. A
            // test can also be started by the configuration flag alone.
            if (!hasError && !createTest)
            {
                if (runTest || Configuration.Cfg.Extran.RunTest)
                {
                    DoIt((par) => programm.RunTest(par), "");
                }
            }

            if (!hasError && createTest)
            {
                DoIt((par) => programm.CreateTest(par), "");
            }

            //pruefe daten
            if (extranManager.ExtranSystem.Validator.GetListGroesserGleich(ValidationType.Error).Count > 0)
            {
                hasDataError = true;
            }

            // Errors are logged into the result database only when a result database name is set.
            // The message is null when there are only data errors, so the run errors text is
            // passed only when hasError is set.
            if (hasError || hasDataError)
            {
                if (!string.IsNullOrEmpty(programm.Ergebnisdatenbank))
                {
                    string msg = null;
                    if (hasError)
                    {
                        msg = sbFehlermeldungen.ToString();
                    }

                    programm.Langzeit.DoLoggingForLangzeit(new FileInfo(programm.Ergebnisdatenbank).Name, msg);
                }
            }

            if (hasError || hasDataError)
            {
                // The log entry lists validation messages first and then all messages collected so
                // far, including those from earlier passes.
                var validateErrors = extranManager.ExtranSystem.Validator.GetListGroesserGleich(ValidationType.Error);

                var messageSb = new StringBuilder();
                foreach (var error in validateErrors)
                {
                    messageSb.AppendLine(error.Message);
                }
                messageSb.AppendLine(sbFehlermeldungen.ToString());
                Logger.Log.Message(messageSb.ToString());

            }

            // Closes the manager created at the start of this pass, before the next folder creates
            // its own.
            programm.Close();
            Console.WriteLine();
        }

        /// <summary>
        /// One, two and three string signatures let the DoIt wrappers call calculation methods with
        /// different argument counts.
        /// </summary>
        private delegate void ParameterFunktion(string par);

        private delegate void Parameter2Funktion(string par1, string par2);

        private delegate void Parameter3Funktion(string par1, string par2, string par3);

        /// <summary>
        /// Runs one calculation and turns any exception into hasError plus a collected message, so
        /// Run always continues to the validation and logging steps. A demo exception prints its
        /// plain message, an import exception is printed through the Fehler format, and any other
        /// exception goes to the logger.
        /// </summary>
        private static void DoIt(ParameterFunktion f, string par)
        {
            try
            {
                f.Invoke(par);
            }
            catch (EvdaniaDemoException ex)
            {
                hasError = true;
                Console.WriteLine(ex.Message);
                sbFehlermeldungen.AppendLine(ex.Message);
            }
            catch (EvdaniaImportException ex)
            {
                hasError = true;
                Console.WriteLine(String.Format(Resources.Fehler, ex.Message));
                sbFehlermeldungen.AppendLine(ex.Message);
            }
            catch (Exception ex)
            {
                hasError = true;
                Logger.Log.Message(ex);
                sbFehlermeldungen.AppendLine(ex.Message);
            }
        }

        /// <summary>
        /// Handles only import exceptions specially; a demo exception thrown here falls into the
        /// general branch and is logged instead of printed.
        /// </summary>
        private static void DoIt2(Parameter2Funktion f, string par1, string par2)
        {
            try
            {
                f.Invoke(par1, par2);
            }
            catch (EvdaniaImportException ex)
            {
                hasError = true;
                Console.WriteLine(String.Format(Resources.Fehler, ex.Message));
                sbFehlermeldungen.AppendLine(ex.Message);
            }
            catch (Exception ex)
            {
                hasError = true;
                Logger.Log.Message(ex);
                sbFehlermeldungen.AppendLine(ex.Message);
            }
        }

        /// <summary>
        /// Same handling as DoIt2, for the three-argument LANGZEIT call.
        /// </summary>
        private static void DoIt3(Parameter3Funktion f, string par1, string par2, string par3)
        {
            try
            {
                f.Invoke(par1, par2, par3);
            }
            catch (EvdaniaImportException ex)
            {
                hasError = true;
                Console.WriteLine(String.Format(Resources.Fehler, ex.Message));
                sbFehlermeldungen.AppendLine(ex.Message);
            }
            catch (Exception ex)
            {
                hasError = true;
                Logger.Log.Message(ex);
                sbFehlermeldungen.AppendLine(ex.Message);
            }
        }

        /// <summary>
        /// Prints an end summary framed by star lines: volumes and volume error for EXTRAN, and
        /// areas, discharges and per-gauge rainfall totals for HYSTEM. Other program types get only
        /// the two frame lines. Nothing is printed under /silent or when the manager is silent.
        /// </summary>
        private static void programm_FinishEvent(ProgrammTyp prog, FinishEventArgs arg)
        {
            if (anzeige && !programm.Silent)
            {
                Console.WriteLine();
                Console.WriteLine("****************************************");

                if (prog == ProgrammTyp.Extran)
                {
                    FinishEventArgsExtran argumente = arg as FinishEventArgsExtran;
                    Console.WriteLine(Resources.ErgebnisZeitpunkt, argumente.simulationszeit);
                    Console.WriteLine(Resources.ErgebnisOberflaechenabfluss, argumente.oberflaechenzufluss);
                    Console.WriteLine(Resources.ErgebnisTrockenwetter, argumente.trockenwetterzufluss);
                    Console.WriteLine(Resources.ErgebnisAnfangsvolumen, argumente.anfangsvolumen);
                    Console.WriteLine(Resources.ErgebnisRestvolumen, argumente.restvolumen);
                    Console.WriteLine(Resources.ErgebnisGesamtabfluss, argumente.gesamtabfluss);
                    Console.WriteLine(Resources.ErgebnisVolumenfehler, argumente.volumenfehler);
                }

                if (prog == ProgrammTyp.Hystem)
                {
                    FinishEventArgsHystem argumente = arg as FinishEventArgsHystem;
                    Console.WriteLine(Resources.AnzahlHaltungen, argumente.bilanz.AnzahlHaltungen);
                    Console.WriteLine(Resources.HystemGesamtflaeche, argumente.bilanz.Gesamtflaeche);
                    Console.WriteLine(Resources.HystemUndurchlaessigeFlaeche, argumente.bilanz.UndurchlaessigeFlaeche);
                    Console.WriteLine(Resources.HystemDurchlaessigeFlaeche, argumente.bilanz.DurchlaessigeFlaeche);
                    Console.WriteLine(Resources.HystemGesamtabfluss, argumente.bilanz.Gesamtabfluss);
                    Console.WriteLine(Resources.HystemAbflussUndurchlaessig, argumente.bilanz.AbflussUndurchlaessigeFlaeche);
                    Console.WriteLine(Resources.HystemAbflussDurchlaessig, argumente.bilanz.AbflussDurchlaessigeFlaeche);
                    // One line per rain gauge, with its number and rainfall total.
                    foreach (SummendatenRegenschreiber k in argumente.bilanz.listeRegenschreiber)
                    {
                        Console.WriteLine(Resources.HystemRegensumme, k.RegenschreiberNr, k.Regensumme);
                    }
                }

                Console.WriteLine("****************************************");
                Console.WriteLine();
            }
        }

        /// <summary>
        /// Setting Cancel keeps the process alive after Ctrl+C; the calculation sees the abort at
        /// its next report event, and RunRepeat sees it before the next folder.
        /// </summary>
        private static void Console_CancelKeyPress(object sender, ConsoleCancelEventArgs e)
        {
            if (anzeige)
            {
                Console.WriteLine(Resources.Abbruch);
            }
            e.Cancel = true;
            abbruch = true;
        }

        /// <summary>
        /// Prints the section name and, if present, the simulation time separated by four spaces,
        /// e.g. section "A" at time 12.5 prints "A    12.5". Empty text and the exact text "Import"
        /// are not printed.
        /// </summary>
        private static void programm_ReportEvent(ReportEventArgs args)
        {
            if (anzeige && !programm.Silent)
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(args.abschnitt);
                if (args.simulationszeit.HasValue)
                {
                    sb.Append("    ");
                    sb.Append(args.simulationszeit.Value);
                }
                string text = sb.ToString();
                if (text.Length > 0 && text != "Import")
                {
                    Console.WriteLine(sb.ToString());
                    Console.Out.Flush();
                }
            }
            else if (firstReportEvent && programm.Silent)
            {
                Console.WriteLine();
                Console.WriteLine(Resources.KeinLaufendeAusgabe);
                Console.Out.Flush();
                firstReportEvent = false;
            }

            // Runs for every event, whether or not anything was printed, so a Ctrl+C or an Abort
            // status always reaches the calculation through the event arguments.
            args.abbruch = abbruch || args.status == ReportState.Abort;
        }
    }
}
