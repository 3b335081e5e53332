/*
 * Lazily creates the Extran, Hystem, Zebev and Langzeit program managers, links each back to this
 * object through GeneralManager and routes their events into its own forwarding handlers. The
 * ExtranSystem exposed here is the one held by a lazily created ExtranIOManager, which Close
 * releases. The Konvertiere methods read a program's CSV output files into that system and record
 * import failures as validation errors instead of stopping. They then write the report database,
 * add the program info and close it. RunTest and CreateTest pass a test database to the system and
 * report database failures as an abort.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Evdania.Extran.Data.ExtranIO.Properties;
using Evdania.Extran.Database;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Data.DataObjects;
using Evdania.IO.Logger;
using System.Reflection;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.ExtranIO
{   
    /// <summary> 
    /// Programmverwaltungsobjekt für extranX und Hystem
    /// Zuständig für das Starten des Programms und Konsolenausgaben 
    /// </summary>
    public class ProgramManager : ManagerBase
    {
        #region [Membervariablen / Konstanten]
        /// <summary>
        /// Created on first IoManager access; Close releases it only if it exists.
        /// </summary>
        private ExtranIOManager ioManager;
        private ExtranProgramManager extranManager;
        private HystemProgramManager hystemManager;
        /// <summary>
        /// ErgebnisReporter returns this same list object, so callers add to and read one shared
        /// list.
        /// </summary>
        private List<IErgebnis> ergebnisReporter = new List<IErgebnis>();

        private LangzeitProgramManager langzeitManager;
        private ZebevProgramManager zebevManager;


        private bool netzdateiGelesen;
        private bool m_SuppressCSVOutput;
        private bool m_CheckOnly;
        private string m_ProgrammVersion;

        /// <summary> Meldetext bei falscher wechselseitiger Verwendung der Datenbanken </summary>
        public String AbortMessageWithReportdatabaseExists = Resources.AbbruchImportFehler;
        #endregion


        /// <summary> Standardkonstruktor </summary>
        public ProgramManager() : base() 
        {
            m_ProgrammVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
        

        #region [Eigenschaften]
        
        /// <summary> Hystem-Simulationsprogramm </summary>
        public HystemProgramManager Hystem
        {
            get
            {
                // Created on first access: the new manager gets this object as GeneralManager, and
                // its Report, Finish and Done events are routed into the forwarding handlers, so
                // listeners on this object receive Hystem messages.
                if (hystemManager == null)
                {
                    hystemManager = new HystemProgramManager();
                    hystemManager.GeneralManager = this;
                    hystemManager.ReportEvent += new ReportEventHandler(reportEvent_Weiterleitung);
                    hystemManager.FinishEvent += new FinishEventHandler(finishEvent_Weiterleitung);
                    hystemManager.DoneEvent += new DoneEventHandler(doneEvent_Weiterleitung);
                }
                return hystemManager;
            }
            // An assigned manager is stored as is, without GeneralManager or event wiring;
            // assigning null makes the next get build and wire a fresh one.
            set { hystemManager = value; }
        }

        public ZebevProgramManager Zebev
        {
            get
            {
                // Same lazy creation and event wiring as Hystem.
                if (zebevManager == null)
                {
                    zebevManager = new ZebevProgramManager();
                    zebevManager.GeneralManager = this;
                    zebevManager.ReportEvent += new ReportEventHandler(reportEvent_Weiterleitung);
                    zebevManager.FinishEvent += new FinishEventHandler(finishEvent_Weiterleitung);
                    zebevManager.DoneEvent += new DoneEventHandler(doneEvent_Weiterleitung);
                }
                return zebevManager;
            }
            set { zebevManager = value; }
        }

        /// <summary> Extran-Simulationprogramm </summary>
        public ExtranProgramManager Extran
        {
            get
            {
                if (extranManager == null)
                {
                    extranManager = new ExtranProgramManager();
                    extranManager.GeneralManager = this;
                    extranManager.ReportEvent += new ReportEventHandler(reportEvent_Weiterleitung);
                    extranManager.FinishEvent += new FinishEventHandler(finishEvent_Weiterleitung);
                    extranManager.DoneEvent += new DoneEventHandler(doneEvent_Weiterleitung);
                }
                return extranManager;
            }
            set { extranManager = value; }
        }

        /// <summary> Langzeit-Simulationsprogramm </summary>
        public LangzeitProgramManager Langzeit
        {
            get
            {
                // Unlike the other program managers, only Report and Finish events are forwarded;
                // no Done handler is attached.
                if (langzeitManager == null)
                {
                    langzeitManager = new LangzeitProgramManager();
                    langzeitManager.GeneralManager = this;
                    langzeitManager.ReportEvent += new ReportEventHandler(reportEvent_Weiterleitung);
                    langzeitManager.FinishEvent += new FinishEventHandler(finishEvent_Weiterleitung);
                }
                return langzeitManager;
            }
            set { langzeitManager = value; }
        }
               
        /// <summary> Wurde die Netzdatei vollstandig eingelesen? </summary>
        internal bool NetzdateiGelesen
        {
            get { return netzdateiGelesen; }
            set { netzdateiGelesen = value; }
        }

        /// <summary> ExtranIO-Schnittstelle </summary>
		public ExtranIOManager IoManager 
        {
            get 
            {
                // Created on first read; an instance assigned through the setter replaces it, and
                // the replaced one is not closed here.
                if (ioManager == null)
                {
                    ioManager = new ExtranIOManager(); 
                }
                return ioManager;
            }
            set
            {
                ioManager = value;
            }
        }

        /// <summary> Systemobjekt für das Programm </summary>
		public EvdaniaSystem ExtranSystem
        {
            // Every access goes through IoManager, so reading this creates the ExtranIOManager if
            // none exists yet.
            get { return IoManager.ExtranSystem; }
        }

        /// <summary> Reporter für Ergebnislisten </summary>
        public List<IErgebnis> ErgebnisReporter
        {
            get { return ergebnisReporter; }
        }

        /// <summary> keine Fehlermeldungen </summary>
        public bool Silent
        {
            get; set;
        }

        /// <summary> Zeitreihen nicht als csv ausgeben</summary>
        public bool SuppressCSVOutput 
       {
            get { return m_SuppressCSVOutput; }
            set { m_SuppressCSVOutput = value; }
        }

 
        #endregion

        /// <summary> Ressourcen freigeben. </summary>
        public void Close()
        {
            // Uses the field rather than IoManager so that closing does not create a manager that
            // was never used.
            if (ioManager != null)
            {
                ioManager.Close();
            }
        }

        /// <summary> Schalter, ob simuliert werden soll </summary>
        public bool CheckOnly
        {
            get { return m_CheckOnly; }
            set { m_CheckOnly = value; }
        }

        /// <summary> Liefert versionsnummer des Programms </summary>
        public string ProgrammVersion
        {
			get { return m_ProgrammVersion; }
        }
        
        /// <summary> Name der Ergebnisdatenbank </summary>
        public string Ergebnisdatenbank
        {
            // Reads through ExtranSystem, so it too triggers creation of the IO manager.
            get { return ExtranSystem.ReportDatabaseName; }
        }

        /// <summary> Führt einen Vergleich der Eingangsdaten
        /// In der Testdatenbank müssen in der Tabelle DOInfo die betrachteten DO's eingetragen sein. 
        /// Die einzelnen Felder müssen mit ';' getrennt werden. 
        /// 
        /// 0 -ID 
        /// 1 - DOTyp 
        /// 2 - Feldname 
        /// 3 - ModellDB 
        /// 4 - Toleranz1 
        /// 5 - Toleranz2</summary>
        public void RunTest(string testdatenbank)
        {
            // Checks the field, not the lazy property: the IO manager must have been created or
            // assigned beforehand, otherwise this throws instead of creating a new one.
            if (ioManager == null)
            {
                throw new Exception(String.Format(Resources.InternerFehler, "RunTest"));
            }

            // Callers must pass a non-null string; an empty one falls back to the test database
            // configured in the ExtranIO settings.
            if (testdatenbank.Length == 0)
            {
                testdatenbank = Evdania.Business.Framework.Configuration.Cfg.ExtranIO.Testdatenbank;
            }

            // The Test state is reported before the run, so listeners see it even if the run then
            // aborts.
            FireReportEvent(null, Resources.Runtest, ReportState.Test);

            try
            {
                IoManager.ExtranSystem.RunTest(testdatenbank);
            }
            catch (EvdaniaDatabaseException ex)
            {
                // Only database exceptions become an Abort report; any other exception propagates
                // to the caller.
                FireReportEvent(null, ex.Message, ReportState.Abort);
            }
        }

        /// <summary> Erzeugt einen Test der Eingangsdaten
        /// In der Testdatenbank müssen in der Tabelle DOInfo die betrachteten DO's eingetragen sein. 
        /// Die einzelnen Felder müssen mit ';' getrennt werden. 
        /// 
        /// 0 -ID 
        /// 1 - DOTyp 
        /// 2 - Feldname 
        /// 3 - ModellDB 
        /// 4 - Toleranz1 
        /// 5 - Toleranz2</summary>
        public void CreateTest(string testdatenbank)
        {
            // Same precondition, fallback, reporting and error handling as RunTest; only the call
            // on ExtranSystem differs.
            if (ioManager == null)
            {
                throw new Exception(String.Format(Resources.InternerFehler, "RunTest"));
            }

            if (testdatenbank.Length == 0)
            {
                testdatenbank = Evdania.Business.Framework.Configuration.Cfg.ExtranIO.Testdatenbank;
            }

            FireReportEvent(null, Resources.Runtest, ReportState.Test);

            try
            {
                IoManager.ExtranSystem.CreateTest(testdatenbank);
            }
            catch (EvdaniaDatabaseException ex)
            {
                FireReportEvent(null, ex.Message, ReportState.Abort);
            }
        }

        /// <summary> Hauptmethode zum Konvertieren der extrancsv in die Ergebnisdatenbank </summary>
        public void KonvertiereExtranCSV2ErgebnisDB()
        {
            // The importer is created even when no CSV file is configured, so the Dispose at the
            // end always has an object.
            ImportErgebnisCSV im1 = new ImportErgebnisCSV();
            // Without a running output CSV file name the import is skipped and the method goes
            // straight to writing the report database.
            if (!String.IsNullOrEmpty(Extran.ExtranParameter.LaufendeAusgabedateiCSV))
            {
                im1.Dateiname = Extran.ExtranParameter.LaufendeAusgabedateiCSV;
                im1.ExtranSystem = ExtranSystem;
                im1.DirectoryHinweis = Extran.ParameterDateiname;
                // Import progress events go to import_ImportEvent; among the conversions, only the
                // Extran one attaches this handler.
                im1.ImportEvent += new ImportBasis.ImportEventHandler(import_ImportEvent);
                FireReportEvent(null, Resources.LeseCSVDatei, ReportState.ReadFiles);
                try
                {
                    im1.Read();
                }
                catch (EvdaniaImportException ex)
                {
                    // An import failure is recorded as a validation error with the source
                    // ImportCSV and the conversion continues, so the report database is still
                    // written; other exception types propagate.
                    ExtranSystem.Validator.AddErrorMessage(ValidationType.Error, "", "ImportCSV", ex.Message);
                }

            }
             
            FireReportEvent(null, Resources.SchreibeErgebnisdatenbank, ReportState.WriteResultDB);
            // The IO manager's report events are forwarded only while the report database is
            // written and closed. Removing a newly created delegate detaches the handler
            // afterwards, because delegates with the same target and method compare equal.
            IoManager.ReportEvent += new ReportEventHandler(reportEvent_Weiterleitung);
            ExtranSystem.DoReportDatabase();
            ExtranSystem.WriteProgrammInfo("EXTRAN", TimeSpan.Zero);
            ExtranSystem.CloseReportDatabase();
            IoManager.ReportEvent -= new ReportEventHandler(reportEvent_Weiterleitung);  
            im1.Dispose();
        }


        /// <summary> Hauptmethode zum Konvertieren der hystecsv in die Ergebnisdatenbank</summary>
        public void KonvertiereHystemCSV2ErgebnisDB()
        {
            ImportHystemCSV im1 = new ImportHystemCSV();
            // Same import sequence as the Extran conversion, but without progress events, report
            // messages or forwarding of IO manager events.
            if (!String.IsNullOrEmpty(Hystem.HystemParameter.LaufendeAusgabedateiCSV))
            {
                im1.Dateiname = Hystem.HystemParameter.LaufendeAusgabedateiCSV;
                im1.ExtranSystem = ExtranSystem;
                im1.DirectoryHinweis = Hystem.ParameterDateiname;
                
                try
                {
                    im1.Read();
                }
                catch (EvdaniaImportException ex)
                {
                    ExtranSystem.Validator.AddErrorMessage(ValidationType.Error, "", "ImportCSV", ex.Message);
                }
            }
            ExtranSystem.DoReportDatabase();

            // Placed between DoReportDatabase and CloseReportDatabase, so the converted Hystem
            // parameter set is written into the same report database.
            Hystem.HystemParameter.Convert <HystemParametersatzDO>().ExportToResultDB(ExtranSystem.ReportDatabase);
            ExtranSystem.WriteProgrammInfo("HYSTEM", TimeSpan.Zero);
            ExtranSystem.CloseReportDatabase();
            im1.Dispose();
        }

        public void KonvertiereZebevCSV2ErgebnisDB()
        {
            // Zebev has two optional inputs. The Zebev-specific CSV output is read first, then the
            // running output CSV with the general result importer. Each importer is disposed
            // inside its own branch, and either file may be absent.
            if (!String.IsNullOrEmpty(Zebev.ZebevParameter.ZebevCSVAusgabedatei))
            {
                ImportZebevCSV im2 = new Net.ImportZebevCSV();
                im2.Dateiname = Zebev.ZebevParameter.ZebevCSVAusgabedatei;
                im2.ExtranSystem = ExtranSystem;
                im2.DirectoryHinweis = Zebev.ParameterDateiname;

                try
                {
                    im2.Read();
                }
                catch (EvdaniaImportException ex)
                {
                    // As in the other conversions, a failed import goes to the validator and the
                    // remaining steps still run.
                    ExtranSystem.Validator.AddErrorMessage(ValidationType.Error, "", "ImportCSV", ex.Message);
                }
                im2.Dispose();
            }
            if (!String.IsNullOrEmpty(Zebev.ZebevParameter.LaufendeAusgabedateiCSV))
            {
                ImportErgebnisCSV im1 = new Net.ImportErgebnisCSV();
                im1.Dateiname = Zebev.ZebevParameter.LaufendeAusgabedateiCSV;
                im1.ExtranSystem = ExtranSystem;
                im1.DirectoryHinweis = Zebev.ParameterDateiname;

                try
                {
                    im1.Read();
                }
                catch (EvdaniaImportException ex)
                {
                    ExtranSystem.Validator.AddErrorMessage(ValidationType.Error, "", "ImportCSV", ex.Message);
                }
                im1.Dispose();
            }

            // The report database is written even when neither file name is set.
            ExtranSystem.DoReportDatabase();
            ExtranSystem.WriteProgrammInfo("ZEBEV", TimeSpan.Zero);
            ExtranSystem.CloseReportDatabase();
        }
    }
}
