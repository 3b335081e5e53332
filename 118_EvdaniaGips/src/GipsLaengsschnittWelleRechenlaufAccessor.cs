/*
 * Reads wave results from a named result database for the longitudinal section. Each query method
 * picks a row callback on the shared nested reader and then runs a SELECT. Each row is turned into
 * a snapshot or parameter object and stored in a public property, so callers read
 * ErgebnisGanglinien or GetRechenlaufParameter only after the matching query. Rows that fail to
 * convert are logged and skipped, and query failures are logged rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Evdania.Acad.Std;
using Evdania.Basestructures;
using Evdania.Extran.Database;
using Evdania.Viewer.ManagerInterface;

namespace Evdania.Gips
{
    class GipsLaengsschnittWelleRechenlaufAccessor
    {
        const string DateFormatString = "yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// Columns 0 to 10 are read by position in WellenErgebnisElementSnapshot; the LEFT JOIN
        /// keeps rows whose edge has no matching rohr entry.
        /// </summary>
        const string GanglinienQueryStr = "SELECT zeitpunkt, kante, durchfluss, geschwindigkeit, wasserstandoben, wasserstandunten, (wasserstandoben - sohlhoeheoben) as wsreloben, (wasserstandunten - sohlhoeheunten) as wsrelunten,  wasserstand, schachtoben, schachtunten FROM lau_gl_el LEFT JOIN rohr ON lau_gl_el.kante = rohr.name WHERE kante in ({0}) AND zeitpunkt between '{1}' and '{2}' ORDER BY zeitpunkt";
        const string ParametersatzQueryStr = "select berichtanfang, berichtende, berichtzeitschritt from extranparametersatz";

        public WellenErgebnisElementSnapshotContainer ErgebnisGanglinien { get; private set; }
        public WellenErgebnisExtranParameter ErgebnisParametersatz { get; private set; }

        readonly IViewerManagerEx _viewerManager;
        readonly GipsResultDBReader _reader;
        bool _readParam;

        public GipsLaengsschnittWelleRechenlaufAccessor(IViewerManagerEx viewerManager)
        {
            _viewerManager = viewerManager;
            _reader = new GipsResultDBReader();
        }

        public WellenErgebnisExtranParameter GetRechenlaufParameter()
        {
            return ErgebnisParametersatz;
        }

        private string FormatQueryString(List<string> elements, DateTime start, DateTime stop)
        {
            // Each name is quoted and its inner single quotes are doubled, so [R1, O'K] becomes
            // 'R1','O''K'; a null name becomes ''.
            var addedQuotes = elements.ToArray();
            for (var i = 0; i < addedQuotes.Length; i++)
            {
                addedQuotes[i] = $"'{addedQuotes[i]?.Replace("'", "''")}'";
            }
            return string.Format(GanglinienQueryStr, string.Join(",", addedQuotes), start.ToString(DateFormatString), stop.ToString(DateFormatString));
        }

        public void QueryGanglinien(List<string> elements, DateTime start, DateTime stop)
        {
            // A fresh container on each call discards the results of any earlier query.
            ErgebnisGanglinien = new WellenErgebnisElementSnapshotContainer();
            // The callback must be set before ExecuteQuery, because one reader serves both
            // queries.
            _reader.onRowRead = OnGanglinienRowRead;
            _reader.ExecuteQuery(_viewerManager.ActiveDatabase, FormatQueryString(elements, start, stop));
        }

        public void QueryExtranParameter()
        {
            _reader.onRowRead = OnParametersatzRowRead;
            _reader.ExecuteQuery(_viewerManager.ActiveDatabase, ParametersatzQueryStr);
        }

        private void OnParametersatzRowRead(DbDataReader reader)
        {
            try
            {
                var values = new object[reader.FieldCount];
                reader.GetValues(values);
                // Each row replaces the previous value, so with several rows the last one wins.
                ErgebnisParametersatz = new WellenErgebnisExtranParameter(values);
                _readParam = true;
            }
            catch (Exception e)
            {
                OutputHelper.TraceError("Problem beim Einlesen des Rechenlauf-Parametersatzes.", e.Message);
            }
        }

        private void OnGanglinienRowRead(DbDataReader reader)
        {
            try
            {
                var values = new object[reader.FieldCount];
                reader.GetValues(values);
                ErgebnisGanglinien.Add(new WellenErgebnisElementSnapshot(values));
            }
            catch (Exception e)
            {
                OutputHelper.TraceError("Probleme beim Einlesen eines Ergebnis.", e.Message);
            }
        }

        /// <summary>
        /// Runs a SELECT against a result database from the viewer manager and passes each row to
        /// onRowRead while the reader is open.
        /// </summary>
        class GipsResultDBReader
        {
            public BeforeQueryTable beforeQueryTable;
            public OnRowRead onRowRead;

            private readonly IViewerManagerEx _viewerManager;

            public GipsResultDBReader()
            {
                // Takes the viewer manager from GipsManager, not the one passed to the outer
                // class.
                _viewerManager = GipsManager.Manager.ViewerManager;
            }

            public bool ExecuteQuery(string rdbname, string query)
            {
                var success = false;

                if (_viewerManager != null)
                {
                    // Matches the first database whose Dateiname equals the given name exactly.
                    var resultDataBase = (ResultDatabase)_viewerManager.ResultDatabaseList.FirstOrDefault(rdb => rdb.Dateiname == rdbname);

                    if (resultDataBase != null)
                    {
                        success = ExecuteQuery(resultDataBase, query);
                    }
                    else
                    {
                        OutputHelper.TraceError("ResultDBReader.ExecuteQuery", $"Db: {rdbname} nicht gefunden !");
                    }
                }
                else
                {
                    OutputHelper.TraceError("ResultDBReader.ExecuteQuery", "Viewerinterface ist NULL !!!");
                }

                return success;
            }

            public bool ExecuteQueryForAll(string query)
            {
                // Starts true, so an empty database list counts as success; the loop stops at the
                // first failing database.
                var success = true;

                foreach (var db in _viewerManager.ResultDatabaseList)
                {
                    var resDb = (ResultDatabase)db;
                    beforeQueryTable?.Invoke(resDb.Dateiname);

                    success = ExecuteQuery(resDb, query);
                    if (!success) break;
                }

                return success;
            }

            public delegate void BeforeQueryTable(string resultDatabaseName);

            public delegate void OnRowRead(DbDataReader reader);

            private bool ExecuteQuery(ResultDatabase resultDatabase, string query)
            {
                var success = false;
                DbDataReader reader = null;
                try
                {
                    reader = resultDatabase.DataBase.ReadSelect(query);
                    // Success means only that the SELECT opened: an exception while reading rows
                    // is logged, but true is still returned.
                    success = true;
                    while (reader.Read())
                    {
                        onRowRead?.Invoke(reader);
                    }
                }
                catch (Exception err)
                {
                    OutputHelper.TraceError("ResultDBReader.ExecuteQuery", err.Message);
                }
                finally
                {
                    // The reader is closed even when reading fails part way through.
                    reader?.Close();
                }
                return success;
            }
        }
    }
}
