/*
 * Runs one command-line export pass: the properties hold the requested targets, and Start first
 * runs any statistics or comparison jobs and then returns, or else opens the database and performs
 * each requested export in a fixed order. CheckContent sets one flag per program entry found in
 * the database, and each export checks the flag for its source kind, printing a message instead of
 * exporting when it does not match. Network, wave, long-term, special-profile and SWMM exports
 * share one ExtranIOManager built lazily by GetIOManager, which for a model database also replaces
 * datenbank. Callers set the properties, call Start once, then Dispose to close the remaining
 * database handle.
 */
using C1.FenleVel.Export;
using Evdania.Basestructures;
using Evdania.Extran.Database;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Extran.Data.Net;
using Evdania.Gui.Controls;
using Evdania.Viewer;
using Evdania.Viewer.Core;
using Evdania.Viewer.Core.Report;
using System;
using System.IO;

namespace HE_Export
{
    public class Export : IDisposable
    {
        /// <summary>
        /// Database opened by OpenIdbf. GetIOManager swaps it for the manager's model database, and
        /// CloseIdbf sets it to null. It stays null when Start skips OpenIdbf for a mass evaluation
        /// or a report.
        /// </summary>
        private DirectDatabase datenbank;

        /// <summary>
        /// Set only by CheckContent and never reset. Several can be true at once, because each
        /// program entry in the database sets its own flag.
        /// </summary>
        private bool isModelldatenbank = false;
        private bool isExtranResult = false;
        private bool isZebevResult = false;
        private bool isHystemResult = false;
        private bool isLZSerie = false;
        private bool isWelle = false;

        /// <summary>
        /// Cached by GetIOManager, so the database is read into the manager at most once per Export
        /// instance.
        /// </summary>
        private ExtranIOManager myIoManager = null;

        /// <summary>
        /// IDB Filepath
        /// </summary>
        public string Database { get; set; }
        public string NetzNET { get; set; }
        public string NetzMDB { get; set; }
        public string NetzIsybau96 { get; set; }
        public string NetzIsybau2006 { get; set; }
        public string NetzIsybau2013 { get; set; }
        public string NetzIsybau2017 { get; set; }
        public string LzHB { get; set; }
        public string IsybauEY { get; set; }
        public string CsvResult { get; set; }
        public string ZebevCsv { get; set; }
        public string Isybau2006 { get; set; }
        public string Isybau2013 { get; set; }
        public string Isybau2017 { get; set; }
        public string SerDateiname { get; set; }
        public string Welle { get; set; }
        public string WelleIdbf { get; set; }
        public string ExtranLau { get; set; }
        /// <summary>
        /// Passed to the EXTRAN LAU export.
        /// </summary>
        public bool mitGanglinien { get; set; }
        public string ZebevLau { get; set; }
        public string HystemCsv { get; set; }
        public string LzHylCsv { get; set; }
        public string LzAuswertung { get; set; }
        public string Sonderprofile { get; set; }
        public string RegenMD { get; set; }
        public string RegenUVF { get; set; }
        public string Regenreihe { get; set; }
        public string Swmm { get; set; }
        /// <summary>
        /// Copied to NurLaufendeAusgabe of the CSV result export.
        /// </summary>
        public bool OhneStammdaten { get; set; }
        /// <summary>
        /// Path of the options file for the mass evaluation. Start only uses it if the file exists.
        /// </summary>
        public string Options { get; set; }
        public string MassEvaluation { get; set; }
        public string SQL { get; set; }
        /// <summary>
        /// Holds a path until Start reads the file, after which it holds the file's SQL text.
        /// </summary>
        public string SQLFile { get; set; }
        public string SqlCsv { get; set; }
        /// <summary>
        /// Append, WithHeader and NoEmptyRecordset are passed unchanged to both SQLExport runs.
        /// </summary>
        public bool Append { get; set; }
        public bool WithHeader { get; set; }
        public bool NoEmptyRecordset { get; set; }
        /// <summary>
        /// A non-empty StatMin, StatMax or StatSum selects a statistics run, and StatDir,
        /// StatExtension and StatProg are shared by all three.
        /// </summary>
        public string StatMin { get; set; }
        public string StatMax { get; set; }
        public string StatSum { get; set; }
        public string StatDir { get; set; }
        /// <summary>
        /// The programm for statistic can be CSO, ELO, Extran
        /// Depends on which programm has generated the files
        /// </summary>
        public string StatProg { get; set; }
        /// <summary>
        /// The extension of the output file
        /// Can be IDBF or IDBS depending on StatProg
        /// </summary>
        public string StatExtension { get; set; }
        /// <summary>
        /// The destination of the comparison
        /// </summary>
        public string CompareDestination { get; set; }
        /// <summary>
        /// The database of the A timeserie (which is the reference)
        /// </summary>
        public string CompareDbA { get; set; }
        /// <summary>
        /// The database of the B timeserie which will be compared to the reference
        /// </summary>
        public string CompareDbB { get; set; }

        /// <summary>
        /// The name of the report xml-file
        /// </summary>
        public string Report { get; set; }

        /// <summary>
        /// The name of the pdf-file, may include path
        /// </summary>
        public string PDF { get; set; }

        /// <summary>
        /// Ein beliebiger Kommentar der den Statistikergebnissen beigelegt wird.
        /// </summary>
        public string Kommentar { get; set; }

        /// <summary>
        /// Default is true
        /// </summary>
        public Export()
        {
            // Program overwrites both from the append and noheader switches. WithHeader is true
            // unless noheader is given.
            Append = false;
            WithHeader = true;
        }

        /// <summary>
        /// Startet die eigentliche Aktion
        /// </summary>
        public void Start()
        {
            // Irgend eine Statistik angegeben? Dann wird nur das ausgeführt,
            // damit kann es passieren, dass man mehr als einen Parameter angegeben hat
            // aber wir machen dann nur die Statistik und sonst keinen export etc.
            if (!string.IsNullOrEmpty(StatMin))
            {
                // Each of the three statistics runs independently, so giving statmin and statmax
                // runs two passes over the same directory with different comparison functions.
                Console.WriteLine(Properties.Resources.StatMin);
                Statistik.Run(StatDir, StatExtension, StatProg, StatMin, Vergleichsfunktion.Minimum, Kommentar);
            }

            if (!string.IsNullOrEmpty(StatMax))
            {
                Console.WriteLine(Properties.Resources.StatMax);
                Statistik.Run(StatDir, StatExtension, StatProg, StatMax, Vergleichsfunktion.Maximum, Kommentar);
            }

            if ((!string.IsNullOrEmpty(StatSum)))
            {
                Console.WriteLine(Properties.Resources.StatSum);
                Statistik.Run(StatDir, StatExtension, StatProg, StatSum, Vergleichsfunktion.Summe, Kommentar);
            }

            if ((!string.IsNullOrEmpty(CompareDestination)))
            {
                Console.WriteLine(Properties.Resources.Compare);
                // An existing directory as compare destination prints a message and leaves Start
                // at once, skipping the comparison and every later step.
                if (Directory.Exists(CompareDestination))
                {
                    Console.WriteLine(String.Format(Properties.Resources.compareVerzeichnis, CompareDestination));
                    return;
                }
                else
                {
                    Statistik.RunCompare(CompareDestination, CompareDbA, CompareDbB, Kommentar);
                }
            }

            // in any case the statistic must be the only programm called for this iteration of he_export
            if (Statistik.HasRun)
            {
                // Ends Start here, so no database is opened and no export runs in the same call as
                // a statistics or comparison job.
                return;
            }

            // Massenauswertung braucht keine idb -> ansonsten mal öffnen
            // der Report aber auch keine idb
            if (string.IsNullOrEmpty(MassEvaluation) && string.IsNullOrEmpty(Report))
            {
                // Throws when Database is empty or missing. The report opens Database through its
                // own DatenbankManager, and the mass evaluation passes Database to SetVerzeichnis,
                // so neither needs the file opened here.
                OpenIdbf();
            }

            ExtranIOManager ioManager = null;

            // The manager is only built when a later step will use it. Because && binds tighter
            // than ||, Welle counts only with a HYSTEM or WELLE database and LzHB only with a
            // model database. For example, a Welle path on an EXTRAN-only database does not create
            // a manager.
            if (!string.IsNullOrEmpty(NetzNET) ||
                !string.IsNullOrEmpty(NetzMDB) ||
                !string.IsNullOrEmpty(NetzIsybau96) ||
                !string.IsNullOrEmpty(NetzIsybau2006) ||
                !string.IsNullOrEmpty(NetzIsybau2013) ||
                !string.IsNullOrEmpty(NetzIsybau2017) ||
                !string.IsNullOrEmpty(Welle) && (isHystemResult || isWelle) ||
                !string.IsNullOrEmpty(WelleIdbf) && isHystemResult ||
                !string.IsNullOrEmpty(LzHB) && isModelldatenbank ||
                !string.IsNullOrEmpty(Sonderprofile) ||
                !string.IsNullOrEmpty(Swmm) && HelperClassBase.HE7intern())
            {
                // For a model database this closes the opened file and points datenbank at the
                // manager's model database.
                ioManager = GetIOManager();
            }

            // The network exports run in this order. ExportNetz maps each Art to the matching call
            // on the shared manager.
            if (!string.IsNullOrEmpty(NetzNET))
            {
                Console.WriteLine(Properties.Resources.ExportNet);
                var exportNetz = new ExportNetz(ioManager, NetzNET);
                exportNetz.Export(ExportNetz.Art.Net);
            }

            if (!string.IsNullOrEmpty(NetzMDB))
            {
                Console.WriteLine(Properties.Resources.ExportMdb);
                var exportNetz = new ExportNetz(ioManager, NetzMDB);
                exportNetz.Export(ExportNetz.Art.Mdb);
            }

            if (!string.IsNullOrEmpty(NetzIsybau96))
            {
                Console.WriteLine(Properties.Resources.ExportNetzIsybau96);
                var exportNetz = new ExportNetz(ioManager, NetzIsybau96);
                exportNetz.Export(ExportNetz.Art.Isybau96K);
            }

            if (!string.IsNullOrEmpty(NetzIsybau2006))
            {
                Console.WriteLine(Properties.Resources.ExportNetzIsybau2006);
                var exportNetz = new ExportNetz(ioManager, NetzIsybau2006);
                exportNetz.Export(ExportNetz.Art.Isybau2006);
            }

            if (!string.IsNullOrEmpty(NetzIsybau2013))
            {
                Console.WriteLine(Properties.Resources.ExportNetzIsybau2013);
                var exportNetz = new ExportNetz(ioManager, NetzIsybau2013);
                exportNetz.Export(ExportNetz.Art.Isybau2013);
            }

            if (!string.IsNullOrEmpty(NetzIsybau2017))
            {
                Console.WriteLine(Properties.Resources.ExportNetzIsybau2017);
                var exportNetz = new ExportNetz(ioManager, NetzIsybau2017);
                exportNetz.Export(ExportNetz.Art.Isybau2017);
            }

            if (!string.IsNullOrEmpty(IsybauEY))
            {
                Console.WriteLine(Properties.Resources.ExportIsybauEY);
                // The result exports need an EXTRAN or ZEBEV database. Otherwise only a message is
                // printed and Start continues.
                if (isExtranResult || isZebevResult)
                {
                    new ExportErgebnisEY(datenbank, IsybauEY).Exportieren();
                }
                else
                {
                    Console.WriteLine(Properties.Resources.OnlyExtranZebev);
                }
            }

            if (!string.IsNullOrEmpty(Isybau2006))
            {
                Console.WriteLine(Properties.Resources.ExportIsybau2006);
                if (isExtranResult || isZebevResult)
                {
                    // ISYBAU 2006 and 2013 results share one exporter class and differ only in the
                    // norm argument.
                    new ExportErgebnisIsy06(datenbank, Isybau2006, IsyBauNorm.Isybau2006, "").Exportieren();
                }
                else
                {
                    Console.WriteLine(Properties.Resources.OnlyExtranZebev);
                }
            }

            if (!string.IsNullOrEmpty(Isybau2013))
            {
                Console.WriteLine(Properties.Resources.ExportIsybau2013);
                if (isExtranResult || isZebevResult)
                {
                    new ExportErgebnisIsy06(datenbank, Isybau2013, IsyBauNorm.Isybau2013, "").Exportieren();
                }
                else
                {
                    Console.WriteLine(Properties.Resources.OnlyExtranZebev);
                }
            }

            if (!string.IsNullOrEmpty(CsvResult))
            {
                Console.WriteLine(Properties.Resources.ExportExtranCSV);
                if (isExtranResult || isZebevResult)
                {
                    var test = new ExportErgebnisCSV(datenbank, CsvResult);
                    // With ohnestammdaten set, the CSV export switches to NurLaufendeAusgabe.
                    test.NurLaufendeAusgabe = OhneStammdaten;

                    test.Exportieren();
                }
                else
                {
                    Console.WriteLine(Properties.Resources.OnlyExtranZebev);
                }
            }

            if (!string.IsNullOrEmpty(SerDateiname))
            {
                Console.WriteLine(Properties.Resources.ExportSer);
                if (isExtranResult || isZebevResult)
                {
                    // EXTRAN wins when both flags are set, and ZEBEV is used only for a database
                    // without an EXTRAN entry.
                    var prog = "EXTRAN";
                    if (!isExtranResult)
                        prog = "ZEBEV";
                    new ExportErgebnisSer(datenbank, SerDateiname, prog).Exportieren();
                }
                else
                {
                    Console.WriteLine(Properties.Resources.OnlyExtranZebev);
                }
            }

            if (!string.IsNullOrEmpty(ZebevCsv))
            {
                Console.WriteLine(Properties.Resources.ExportZebevCSV);
                if (isZebevResult)
                {
                    new ExportZebevCSV(datenbank, ZebevCsv).Exportieren();
                }
                else
                {
                    Console.WriteLine(Properties.Resources.OnlyZebev);
                }
            }

            if (!string.IsNullOrEmpty(Welle))
            {
                Console.WriteLine(Properties.Resources.ExportWelle);
                if (isHystemResult || isWelle)
                {
                    // The manager is non-null here because the same condition in the check before
                    // GetIOManager created it. The same holds for WelleIdbf, LzHB and
                    // Sonderprofile below.
                    ioManager.Export.Wellendatei(datenbank, Welle);
                }
                else
                {
                    Console.WriteLine(Properties.Resources.OnlyHystemWelle);
                }
            }

            if (!string.IsNullOrEmpty(WelleIdbf))
            {
                Console.WriteLine(Properties.Resources.ExportWelleIdbr);
                if (isHystemResult)
                {
                    ioManager.Export.WelleIdbf(datenbank, WelleIdbf);
                }
                else
                {
                    Console.WriteLine(Properties.Resources.OnlyHystem);
                }
            }

            if (!string.IsNullOrEmpty(ExtranLau))
            {
                Console.WriteLine(Properties.Resources.ExportExtranLAU);
                if (isExtranResult)
                {
                    new ExportErgebnisLAU(datenbank, ExtranLau, mitGanglinien).Exportieren();
                }
                else
                {
                    Console.WriteLine(Properties.Resources.OnlyExtran);
                }
            }

            if (!string.IsNullOrEmpty(HystemCsv))
            {
                Console.WriteLine(Properties.Resources.ExportHystemCsv);
                if (isHystemResult)
                {
                    new ExportHystemCSV(datenbank, HystemCsv).Exportieren();
                }
                else
                {
                    Console.WriteLine(Properties.Resources.OnlyHystem);
                }
            }

            if (!string.IsNullOrEmpty(ZebevLau))
            {
                Console.WriteLine(Properties.Resources.ExportZebevLAU);
                if (isZebevResult)
                {
                    new ExportZebevLAU(datenbank, ZebevLau).Exportieren();
                }
                else
                {
                    Console.WriteLine(Properties.Resources.OnlyZebev);
                }
            }

            if (!string.IsNullOrEmpty(LzHylCsv))
            {
                Console.WriteLine(Properties.Resources.ExportLzHylCsv);
                if (isLZSerie)
                {
                    // An empty value falls back to "dwa", which the switch below maps to the
                    // simple evaluation.
                    if (string.IsNullOrEmpty(LzAuswertung))
                        LzAuswertung = "dwa";

                    // Lower-casing makes the keywords case-insensitive. For example,
                    // "AhaUeberflutung" becomes "ahaueberflutung" and selects Ueberflutung.
                    LzAuswertung = LzAuswertung.ToLower();

                    ELangzeitArtAuswertung artAuswertung = ELangzeitArtAuswertung.Isybau2006;
                    ELangzeitNachweis2006 nachweisJahr2006 = ELangzeitNachweis2006.Ueberstau;

                    // Only the two "aha" keywords select the frequency evaluation (the ISYBAU 2006
                    // proof of surcharge or flooding, as 071's export dialog pairs them). Every other
                    // value, including the default "dwa", selects the simple evaluation, and
                    // nachweisJahr2006 then keeps its Ueberstau default.
                    switch (LzAuswertung)
                    {
                        case "ahaueberstau":
                            artAuswertung = ELangzeitArtAuswertung.Isybau2006;
                            nachweisJahr2006 = ELangzeitNachweis2006.Ueberstau;
                            break;
                        case "ahaueberflutung":
                            artAuswertung = ELangzeitArtAuswertung.Isybau2006;
                            nachweisJahr2006 = ELangzeitNachweis2006.Ueberflutung;
                            break;
                        default:
                            artAuswertung = ELangzeitArtAuswertung.einfach;
                            break;
                    }

                    // The exporter reads the long-term series from the result database.
                    new ExportLangzeitHylCSV(datenbank, LzHylCsv, artAuswertung, nachweisJahr2006).Exportieren();
                }
                else
                {
                    Console.WriteLine(Properties.Resources.OnlyLZSerie);
                }
            }

            if (!string.IsNullOrEmpty(RegenMD))
            {
                Console.WriteLine(Properties.Resources.ExportRegenMD);
                // A missing rain series name is reported before the database kind is checked, so a
                // non-model database without a name prints only that message.
                if (string.IsNullOrEmpty(Regenreihe))
                {
                    Console.WriteLine(Properties.Resources.KeineRegenreihe);
                }
                else if (isModelldatenbank)
                {
                    ExportRegen(RegenMD, Regenformat.MD);
                }
                else
                {
                    Console.WriteLine(Properties.Resources.OnlyModell);
                }
            }

            if (!string.IsNullOrEmpty(RegenUVF))
            {
                Console.WriteLine(Properties.Resources.ExportRegenUVF);
                if (string.IsNullOrEmpty(Regenreihe))
                {
                    Console.WriteLine(Properties.Resources.KeineRegenreihe);
                }
                else if (isModelldatenbank)
                {
                    ExportRegen(RegenUVF, Regenformat.UVF);
                }
                else
                {
                    Console.WriteLine(Properties.Resources.OnlyModell);
                }
            }

            if (!string.IsNullOrEmpty(LzHB))
            {
                Console.WriteLine(Properties.Resources.ExportLzhb);
                if (isModelldatenbank)
                {
                    // Uses the manager built from the model database, not datenbank.
                    ioManager.Export.LZHBDatei(LzHB);
                }
                else
                {
                    Console.WriteLine(Properties.Resources.OnlyModell);
                }
            }

            if (!string.IsNullOrEmpty(Sonderprofile))
            {
                Console.WriteLine(Properties.Resources.ExportSonderprofil);
                // Runs for any database kind.
                ioManager.Export.Sonderprofildatei(Sonderprofile);
            }

            // Skipped without any message when HE7intern returns false.
            if (!string.IsNullOrEmpty(Swmm) && HelperClassBase.HE7intern())
            {
                Console.WriteLine(Properties.Resources.ExportSwmm);
                // The HYSTEM parameter set referenced by the first EXTRAN parameter set is used.
                // If there is none, the first HYSTEM parameter set stored is used, and param may
                // then be null when it is passed on.
                var param = ioManager.ExtranSystem.GetFirst<ExtranParametersatzDO>();
                HystemParametersatzDO hyst;
                if (param != null && param.HystemParametersatzRef != null)
                    hyst = param.HystemParametersatzRef;
                else
                    hyst = ioManager.ExtranSystem.GetFirst<HystemParametersatzDO>();

                ioManager.Export.SWMMDatei(Swmm, param, hyst);
            }


            if (!string.IsNullOrEmpty(MassEvaluation))
            {
                // The options file must be named and must exist. Each failure prints its own
                // message and Start continues with the SQL steps.
                if (string.IsNullOrEmpty(Options))
                {
                    Console.WriteLine(Properties.Resources.NoOptions);
                }
                else if (!File.Exists(Options))
                {
                    Console.WriteLine(Properties.Resources.FileNotFound, Options);
                }
                else
                {
                    Console.WriteLine(Properties.Resources.ExportMassenauswertung);

                    MassenauswertungHelper ausw = new MassenauswertungHelper(Options);
                    ausw.FortschrittEvent += Auswertung_FortschrittEvent;
                    // A positive result from SetVerzeichnis lets the evaluation run. Otherwise its
                    // ErrorMessage is printed. Progress strings go to Auswertung_FortschrittEvent.
                    if (ausw.SetVerzeichnis(Database) > 0)
                        ausw.Auswerten(MassEvaluation);
                    else
                    {
                        Console.WriteLine(ausw.ErrorMessage);
                    }
                }
            }

            if (!string.IsNullOrEmpty(SQLFile))
            {
                if (File.Exists(SQLFile))
                {
                    // The path is replaced by the file's text, which is echoed to the console
                    // before it runs.
                    SQLFile = File.ReadAllText(SQLFile);
                    Console.WriteLine(SQLFile);
                    SQLExport exporter = new SQLExport(datenbank, SQLFile, SqlCsv, Append, WithHeader, NoEmptyRecordset);
                    exporter.Start();
                }
                else
                {
                    Console.WriteLine("File: " + SQLFile + " can not be found");
                    // A missing SQL file leaves Start here, skipping the inline SQL, the report
                    // and the closing of the manager.
                    return;
                }
            }

            if ((!string.IsNullOrEmpty(SQL)))
            {
                // Runs after the SQL file and writes to the same SqlCsv target, so Append decides
                // whether it keeps the first result.
                SQLExport exporter = new SQLExport(datenbank, SQL, SqlCsv, Append, WithHeader, NoEmptyRecordset);
                exporter.Start();
            }

            if (!string.IsNullOrEmpty(Report))
            {
                Console.WriteLine(Properties.Resources.ExportReport, Report);
                // A report without a PDF target only prints a message.
                if (string.IsNullOrEmpty(PDF))
                {
                    Console.WriteLine(Properties.Resources.PDFMissing);
                }
                else
                {
                    Console.WriteLine(Properties.Resources.ExportPDF, PDF);

                    string sMessage = string.Empty;
                    System.Xml.XmlDocument xmlDoc;

                    // because the path of the  XML -Files can be customized by the user we just ask for the "reportname" of a report 
                    Bericht myBericht = ReportConfig.GetBericht(Report, false, out xmlDoc, out sMessage);

                    // we open the db in a temporary Databasemanager to leave the datebases of the mainframe unaffected
                    DatenbankManager DBManager = new DatenbankManager();
                    DBManager.Open(Database);

                    // The document is built for today's date with a separately opened database.
                    ReportGenerator Generator = new ReportGenerator(DBManager, DBManager.CurrentMode, myBericht, DateTime.Today, 1);
                    Generator.Document = new C1.FenleVel.C1PrintDocument();
                    Generator.MakeDocument();

                    // filename is assumed to have path included
                    Generator.Document.Export(PDF, new PdfExportProvider(), C1.FenleVel.OutputRange.All, false);
                }

            }

            // A model database is closed through the cached manager, which may not exist, hence
            // the null-conditional. For other databases the local manager is closed. In both cases
            // datenbank stays for Dispose.
            if (isModelldatenbank)
            {
                myIoManager?.ExtranSystem.CloseModelDatabase();
            }
            else
            {
                if (ioManager != null)
                {
                    ioManager.Close();
                    ioManager = null;
                }
            }
        }

        /// <summary>
        /// Prints each progress string raised by the mass evaluation.
        /// </summary>
        private void Auswertung_FortschrittEvent(object sender, string database)
        {
            Console.WriteLine(database);
        }

        /// <summary>
        /// Speicher IO and opens it if not exists, because many different commands 
        /// have to load the io manager, but only the first need to open it. It's not necessary to 
        /// open it more than once.
        /// </summary>
        /// <returns></returns>
        private ExtranIOManager GetIOManager()
        {
            if (myIoManager == null)
            {
                myIoManager = new ExtranIOManager();
                Console.WriteLine(Properties.Resources.LeseDatenbank);
                // DatabaseName is read before CloseIdbf. The model is filled through the manager's
                // own connection, then the direct handle is closed and replaced by that model
                // database so later exports read the same source.
                if (isModelldatenbank)
                {
                    myIoManager.ExtranSystem.OpenModelDatabaseForImport(datenbank.DatabaseName);
                    myIoManager.ExtranSystem.FillFromModelDatabase();
                    CloseIdbf();
                    datenbank = myIoManager.ExtranSystem.ModelDatabase;
                }
                else
                {
                    // A result database stays open in datenbank and is only read into the manager.
                    myIoManager.ExtranSystem.FillFromReportDatabase(datenbank);
                }
            }
            return myIoManager;
        }

        /// <summary>
        /// Should always be called at first
        /// </summary>
        private void OpenIdbf()
        {
            // Both exceptions propagate out of Start. Program logs them and returns exit code 1.
            if (string.IsNullOrEmpty(Database))
            {
                throw new Exception(Properties.Resources.NoIdbf);
            }

            if (!File.Exists(Database))
            {
                throw new Exception(string.Format(Properties.Resources.IdbfNotExist, Database));
            }

            datenbank = new DirectDatabase();
            datenbank.Open(Database);
            CheckContent();
        }

        /// <summary>
        /// Find out what kind of database we have to deal with,
        /// modell, extran, zebev or hystem results
        /// </summary>
        private void CheckContent()
        {
            // find out if we deal with modell or resultdatabase
            EvdaniaProgInfo[] infos = datenbank.GetProgInfos().ToArray();
            // Names are compared in upper case and unknown names are ignored. For example, entries
            // "Extran" and "Zebev" set both isExtranResult and isZebevResult.
            foreach (EvdaniaProgInfo info in infos)
            {
                switch (info.Programm.ToUpper())
                {
                    case "HE-MODELL":
                        isModelldatenbank = true;
                        break;
                    case "EXTRAN":
                        isExtranResult = true;
                        break;
                    case "ZEBEV":
                        isZebevResult = true;
                        break;
                    case "HYSTEM":
                        isHystemResult = true;
                        break;
                    case "LZ-HE-SERIE":
                        isLZSerie = true;
                        break;
                    case "WELLE":
                        isWelle = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Selects the rain file writer in ExportRegen.
        /// </summary>
        private enum Regenformat
        {
            MD,
            UVF
        }

        private void ExportMD(string dateiname, ExtranSystem system, RegenreiheDO regenreihe, RegenschreiberDO regenschreiber)
        {
            // Writes the whole series from its start to its end. The gauge may be null when the
            // series names none.
            ExportRegenMD.ExportManyYears(regenschreiber, regenreihe, regenreihe.Regenbeginn, regenreihe.Regenende, dateiname, system, true, false);
        }

        private void ExportRegen(string dateiname, Regenformat format)
        {
            // A separate ExtranSystem holds only rain gauges and rain series from the attached
            // database, and it is disposed after the export.
            using (ExtranSystem system = new ExtranSystem())
            {
                system.AttachReportDatabase(datenbank);
                system.FillFromReportDatabase<RegenschreiberDO>();
                system.FillFromReportDatabase<RegenreiheDO>();

                RegenreiheDO myReihe = system.GetByName<RegenreiheDO>(Regenreihe, false);
                // An unknown series name prints a message and detaches before leaving, as the
                // normal path does.
                if (myReihe == null)
                {
                    Console.WriteLine(Properties.Resources.RegenreiheNotFound, Regenreihe);
                    system.DetachReportDatabase();
                    return;
                }
                RegenschreiberDO myGauge = null;
                // The gauge is looked up only when the series names one. Otherwise null goes to
                // the writer.
                if (!string.IsNullOrEmpty(myReihe.Regenschreiber))
                {
                    myGauge = system.GetByName<RegenschreiberDO>(myReihe.Regenschreiber);
                }

                switch (format)
                {
                    case Regenformat.MD:
                        {
                            ExportMD(dateiname, system, myReihe, myGauge);
                            break;
                        }
                    case Regenformat.UVF:
                        {
                            // The UVF writer is disposed right after Write.
                            using (ExportRegenUVF exporter =
                                new ExportRegenUVF(myGauge, myReihe, myReihe.Regenbeginn, myReihe.Regenende, dateiname, system, false))
                            {
                                exporter.Write();
                            }
                            break;
                        }
                }
                // Detached before the using block disposes the system.
                system.DetachReportDatabase();
            }
        }

        /// <summary>
        /// Close the Database
        /// </summary>
        private void CloseIdbf()
        {
            // Setting the field to null makes repeated calls from Dispose harmless.
            if (datenbank != null)
                datenbank.Close();
            datenbank = null;
        }

        /// <summary>
        /// Closes only datenbank. The manager is closed at the end of Start.
        /// </summary>
        public void Dispose()
        {
            CloseIdbf();
        }
    }
}
