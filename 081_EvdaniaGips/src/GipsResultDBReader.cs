/*
 * Runs one SQL query against result databases taken from the viewer interface and hands every row
 * it returns to a caller-supplied callback. Callers assign onRowRead, and optionally
 * beforeQueryTable, before calling a public ExecuteQuery variant. Each variant picks databases
 * (one by exact file name, all of them, or those whose file name without extension is in a list)
 * and passes each to the private ExecuteQuery, which reads the rows and closes the reader. Errors
 * are traced rather than thrown and come back as the bool result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Viewer.ManagerInterface;
using Evdania.Extran.Database;
using System.Data.Common;
using Evdania.Acad.Std;
using System.IO;

namespace Evdania.Gips
{
    class GipsResultDBReader
    {
        public delegate void BeforeQueryTable(String resultDatabaseName);
        /// <summary>
        /// The reader is passed while it stands on the current row and is closed after the loop, so
        /// a handler should copy the values it needs instead of keeping the reader.
        /// </summary>
        public delegate void OnRowRead(DbDataReader reader);

        public BeforeQueryTable beforeQueryTable;
        public OnRowRead onRowRead;
        private IViewer2Fog viewerInterface;

        public GipsResultDBReader(IViewer2Fog viewerInterface)
        {
            this.viewerInterface = viewerInterface;
        }

        /// <summary>
        /// Compares Dateiname exactly, extension included, unlike ExecuteQueries, and does not
        /// raise beforeQueryTable; returns false when there is no viewer interface, no match, or
        /// the query fails.
        /// </summary>
        public bool ExecuteQuery(String rdbname, String query)
        {
            bool queryValid = false;
            if (this.viewerInterface != null)
            {
                // If several databases share the name, only the first one is queried.
                ResultDatabase rdb = (from _rdb in this.viewerInterface.ResultDatabases
                                      where _rdb.Dateiname == rdbname
                                      select _rdb).FirstOrDefault();
                if (rdb != null)
                {
                    queryValid = ExecuteQuery(rdb, query);
                }
                else
                {
                    OutputHelper.TraceError("ResultDBReader.ExecuteQuery", "Db: " + rdbname + " nicht gefunden !");
                }
            }
            else
            {
                OutputHelper.TraceError("ResultDBReader.ExecuteQuery", "Viewerinterface ist NULL !!!");
            }
            return queryValid;
        }

        public bool ExecuteQueryForAll(String query)
        {
            // Starts as true, so an empty database list gives true.
            bool queryValid = true;

            foreach (ResultDatabase resultDatabase in this.viewerInterface.ResultDatabases)
            {
                if (beforeQueryTable != null)
                {
                    // Here the handler receives the full Dateiname, while ExecuteQueries passes
                    // the name without extension.
                    this.beforeQueryTable(resultDatabase.Dateiname);
                }

                if (ExecuteQuery(resultDatabase, query) == false)
                {
                    queryValid = false;
                    // Databases after the first failing one are not queried; rows already handed
                    // out stay delivered.
                    break;
                }
            }

            return queryValid;
        }

        public bool ExecuteQueries(List<String> lstRdbnames,String query)
        {
            bool queryValid = true;

            //benutze Dateiname als Kriterium!
            foreach (ResultDatabase resultDatabase in this.viewerInterface.ResultDatabases)
            {
                // For example, "Lauf1.db" becomes "Lauf1", which must appear in the list with
                // exactly that case.
                String filename = Path.GetFileNameWithoutExtension(resultDatabase.Dateiname);

                if (lstRdbnames.Contains(filename) == true)
                {
                    if (beforeQueryTable != null)
                    {
                        this.beforeQueryTable(filename);
                    }

                    if (ExecuteQuery(resultDatabase, query) == false)
                    {
                        queryValid = false;
                        break;
                    }

                }
            }

            return queryValid;
        }

            private bool ExecuteQuery(ResultDatabase resultDatabase, String query)
            {
                bool queryValid = false;
                DbDataReader readerTable = null;

                try
                {
                    readerTable = resultDatabase.DataBase.ReadSelect(query);
                    // Set as soon as ReadSelect returns. The catch does not reset it, so an
                    // exception from Read or from the onRowRead handler is traced, but the method
                    // still returns true.
                    queryValid = true;
                    while (readerTable.Read())
                    {
                        if (this.onRowRead != null)
                        {
                            this.onRowRead(readerTable);
                        }
                    }

                }
                catch (Exception ex)
                {
                    OutputHelper.TraceError("ResultDBReader.ExecuteQuery", ex.Message);
                }
                finally
                {
                    // The null check covers the case where ReadSelect threw before a reader was
                    // assigned.
                    if (readerTable != null)
                    {
                        readerTable.Close();
                    }
                }

                return queryValid;
            }
        }
    }
