/*
 * Evaluates forecast results of an EXTRAN simulation. Run first validates the two paths and resets
 * Results. It then reads the control file and turns every measurement element that carries a
 * forecast SQL into a result entry. Next it opens the result database, rejects it unless it is a
 * current EXTRAN result without fatal simulation errors, and runs each entry's query to fill a
 * single value or a time series. Optionally it deletes the database afterwards, and ReportEvent
 * reports progress along the way.
 */
using evdania.Control.Core.Model;
using evdania.Control.Core.XML;
using Evdania.Business.Framework;
using Evdania.Extran.Data.ExtranIO.Properties;
using Evdania.Extran.Database;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// The two input paths and the result list persist between calls, but each Run rebuilds Results
    /// from scratch, because Check empties the list before the control file is read again.
    /// </summary>
    public class PrognoseAuswertungsManager : IDisposable
    {
        public string ResultDatabase { get; set; }
        public string ControlParFile { get; set; }
        /// <summary>
        /// ReadControlPar fills this with one entry per qualifying element and DatenbankOeffnen
        /// completes the entries; Dispose sets it to null.
        /// </summary>
        public List<PrognoseErgebniseintrag> Results { get; set; }
        /// <summary>
        /// When true, Run deletes the result database file after the evaluation; any exception
        /// thrown earlier leaves the file in place.
        /// </summary>
        public bool Aufraeumen { get; set; }

        public delegate void ReportEventHandler(string message);
        /// <summary>
        /// Raised with "Open database", with "Delete result database", and with each entry's name
        /// just before its query runs; with no handler attached nothing is reported.
        /// </summary>
        public event ReportEventHandler ReportEvent;

        OpenXmlFile ctlParameter;

        void FireReportEvent(string message)
        {
            ReportEvent?.Invoke(message);
        }

        /// <summary>
        /// Checks run in order (empty paths first, then file existence), so the message names the
        /// first missing item. Creating or emptying Results here lets ReadControlPar append to it
        /// without a null check.
        /// </summary>
        void Check()
        {
            if (String.IsNullOrEmpty(ResultDatabase)) throw new ArgumentException(String.Format(Resources.ParameterNotSet, "ResultDatabase"));
            if (String.IsNullOrEmpty(ControlParFile)) throw new ArgumentException(String.Format(Resources.ParameterNotSet, "ControlParFile"));
            if (!File.Exists(ResultDatabase)) throw new InvalidOperationException(String.Format(Resources.PrognoseErgebnisdatenbankExistiertNicht, ResultDatabase));
            if (!File.Exists(ControlParFile)) throw new InvalidOperationException(String.Format(Resources.PrognoseFileNotFound, ControlParFile));
            if (this.Results == null)
            {
                this.Results = new List<PrognoseErgebniseintrag>();
            }
            else
            {
                this.Results.Clear();
            }
        }
        /// <summary>
        /// Datenbank exklusiv in Direkt-Modus öffnen
        /// </summary>
        void DatenbankOeffnen()
        {
            DirectDatabase db = new DirectDatabase();
            db.AllowNew = false; // verhindert das erzeugen der Datenbank bei fehlender Datei
            try
            {
                // The finally block closes the database even when one of the checks below throws.
                db.Open(ResultDatabase);

                // Sicherstellen, dass die angebenene Datei eine Extran Ergebnisdatei ist
                List<EvdaniaProgInfo> progInfos = db.GetProgInfos();
                // Auf Extran Programm in den progInfos prüfen
                bool programmInfoExtranVorhanden = false;
                EvdaniaProgInfo infoExtran = null;
                foreach (EvdaniaProgInfo ipi in progInfos)
                {
                    // The name is compared after upper-casing, so "Extran" and "extran" both
                    // match; the first matching entry is used.
                    if (ipi.Programm.ToUpper() == "EXTRAN")
                    {
                        programmInfoExtranVorhanden = true;
                        infoExtran = ipi;
                        break;
                    }
                }
                if (!programmInfoExtranVorhanden)
                {
                    throw new InvalidOperationException(String.Format(
                        Resources.PrognoseKeinExtranErgebnis, ResultDatabase));
                }

                // DBVersion prüfen
                if (infoExtran != null)
                {
                    // Result files written with a database version below the one the system
                    // requires are rejected, and the message quotes the version text of the EXTRAN
                    // entry.
                    if (infoExtran.DBVersion < EvdaniaSystem.InfoReportDBVersion)
                    {
                        throw new InvalidOperationException(String.Format(
                            Resources.PrognoseDatenbankVeraltet,
                            infoExtran.Version3));
                    }
                }

                // Prüfen, ob die letzte Simulation korrekt durchgeführt wurde
                if (db.Check4FataleFehler())
                {
                    // All fatal messages are joined one per line into the exception text.
                    List<string> fataleFehler = db.FataleFehlermeldungen();
                    StringBuilder builder = new StringBuilder();
                    foreach (string msg in fataleFehler)
                    {
                        builder.AppendLine(msg);
                    }
                    throw new InvalidOperationException(String.Format(
                        Resources.PrognoseFatalerFehlerSimulation,
                        ResultDatabase,
                        builder.ToString()));
                }

                // Ende Zeitpunkt der Prognoseberechnung
                DateTime endeZP = Convert.ToDateTime(db.ReadSingleValue("select SimulationEnde from extranparametersatz"));

                // Falls SQL-Werte angegeben sind, werden diese in ExtranIO
                // ausgewertet, weiterverarbeitet und in das Result gestellt
                foreach (var item in Results)
                {
                    FireReportEvent(item.Bezeichnung);
                    // Every entry gets the same timestamp, the simulation end read from the
                    // parameter set, whether it holds a single value or a series.
                    item.Timestamp = endeZP;
                    if (item.IsTimeSeries)
                    {
                        // The query must return a date in column 0 and a number in column 1; rows
                        // are added in the order the query returns them.
                        item.TimeSeries = new List<KeyValuePair<DateTime, double>>();
                        using (DbDataReader resultErgebnisreader = db.ReadSelect(item.SQL))
                        {
                            while (resultErgebnisreader.Read())
                            {
                                DateTime dat = resultErgebnisreader.GetDateTimeEvdania(0);
                                double val = resultErgebnisreader.GetDouble(1);
                                KeyValuePair<DateTime, double> temp = new KeyValuePair<DateTime, double>(dat, val);
                                item.TimeSeries.Add(temp);
                            }
                        }
                    }
                    else
                    {
                        using (DbDataReader resultErgebnisreader = db.ReadSelect(item.SQL))
                        {
                            while (resultErgebnisreader.Read())
                            {
                                // A NULL in column 0 stops the whole evaluation with a message
                                // naming the entry.
                                if (resultErgebnisreader.IsDBNull(0))
                                {
                                    throw new InvalidOperationException(String.Format(Resources.PrognoseWertNichtVorhanden, item.Bezeichnung));
                                }
                                // With several rows, each one overwrites the last, so the final
                                // row's value remains; with no rows, SingleValue keeps its
                                // previous value, which is 0 for a new entry.
                                item.SingleValue = resultErgebnisreader.GetDouble(0);
                            }
                        }
                    }
                }
            }
            finally
            {
                db.Close();
            }
        }
        /// <summary>
        /// Einlesen der Controlparameter
        /// </summary>
        void ReadControlPar()
        {
            // Lesen der ExtranIO Informationen aus der Kontrolldatei
            ctlParameter = new OpenXmlFile();
            // The file is opened for the ExtranIO program.
            ctlParameter.Open(ControlParFile, true, "",
                ControlParameter.ESimulationsprogramm.ExtranIO);
            // Load errors stop the run before the database is touched.
            if (ctlParameter.HasErrors)
                throw new Exception();

            // Suchen nach einem Element (vom Typ ExtranIO), welches angibt,
            // ob die Sql Abfragen dieses Elements ausgewertet werden sollen
            foreach (Element el in ctlParameter.ControlParameter.Regelinterpreter.ElementMap.Values)
            {
                // Only measurement elements count; every other element type, and any measurement
                // element with an empty forecast SQL, is skipped.
                if (el is Messelement)
                {
                    Messelement messe = el as Messelement;
                    if (!String.IsNullOrEmpty(messe.SqlFuerPrognose))
                    {
                        // SQL merken
                        PrognoseErgebniseintrag eintrag = new PrognoseErgebniseintrag(el.Name, messe.SqlFuerPrognose, messe.SqlFuerPrognoseZeitreihe);
                        // The element name becomes the label, and the time-series flag decides
                        // whether the query is later read as a date/value series or as a single
                        // number.
                        Results.Add(eintrag);
                    }
                }
            }
        }

        /// <summary>
        /// Starten der Auswertungen
        /// </summary>
        public void Run()
        {
            // The order matters: Check prepares Results, ReadControlPar fills it with queries, and
            // DatenbankOeffnen executes them.
            Check();

            ReadControlPar();
            FireReportEvent("Open database");
            DatenbankOeffnen();

            if (Aufraeumen)
            {
                FireReportEvent("Delete result database");
                // Reached only when the evaluation finished without throwing.
                File.Delete(ResultDatabase);
            }
        }

        #region IDisposable Support
        private bool disposedValue = false;

        /// <summary>
        /// Drops the control file reference only when called from Dispose, but clears Results in
        /// both cases; disposedValue turns any later call into a no-op.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    ctlParameter = null;
                }

                Results = null;

                disposedValue = true;
            }
        }

        // Dieser Code wird hinzugefügt, um das Dispose-Muster richtig zu implementieren.
        public void Dispose()
        {
            // Ändern Sie diesen Code nicht. Fügen Sie oben in Dispose(bool disposing) Bereinigungscode ein.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }

    /// <summary>
    /// Holds one named forecast query and its outcome; IsTimeSeries decides whether SingleValue or
    /// TimeSeries gets filled.
    /// </summary>
    public class PrognoseErgebniseintrag
    {
        public string Bezeichnung { get; set; }
        public string SQL { get; set; }
        public double SingleValue { get; set; }
        public DateTime Timestamp { get; set; }
        public List<KeyValuePair<DateTime, double>> TimeSeries { get; set; }
        public bool IsTimeSeries { get; set; }

        public PrognoseErgebniseintrag(string bezeichnung, string sql, bool isTimeSeries)
        {
            // TimeSeries stays null until the database evaluation runs a time-series query for
            // this entry.
            TimeSeries = null;
            this.Bezeichnung = bezeichnung;
            this.SQL = sql;
            this.IsTimeSeries = isTimeSeries;
        }
    }
}
