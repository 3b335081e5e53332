/*
 * Reads the hydraulic condition classes of edges and nodes from the result database that is active
 * in the viewer. The constructor fixes the tables for one method. Each fetch method replaces
 * _results with an empty structure, builds a query per table or method and hands it to the nested
 * GipsResultDBReader, whose row callback points at CreateKantenResult or CreateKnotenResult. Those
 * callbacks append every row to _results, so an instance serves one fetch at a time and each call
 * returns the structure it created.
 */
using System;
using System.Data.Common;
using System.Linq;
using Evdania.Acad.Std;
using Evdania.Extran.Database;
using Evdania.Viewer.ManagerInterface;

namespace Evdania.Gips.HydrZustandsklassifizierung
{
    public class HydrDatenbindung
    {
        private readonly IViewerManagerEx _viewerManager;

        /// <summary>
        /// Replaced at the start of every fetch and filled by the row callbacks while that fetch
        /// runs.
        /// </summary>
        private GenericResultStructure _results;
        
        /// <summary>
        /// Set once from the method given to the constructor; FetchAllFromDb and FetchWithName walk
        /// it in order.
        /// </summary>
        private string[] Tables;
        
        /// <summary>
        /// creates a datartenbindung report
        /// </summary>
        /// <param name="verfahren">the verrfahren which specifies the report, that should be created</param>
        /// <param name="viewerManager">viewermanager</param>
        public HydrDatenbindung(HydrZVerfahren verfahren, IViewerManagerEx viewerManager)
        {
            Tables = TableNames.GetTableNames(verfahren);
            _viewerManager = viewerManager;
        }

        /// <summary>
        /// Gets all from all tables
        /// </summary>
        /// <returns>a data result structure</returns>
        public GenericResultStructure FetchAllFromDb()
        {
            _results = new GenericResultStructure();
            // One reader serves all tables; assigning onRowRead with = swaps the callback for each
            // table instead of adding another.
            var dbReader = new GipsResultDBReader(_viewerManager) ;
            foreach (var table in Tables)
            {
                string query = "";
                switch (table)
                {
                    case "LZHALTUNGUEBERFLUTUNG":
                        dbReader.onRowRead = this.CreateKantenResult;
                        query = "select KANTE, ZUSTANDSKLASSEUEBERFLUTUNG from " + table;
                        break;
                    case "LZHALTUNGUEBERSTAU":
                        dbReader.onRowRead = this.CreateKantenResult;
                        query = "select KANTE, ZUSTANDSKLASSEUEBERSTAU from " + table;
                        break;
                    case "LZKNOTENUEBERFLUTUNG":
                        dbReader.onRowRead = this.CreateKnotenResult;
                        query = "select KNOTEN, ZUSTANDSKLASSEUEBERFLUTUNG from " + table;
                        break;
                    case "LZKNOTENUEBERSTAU2":
                        dbReader.onRowRead = this.CreateKnotenResult;
                        query = "select KNOTEN, ZUSTANDSKLASSEUEBERSTAU from " + table;
                        break;
                }

                // A table name outside the switch ends the whole loop, so later tables are skipped
                // and only the rows read so far are returned. With tables LZHALTUNGUEBERFLUTUNG,
                // an unknown name and LZKNOTENUEBERFLUTUNG, only the first is queried.
                if (string.IsNullOrWhiteSpace(query))
                    return _results;
                
                // ActiveDatabase is matched against the file names of the viewer's result
                // databases; if none matches, the error is traced and nothing is added.
                dbReader.ExecuteQuery(_viewerManager.ActiveDatabase, query);
            }
            
            return _results;
        }

        /// <summary>
        /// Gets an edge with name from database
        /// </summary>
        /// <param name="name">Name of the edge</param>
        /// <param name="verfahren">the verfahren which specifies the editprocess</param>
        /// <returns>a kant report</returns>
        public GenericResultStructure FetchKanteWithName(string name, HydrZVerfahren verfahren)
        {
            _results = new GenericResultStructure();
            var dbReader = new GipsResultDBReader(_viewerManager);
            string query = "";
            switch (verfahren)
            {
                case HydrZVerfahren.Ueberflutung:
                    // The reader is new, so += attaches the only handler.
                    dbReader.onRowRead += this.CreateKantenResult;
                    query = "select KANTE, ZUSTANDSKLASSEUEBERFLUTUNG from LZHALTUNGUEBERFLUTUNG where KANTE = {0}";
                    break;
                case HydrZVerfahren.Ueberstau:
                    dbReader.onRowRead += this.CreateKantenResult;
                    query = "select KANTE, ZUSTANDSKLASSEUEBERSTAU from LZHALTUNGUEBERSTAU where KANTE = {0}";
                    break;
            }
            
            // Methods other than Ueberflutung and Ueberstau, such as Zebev, build no query and get
            // an empty structure.
            if (string.IsNullOrWhiteSpace(query))
                return _results;

            // The name is quoted and inner apostrophes are doubled, so A'1 becomes 'A''1'. A null
            // name becomes the empty literal ''.
            dbReader.ExecuteQuery(_viewerManager.ActiveDatabase, string.Format(query, "'" + name?.Replace("'", "''") + "'"));
            return _results;
        }

        /// <summary>
        /// Gets a node with name from database
        /// </summary>
        /// <param name="name">Name of the node</param>
        /// <param name="verfahren">the verfahren which specifies the editprocess</param>
        /// <returns>a knot report</returns>
        public GenericResultStructure FetchKnotenWithName(string name, HydrZVerfahren verfahren)
        {
            _results = new GenericResultStructure();
            var dbReader = new GipsResultDBReader(_viewerManager);
            var query = "";
            // The node callback is set before the switch because every query here reads nodes.
            dbReader.onRowRead += this.CreateKnotenResult;
            // Only Ueberflutung and Ueberstau fill in the query.
            switch (verfahren)
            {
                case HydrZVerfahren.Ueberflutung:
                    query = "select KNOTEN, ZUSTANDSKLASSEUEBERFLUTUNG from  LZKNOTENUEBERFLUTUNG where KNOTEN = {0}";
                    break;
                case HydrZVerfahren.Ueberstau:
                    query = "select KNOTEN, ZUSTANDSKLASSEUEBERSTAU from LZKNOTENUEBERSTAU2 where KNOTEN = {0}";
                    break;
            }
            dbReader.ExecuteQuery(_viewerManager.ActiveDatabase, string.Format(query, "'" + name?.Replace("'", "''") + "'"));
            return _results;
        }

        /// <summary>
        /// Gets an entity with name from database
        /// </summary>
        /// <param name="name">Name of the entity</param>
        /// <returns>edges and nodes report</returns>
        public GenericResultStructure FetchWithName(string name)
        {
            _results = new GenericResultStructure();
            var dbReader = new GipsResultDBReader(_viewerManager) ;
            foreach (var table in Tables)
            {
                string query = "";
                // Same table walk as FetchAllFromDb, but each query filters by name. Both
                // LZKNOTENUEBERSTAU and LZKNOTENUEBERSTAU2 are accepted here, while FetchAllFromDb
                // stops at the former.
                switch (table)
                {
                    case "LZHALTUNGUEBERFLUTUNG":
                        dbReader.onRowRead = this.CreateKantenResult;
                        query = "select KANTE, ZUSTANDSKLASSEUEBERFLUTUNG from " + table + " where KANTE = {0}";
                        break;
                    case "LZHALTUNGUEBERSTAU":
                        dbReader.onRowRead = this.CreateKantenResult;
                        query = "select KANTE, ZUSTANDSKLASSEUEBERSTAU from " + table + " where KANTE = {0}";
                        break;
                    case "LZKNOTENUEBERFLUTUNG":
                        dbReader.onRowRead = this.CreateKnotenResult;
                        query = "select KNOTEN, ZUSTANDSKLASSEUEBERFLUTUNG from " + table + " where KNOTEN = {0}";
                        break;
                    case "LZKNOTENUEBERSTAU":
                    case "LZKNOTENUEBERSTAU2":
                        dbReader.onRowRead = this.CreateKnotenResult;
                        query = "select KNOTEN, ZUSTANDSKLASSEUEBERSTAU from " + table + " where KNOTEN = {0}";
                        break;
                }

                if (string.IsNullOrWhiteSpace(query))
                    return _results;
                
                // Quoted as in FetchKanteWithName; the same name is looked up in every table, so
                // edges and nodes with this name end up in one structure.
                dbReader.ExecuteQuery(_viewerManager.ActiveDatabase, string.Format(query, "'" + name?.Replace("'", "''") + "'") );
            }
            
            return _results;
        }
        
        /// <summary>
        /// Copies every column of the current row, here the node name and its condition class, into
        /// a GenericResult marked false for a node. A failing row is traced and skipped, and
        /// reading goes on.
        /// </summary>
        private void CreateKnotenResult(DbDataReader reader)
        {
            try
            {
                var res = new object[reader.FieldCount];
                reader.GetValues(res);
                var result = new GenericResult(false, res);
                _results.AddResult(result);
            }
            catch (Exception e)
            {
                OutputHelper.TraceError("CreateKnotenResult", e.Message);
            }
        }
        
        /// <summary>
        /// Edge counterpart of CreateKnotenResult; the true flag marks the row as an edge.
        /// </summary>
        private void CreateKantenResult(DbDataReader reader)
        {
            try
            {
                var res = new object[reader.FieldCount];
                reader.GetValues(res);
                var result = new GenericResult(true, res);
                _results.AddResult(result);
            }
            catch (Exception e)
            {
                OutputHelper.TraceError("CreateKantenResult", e.Message);
            }
        }
        
        /// <summary>
        /// Finds a result database in the viewer's list by file name and streams the rows of a
        /// query to the onRowRead callback.
        /// </summary>
        private class GipsResultDBReader
        {
            public delegate void OnRowRead(DbDataReader reader);
            /// <summary>
            /// Public delegate fields that the caller sets before a query; if onRowRead is left
            /// null, rows are read but dropped.
            /// </summary>
            public OnRowRead onRowRead;

            public delegate void BeforeQueryTable(string resultDatabaseName);
            /// <summary>
            /// Called with each database file name, and only by ExecuteQueryForAll.
            /// </summary>
            public BeforeQueryTable beforeQueryTable;
            
            private readonly IViewerManagerEx viewerInterface;

            public GipsResultDBReader(IViewerManagerEx viewerManager)
            {
                this.viewerInterface = viewerManager;
            }
            
            /// <summary>
            /// Returns false without querying when the viewer manager is null or no result database
            /// has the given file name; both cases are traced.
            /// </summary>
            public bool ExecuteQuery(string rdbname, string query)
            {
                var success = false;

                if (this.viewerInterface == null)
                {
                    OutputHelper.TraceError("ResultDBReader.ExecuteQuery", "Viewerinterface ist NULL !!!");
                    return success;
                }

                var resultDatabase = 
                    (ResultDatabase)this.viewerInterface.ResultDatabaseList.FirstOrDefault(rdb => rdb.Dateiname == rdbname);

                if (resultDatabase != null)
                {
                    success = ExecuteQuery(resultDatabase, query);
                }
                else
                {
                    OutputHelper.TraceError
                        ("ResultDBReader.ExecuteQuery", "Db: " + rdbname + " " + Properties.Resources.NichtGefunden + " !");
                }

                return success;
            }
            
            /// <summary>
            /// Queries every result database in list order and stops at the first failure. Returns
            /// true for an empty list or when all queries succeed.
            /// </summary>
            public bool ExecuteQueryForAll(string query)
            {

                var success = true;
                foreach (ResultDatabase resultDatabase in this.viewerInterface.ResultDatabaseList)
                {
                    this.beforeQueryTable?.Invoke(resultDatabase.Dateiname);
                    
                    if (ExecuteQuery(resultDatabase, query))
                    {
                        continue;
                    }

                    success = false;
                    break;
                }

                return success;
            }

            private bool ExecuteQuery(ResultDatabase resultDatabase, string query)
            {
                bool success = false;
                DbDataReader reader = null;

                try
                {
                    reader = resultDatabase.DataBase.ReadSelect(query);
                    // Success means the query opened; an exception while reading rows is traced
                    // but leaves success true.
                    success = true;

                    while (reader.Read())
                    {
                        onRowRead?.Invoke(reader);
                    }
                }
                catch (Exception e)
                {
                    OutputHelper.TraceError("ResultDBReader.ExecuteQuery", e.Message);
                }
                finally
                {
                    // Closes the reader whether reading ended normally or by exception; it stays
                    // null if ReadSelect itself threw.
                    reader?.Close();
                }
                
                return success;
            }
        }
    }
}
