/*
 * Shared base for the simulation program managers. Assigning GeneralManager wires in the IO
 * manager and its EvdaniaSystem and switches that system into simulation mode, so it must be set
 * before any other member is used. Derived managers fill parameterAktuell, and optionally
 * serieAktuell, from a parameter set, then use CheckDemolimit, the group check and ErzeugeReportDB
 * before a run. Reports raised by a running simulation pass through simulation_ReportEvent, which
 * also hands this manager's abort flag back to the sender. After a run with errors,
 * DoLoggingForLangzeit appends the validator's error list to a series log file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Evdania.Business.Framework;
using static Evdania.Business.Framework.Configuration;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Database;
using Evdania.ProgramManagement;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// Basisklasse der Programmsteuerung
    /// </summary>
    public class HEProgramManagerBase : ManagerBase
    {
        /// <summary>
        /// Taken from GeneralManager on assignment; supplies the import functions and the
        /// EvdaniaSystem.
        /// </summary>
        protected ExtranIOManager ioManager;

        protected ProgramManager generalManager;

        /// <summary>
        /// Model system that all checks, deletions and result-database writes act on; set from
        /// ioManager.ExtranSystem in the GeneralManager setter.
        /// </summary>
        protected Evdania.Business.Framework.EvdaniaSystem ExtranSystem;

        /// <summary>
        /// Active parameter set; ErzeugeReportDB reads its output file and file name, so it must be
        /// assigned before that method runs.
        /// </summary>
        protected RechenlaufBasisDO parameterAktuell = null;

        /// <summary>
        /// Parameter für Serien- und Sim-BatchProgramm
        /// </summary>
        protected SerienParametersatzDO serieAktuell = null;

        /// <summary>
        /// Simulationssteuerung
        /// </summary>
        public ProgramManager GeneralManager
        {
            get { return generalManager; }
            set
            {
                generalManager = value;
                // Order matters here: ioManager and ExtranSystem are derived from the new value,
                // so they are only usable once this setter has run.
                ioManager = generalManager.IoManager;
                ExtranSystem = ioManager.ExtranSystem;
                ExtranSystem.Simulation = true;
                // The report-database flag is copied as a bool, so later changes on the general
                // manager are not seen by this manager.
                m_CreateReportDb = generalManager.CreateReportDb;
            }
        }
        protected string parameterDateiname = string.Empty;

        /// <summary>
        /// Simulationsparameter
        /// </summary>
        public string ParameterDateiname
        {
            get { return parameterDateiname; }
            set { parameterDateiname = value; }
        }
        /// <summary>
        /// Simulationsparameter
        /// </summary>
        protected SerienParametersatzDO SerieAktuell
        {
            get { return serieAktuell; }
            set { serieAktuell = value; }
        }
        /// <summary>
        /// Forwards a simulation report to this manager's listeners, replacing an empty section
        /// name with the generic simulation text. Writing abbruch back into args lets the sender
        /// see that a cancel was requested.
        /// </summary>
        protected void simulation_ReportEvent(ReportEventArgs args)
        {
            string strAbschnitt = args.abschnitt;
            if (strAbschnitt.Length == 0)
            {
                strAbschnitt = Extran.Data.ExtranIO.Properties.Resources.Simulation;
            }
            FireReportEvent(args.simulationszeit, strAbschnitt, args.status);
            args.abbruch = abbruch;
        }
        /// <summary>
        /// DemoLimit Prüfung
        /// </summary>
        protected void CheckDemolimit()
        {
            // The value checked is the count of KanteDO objects in the model; it goes to both
            // licence checks and into the thrown exception.
            int anzahlKnoten = ExtranSystem.GetList<KanteDO>().Count;
            // Demo licences are checked first; exceeding the demo limit throws
            // EvdaniaDemoException before the count limit is looked at.
            if (LizenzManager.Instance.IsDemo)
            {
                if (LizenzManager.Instance.IsDemoLimitExceeded(anzahlKnoten))
                {
                    throw new EvdaniaDemoException(anzahlKnoten);
                }
            }
            // prüft auf erlaubte Maximalanzahl eingelesener Elemente
            if (LizenzManager.Instance.IsCountLimited)
            {
                if (LizenzManager.Instance.IsElementLimitExceeded(anzahlKnoten))
                {
                    throw new EvdaniaLimitExceededException(anzahlKnoten);
                }
            }
        }
        /// <summary>
        /// Erzeuge Ergebnisdatenbank
        /// </summary>
        protected bool ErzeugeReportDB(string ergebnisdatenbank)
        {
            // Background images with missing files are pruned first, even when the report database
            // is already open and the method returns early.
            CheckHintergrundbild();
            // An already open report database counts as success, so repeated calls do not recreate
            // it.
            if (ExtranSystem.ReportDatabase.IsOpen) { return true; }
            // Report Datenbank erzeugen
            if (string.IsNullOrEmpty(parameterAktuell.ErgebnisAusgabedatei))
            {
                // An empty output file name turns report-database creation off for the rest of
                // this manager's life; nothing here sets the flag back to true.
                m_CreateReportDb = false;
            }
            if (m_CreateReportDb)
            {
                try
                {
                    // An explicit name wins; null or empty falls back to the parameter set's
                    // output file, which is non-empty here because the flag would otherwise be
                    // false.
                    if (string.IsNullOrEmpty(ergebnisdatenbank)) ergebnisdatenbank = ((RechenlaufBasisDO)parameterAktuell).ErgebnisAusgabedatei;
                    ExtranSystem.CreateReportDatabase(ergebnisdatenbank, parameterAktuell.Dateiname);
                }
                catch (EvdaniaDatabaseException databaseException)
                {
                    // A database failure is reported as Abort and turned into a false return
                    // instead of being rethrown; callers stop on false.
                    FireReportEvent(null, databaseException.Message, ReportState.Abort);
                    ioManager.ReportEvent -= reportEvent_Weiterleitung;
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Gruppenprüfung
        /// </summary>
        /// <param name="gruppeRef">GruppeRef</param>
        /// <param name="programm">Programm</param>
        /// <returns>Fehlerhaft</returns>
        protected bool CheckGruppe(GruppeDO gruppeRef, string programm)
        {
            // Returns the GroupOnly check result; HystemProgramManager treats true as a reason to
            // abort the run.
            return new GroupOnly(ExtranSystem).Check(gruppeRef, programm, true, parameterAktuell);
        }
        /// <summary>
        /// Deletes background-image records whose stored path is empty or whose resolved absolute
        /// file no longer exists.
        /// </summary>
        protected void CheckHintergrundbild()
        {
            List<HintergrundbildDO> list = ExtranSystem.GetList<HintergrundbildDO>();
            if (list.Count > 0)
            {
                // Walks a copy of the list so the deletions below do not alter the sequence being
                // enumerated.
                foreach (HintergrundbildDO item in new List<HintergrundbildDO>(list))
                {
                    bool doDelete = false;
                    if (!string.IsNullOrEmpty(item.Speicherort))
                    {
                        if (!File.Exists(DataOutsideOfDb.GetFilePathAbsolut(item.Speicherort, ExtranSystem)))
                        {
                            doDelete = true;
                        }
                    }
                    else
                    {
                        doDelete = true; // Überbleibsel früherer INT-Versionen
                    }
                    if (doDelete) ExtranSystem.Delete(item);
                }
            }
        }
        /// <summary>
        /// Appends an error summary to the series log file, and does nothing unless a
        /// result-database name is given, the model database file exists and the log file already
        /// exists. The log name comes from parameterAktuell when it is itself a series set,
        /// otherwise from serieAktuell; with neither it stays empty and File.Exists returns false.
        /// </summary>
        public void DoLoggingForLangzeit(string nameErgebnisDB, string zusatz = null)
        {
            if (!string.IsNullOrEmpty(nameErgebnisDB) && File.Exists(ExtranSystem.ModelDatabaseName))
            {
                string logfileName = string.Empty;
                if (parameterAktuell is SerienParametersatzDO)
                {
                    logfileName = (parameterAktuell as SerienParametersatzDO).GetLogfileName();
                }
                else if (serieAktuell != null)
                {
                    logfileName = serieAktuell.GetLogfileName();
                }
                if (File.Exists(logfileName))
                {
                    // Results at Error severity or above choose the header variant and are listed
                    // after it.
                    List<ValidateResult> resultsFehler = ExtranSystem.Validator.GetListGroesserGleich(Basestructures.Enums.ValidationType.Error);
                    StreamWriter writer = null;
                    try
                    {
                        // Opens in append mode with the Windows-1252 code page, so earlier entries
                        // are kept.
                        writer = new StreamWriter(logfileName, true, Encoding.GetEncoding("Windows-1252"));
                        if (resultsFehler.Count > 0)
                        {
                            writer.WriteLine(string.Format(Extran.Data.ExtranIO.Properties.Resources.FehlerBeiSimulationDB_Anzahl, resultsFehler.Count.ToString(), nameErgebnisDB));
                        }
                        else
                        {
                            writer.WriteLine(string.Format(Extran.Data.ExtranIO.Properties.Resources.FehlerBeiSimulationDB, nameErgebnisDB));
                        }
                        if (!string.IsNullOrEmpty(zusatz))
                        {
                            writer.WriteLine(zusatz);
                        }
                        if (resultsFehler.Count > 0)
                        {
                            foreach (ValidateResult result in resultsFehler)
                            {
                                // Each message is followed by a suffix built from whichever of
                                // type, name and property are set; e.g. type Haltung and name H1
                                // give (Haltung'H1'), and all three empty give ().
                                StringBuilder sb2 = new StringBuilder();
                                sb2.Append("(");
                                if (!string.IsNullOrEmpty(result.Objekttyp))
                                {
                                    sb2.Append(result.Objekttyp);
                                }
                                if (!string.IsNullOrEmpty(result.Objektname))
                                {
                                    sb2.Append("'" + result.Objektname + "'");
                                }
                                if (!string.IsNullOrEmpty(result.PropertyName))
                                {
                                    sb2.Append(" " + result.PropertyName);
                                }
                                if (sb2.Length > 0)
                                {
                                    sb2.Append(")");
                                    writer.Write(result.Message);
                                    writer.WriteLine(sb2.ToString());
                                }
                                else
                                {
                                    writer.WriteLine(result.Message);
                                }
                            }
                            // A dashed line closes each error list, separating the entries of
                            // successive runs.
                            writer.WriteLine("--------------------");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any write failure is only logged, so logging never aborts the caller;
                        // the writer is closed in finally either way.
                        IO.Logger.Log.Message(string.Format(Extran.Data.ExtranIO.Properties.Resources.ProblemeLangzeitLog, ex.Message));
                    }
                    finally
                    {
                        if (writer != null) writer.Close();
                    }
                }
            }
        }
    }
}
