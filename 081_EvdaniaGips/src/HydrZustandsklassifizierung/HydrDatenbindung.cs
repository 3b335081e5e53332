/*
 * Reads hydraulic condition classes for edges (KANTE) and nodes (KNOTEN) from the viewer's active
 * result database. The table list comes from the HydrZVerfahren given to the constructor. Each
 * Fetch method replaces the shared _results with a new GenericResultStructure and builds a SELECT
 * per table. It registers CreateKantenResult or CreateKnotenResult as the row callback on a nested
 * GipsResultDBReader and runs the query. The callbacks append one GenericResult per row to
 * _results, which is then returned. Because the callbacks write to this field, fetches on one
 * instance must not run at the same time.
 */
using System;
using System.Data.Common;
using System.Linq;
using Extran.Database;
using Evdania.Basestructures;
using Evdania.Basestructures.Data;
using Evdania.Acad.Std;
using Evdania.Viewer.ManagerInterface;

namespace Evdania.Gips.HydrZustandsklassifizierung
{
    public class HydrDatenbindung
    {
        private readonly IViewerManagerEx _viewerManager;
        /// <summary>
        /// Target of the row callbacks; each Fetch method starts by replacing it with a new
        /// instance.
        /// </summary>
        private GenericResultStructure _results;
        private readonly string[] Tables;

        public HydrDatenbindung(HydrZVerfahren verfahren, IViewerManagerEx viewerManager)
        {
            Tables = TableNames.GetTableNames(verfahren);
            _viewerManager = viewerManager;
        }

        public GenericResultStructure FetchAllFromDb()
        {
            _results = new GenericResultStructure();

            GipsResultDBReader dbReader = new GipsResultDBReader(_viewerManager);

            foreach (string tablename in Tables)
            {
                string query = "";
                // Cleared for each table so that the previous table's handler is not called again.
                // Using += alone would stack handlers and add each row twice, or with the wrong
                // flag.
                dbReader.onRowRead = null;

                // Edge tables go to CreateKantenResult and node tables to CreateKnotenResult. Both
                // select the id column and the class column, so each GenericResult holds two
                // values.
                switch (tablename)
                {
                    case "LZHALTUNGUEBERFLUTUNG":
                        dbReader.onRowRead += CreateKantenResult;
                        query = "select KANTE, ZUSTANDSKLASSEUEBERFLUTUNG from " + tablename;
                        break;

                    case "LZHALTUNGUEBERSTAU":
                        dbReader.onRowRead += CreateKantenResult;
                        query = "select KANTE, ZUSTANDSKLASSEUEBERSTAU from " + tablename;
                        break;

                    case "LZKNOTENUEBERFLUTUNG":
                        dbReader.onRowRead += CreateKnotenResult;
                        query = "select KNOTEN, ZUSTANDSKLASSEUEBERFLUTUNG from " + tablename;
                        break;

                    case "LZKNOTENUEBERSTAU2":
                        dbReader.onRowRead += CreateKnotenResult;
                        query = "select KNOTEN, ZUSTANDSKLASSEUEBERSTAU from " + tablename;
                        break;
                }

                // A table name not listed above ends the loop and returns what the earlier tables
                // produced; any later tables are not read.
                if (string.IsNullOrWhiteSpace(query))
                {
                    return _results;
                }

                // ActiveDatabase is matched against the Dateiname of the result databases. If none
                // matches, the error is traced and this table yields no rows.
                dbReader.ExecuteQuery(_viewerManager.ActiveDatabase, query);
            }

            return _results;
        }

        public GenericResultStructure FetchKanteWithName(string name, HydrZVerfahren verfahren)
        {
            // Reads only the edge table for the given verfahren, not the constructor's table list.
            _results = new GenericResultStructure();

            GipsResultDBReader dbReader = new GipsResultDBReader(_viewerManager);

            string query = "";

            switch (verfahren)
            {
                case HydrZVerfahren.Ueberstau:
                    dbReader.onRowRead += CreateKantenResult;
                    query = "select KANTE, ZUSTANDSKLASSEUEBERSTAU from LZHALTUNGUEBERSTAU where KANTE = {0}";
                    break;
                case HydrZVerfahren.Ueberflutung:
                    dbReader.onRowRead += CreateKantenResult;
                    query = "select KANTE, ZUSTANDSKLASSEUEBERFLUTUNG from LZHALTUNGUEBERFLUTUNG where KANTE = {0}";
                    break;
            }

            // Any other verfahren leaves the query empty and returns an empty result.
            if (string.IsNullOrWhiteSpace(query))
            {
                return _results;
            }

                // Single quotes in the name are doubled before the name is wrapped in quotes: A'1
                // becomes 'A''1'. A null name yields '', an empty literal.
                dbReader.ExecuteQuery(_viewerManager.ActiveDatabase,
                string.Format(query, "'" + name?.Replace("'", "''") + "'"));

            return _results;
        }

        public GenericResultStructure FetchKnotenWithName(string name, HydrZVerfahren verfahren)
        {
            _results = new GenericResultStructure();

            GipsResultDBReader dbReader = new GipsResultDBReader(_viewerManager);

            string query = "";
            // Registered before the switch because both cases read nodes.
            dbReader.onRowRead += CreateKnotenResult;

            // There is no empty-query check here, so any other verfahren passes an empty query to
            // ExecuteQuery.
            switch (verfahren)
            {
                case HydrZVerfahren.Ueberstau:
                    query = "select KNOTEN, ZUSTANDSKLASSEUEBERSTAU from LZKNOTENUEBERSTAU2 where KNOTEN = {0}";
                    break;
                case HydrZVerfahren.Ueberflutung:
                    query = "select KNOTEN, ZUSTANDSKLASSEUEBERFLUTUNG from  LZKNOTENUEBERFLUTUNG where KNOTEN = {0}";
                    break;
            }

            dbReader.ExecuteQuery(_viewerManager.ActiveDatabase,
                string.Format(query, "'" + name?.Replace("'", "''") + "'"));

            return _results;
        }

        /// <summary>
        /// Looks up one name in every table of the constructor's list and collects edge and node
        /// rows into a single result.
        /// </summary>
        public GenericResultStructure FetchWithName(string name)
        {
            _results = new GenericResultStructure();

            GipsResultDBReader dbReader = new GipsResultDBReader(_viewerManager);

            foreach (string tablename in Tables)
            {
                string query = "";
                dbReader.onRowRead = null;
                switch (tablename)
                {
                    case "LZHALTUNGUEBERFLUTUNG":
                        dbReader.onRowRead += CreateKantenResult;
                        query = "select KANTE, ZUSTANDSKLASSEUEBERFLUTUNG from " + tablename + " where KANTE = {0}";
                        break;

                    case "LZHALTUNGUEBERSTAU":
                        dbReader.onRowRead += CreateKantenResult;
                        query = "select KANTE, ZUSTANDSKLASSEUEBERSTAU from " + tablename + " where KANTE = {0}";
                        break;

                    case "LZKNOTENUEBERFLUTUNG":
                        dbReader.onRowRead += CreateKnotenResult;
                        query = "select KNOTEN, ZUSTANDSKLASSEUEBERFLUTUNG from " + tablename + " where KNOTEN = {0}";
                        break;

                    // Both node overstau table names are accepted here, while FetchAllFromDb only
                    // matches LZKNOTENUEBERSTAU2.
                    case "LZKNOTENUEBERSTAU":
                    case "LZKNOTENUEBERSTAU2":
                        dbReader.onRowRead += CreateKnotenResult;
                        query = "select KNOTEN, ZUSTANDSKLASSEUEBERSTAU from " + tablename + " where KNOTEN = {0}";
                        break;
                }

                if (string.IsNullOrWhiteSpace(query))
                {
                    return _results;
                }

                dbReader.ExecuteQuery(_viewerManager.ActiveDatabase, string.Format(query, "'" + name?.Replace("'", "''") + "'"));
            }

            return _results;
        }

        #region private

        /// <summary>
        /// Copies all columns of the current row, here the id and the class, into a GenericResult
        /// with false as the first argument, where CreateKantenResult passes true. Errors are
        /// traced per row, so the remaining rows are still read.
        /// </summary>
        private void CreateKnotenResult(DbDataReader reader)
        {
            try
            {
                object[] actualValues = new object[reader.FieldCount];
                reader.GetValues(actualValues);
                GenericResult result = new GenericResult(false, actualValues);
                _results.AddResult(result);
            }
            catch (Exception e)
            {
                OutputHelper.TraceError(nameof(CreateKnotenResult), e.Message);
            }
        }

        private void CreateKantenResult(DbDataReader reader)
        {
            try
            {
                object[] actualValues = new object[reader.FieldCount];
                reader.GetValues(actualValues);
                GenericResult result = new GenericResult(true, actualValues);
                _results.AddResult(result);
            }
            catch (Exception e)
            {
                OutputHelper.TraceError(nameof(CreateKantenResult), e.Message);
            }
        }

        #endregion private

        #region helper classes

        /// <summary>
        /// Runs a SELECT against one of the viewer's result databases and hands each row to
        /// onRowRead while the reader is open. Callbacks must copy the values at that point,
        /// because the reader is closed afterwards.
        /// </summary>
        private class GipsResultDBReader
        {
            /// <summary>
            /// Called by ExecuteQueryForAll with each database's file name before that database is
            /// queried.
            /// </summary>
            public delegate void BeforeQueryTable(string resultDatabaseName);

            public delegate void OnRowRead(DbDataReader reader);

            public BeforeQueryTable beforeQueryTable;
            public OnRowRead onRowRead;

            private readonly IViewerManagerEx viewerInterface;

            public GipsResultDBReader(IViewerManagerEx viewerManager)
            {
                viewerInterface = viewerManager;
            }

            /// <summary>
            /// Returns false after tracing when there is no viewer or no result database with that
            /// Dateiname. Otherwise it returns the result of the private overload.
            /// </summary>
            public bool ExecuteQuery(string rdbname, string query)
            {
                bool success = false;
                if (viewerInterface != null)
                {
                    // The first database whose Dateiname equals rdbname is used.
                    ResultDatabase resultDatabase = (ResultDatabase)viewerInterface.ResultDatabaseList.FirstOrDefault(rdb => rdb.Dateiname == rdbname);

                    if (resultDatabase != null)
                    {
                        success = this.ExecuteQuery(resultDatabase, query);
                    }
                    else
                    {
                        OutputHelper.TraceError("ResultDBReader.ExecuteQuery", "Db: " + rdbname + " " + Properties.Resources.NichtGefunden +" !");
                    }
                }
                else
                {
                    OutputHelper.TraceError("ResultDBReader.ExecuteQuery", "Viewerinterface ist NULL !!!");
                }

                return success;
            }

            /// <summary>
            /// Queries every result database in turn and returns false at the first one that fails.
            /// An empty list gives true.
            /// </summary>
            public bool ExecuteQueryForAll(string query)
            {
                bool success = true;
                foreach (IResultDatabase idb in viewerInterface.ResultDatabaseList)
                {
                    ResultDatabase resultDatabase = (ResultDatabase)idb;

                    if (beforeQueryTable != null)
                    {
                        beforeQueryTable(resultDatabase.Dateiname);
                    }

                    if (!this.ExecuteQuery(resultDatabase, query))
                    {
                        success = false;
                        break;
                    }
                }

                return success;
            }

            /// <summary>
            /// success becomes true as soon as ReadSelect returns, so an exception while reading
            /// rows is traced but still reported as success. The finally block closes the reader in
            /// every case.
            /// </summary>
            private bool ExecuteQuery(ResultDatabase resultDatabase, string query)
            {
                bool success = false;
                DbDataReader rdr = null;

                try
                {
                    rdr = resultDatabase.DataBase.ReadSelect(query);
                    success = true;

                    while (rdr.Read())
                    {
                        // Without a callback the rows are still read, then discarded.
                        if (onRowRead != null)
                        {
                            onRowRead.Invoke(rdr);
                        }
                    }
                }
                catch (Exception e)
                {
                    OutputHelper.TraceError("ResultDBReader.ExecuteQuery", e.Message);
                }
                finally
                {
                    rdr?.Close();
                }

                return success;
            }
        }
        #endregion helper classes
    }
}
