/*
 * Reads wave results and run parameters from a result database chosen by the viewer's active
 * database file name. Each query method sets the nested reader's single row callback and then
 * executes, so the callback in place decides where the rows go. Time series rows become snapshots
 * in a fresh ErgebnisGanglinien container, and each parameter row replaces ErgebnisParametersatz.
 * Failures at either level are logged through OutputHelper rather than thrown, so an unknown
 * database or a broken row leaves fewer results or none.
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
    /// <summary>
    /// Klasse zum Zugriff auf die Ergebnisse des letzten Rechenlaufs
    /// Baut Ergebnisergebnisstruktur fpür alle im Graph vorkommenden Kanten.
    /// </summary>
    class GipsLaengsschnittWelleRechenlaufAccessor
    {
        private const string DateFormatString = "yyyy-MM-dd HH:mm:ss";

        /// <summary>
        /// Column order is a contract with WellenErgebnisElementSnapshot, which reads by position:
        /// 0 zeitpunkt, 1 kante, 2 durchfluss, 3 geschwindigkeit, 6 and 7 the differences
        /// wasserstandoben minus sohlhoeheoben and wasserstandunten minus sohlhoeheunten, 9 and 10
        /// the shaft names. The LEFT JOIN leaves 6 and 7 NULL for an edge with no rohr row, and
        /// such a row fails the snapshot's double cast and is logged and skipped. {0} takes the
        /// quoted edge list, and {1} and {2} take the BETWEEN bounds.
        /// </summary>
        private const string GanglinienQueryStr =
            "SELECT zeitpunkt, kante, durchfluss, geschwindigkeit, wasserstandoben, wasserstandunten, (wasserstandoben - sohlhoeheoben) as wsreloben, (wasserstandunten - sohlhoeheunten) as wsrelunten,  wasserstand, schachtoben, schachtunten FROM lau_gl_el LEFT JOIN rohr ON lau_gl_el.kante = rohr.name WHERE kante in ({0}) AND zeitpunkt between '{1}' and '{2}' ORDER BY zeitpunkt";

        private const string ParametersatzQueryStr =
            "select berichtanfang, berichtende, berichtzeitschritt from extranparametersatz";

        // readonly fields
        private readonly IViewerManagerEx _viewerManager;

        private GipsResultDBReader _reader;

        // fields
        private bool _readParam;

        // properties
        public WellenErgebnisElementSnapshotContainer ErgebnisGanglinien { get; private set; }
        public WellenErgebnisExtranParameter ErgebnisParametersatz { get; private set; }


        // constructors
        public GipsLaengsschnittWelleRechenlaufAccessor(IViewerManagerEx viewerManager)
        {
            _viewerManager = viewerManager;
            _reader = new GipsResultDBReader();
        }

        // methods
        #region Ergebnisdatenlesen

        public WellenErgebnisExtranParameter GetRechenlaufParameter()
        {
            return ErgebnisParametersatz;
        }

        private string FormatQueryString(List<string> elements, DateTime start, DateTime stop)
        {
            var aravr = elements.ToArray();
            for (int i = 0; i < aravr.Length; i++)
            {
                // Each element is wrapped in single quotes with embedded quotes doubled, so A'1
                // becomes 'A''1', and a null element becomes the empty literal ''. The list is
                // then joined with commas into the IN clause.
                aravr[i] = $"'{aravr[i]?.Replace("'", "''")}'";
            }

            return string.Format(GanglinienQueryStr, string.Join(",", aravr), start.ToString(DateFormatString),
                stop.ToString(DateFormatString));
        }

        public void QueryGanglinien(List<string> elements, DateTime start, DateTime stop)
        {
            // A new container replaces the old one before querying, so results of an earlier call
            // are dropped even if this query fails, leaving EreignisAnzahl at 0.
            ErgebnisGanglinien = new WellenErgebnisElementSnapshotContainer();
            // onRowRead is shared with QueryExtranParameter, so it must be set right before each
            // ExecuteQuery.
            _reader.onRowRead = OnGanglinienRowRead;
            _reader.ExecuteQuery(_viewerManager.ActiveDatabase, FormatQueryString(elements, start, stop));
        }

        public void QueryExtranParameter()
        {
            _reader.onRowRead = OnParametersatzRowRead;
            _reader.ExecuteQuery(_viewerManager.ActiveDatabase, ParametersatzQueryStr);
        }

        #endregion

        #region Events

        /// <summary>
        /// Datenzeile des Extran-Parametersatzes
        /// </summary>
        /// <param name="reader"></param>
        private void OnParametersatzRowRead(DbDataReader reader)
        {
            try
            {
                // With more than one parameter row, each row overwrites the property and the last
                // one read wins.
                var data = new object[reader.FieldCount];
                reader.GetValues(data);

                // Property
                ErgebnisParametersatz = new WellenErgebnisExtranParameter(data);

                // Flag zeigt an, dass Lesen gelungen
                _readParam = true;
            }
            catch (Exception ex)
            {
                OutputHelper.TraceError("Problem beim Einlesen des Rechenlauf-Parametersatzes.", ex.Message);
            }
        }

        /// <summary>
        /// Es wurde ein Ganglinien-Datensatz eingelesen am Kantenelement 'AKT_EinzelEdgeID'
        /// </summary>
        /// <param name="reader"></param>
        private void OnGanglinienRowRead(DbDataReader reader)
        {
            // copy all data
            try
            {
                var data = new object[reader.FieldCount];
                reader.GetValues(data);
                // A row whose values do not fit the snapshot's casts is logged and skipped, and
                // reading continues with the next row.
                ErgebnisGanglinien.Add(new WellenErgebnisElementSnapshot(data));
            }
            catch (Exception ex)
            {
                OutputHelper.TraceError("Probleme beim Einlesen eines Ergebnis.", ex.Message);
            }
        }
        #endregion

        #region subclasses

        /// <summary>
        /// Klasse zum Zugriff auf die Ergebnisse des letzten Rechenlaufs
        /// Nimmt ausschließlich Ergebnisse für Läufe mit gleicher Zeitschrittgröße
        /// </summary>
        private class GipsResultDBReader
        {
            public delegate void OnRowRead(DbDataReader reader);

            public delegate void BeforeQueryTable(string resultDatabaseName);

            private readonly IViewerManagerEx _viewerManager;

            public BeforeQueryTable beforeQueryTable;
            public OnRowRead onRowRead;

            /// <summary>
            /// Initialisiert den Resultdatenbankleser für den Schlüssel.
            /// </summary>
            public GipsResultDBReader()
            {
                // The list of result databases comes from GipsManager's viewer manager, not from
                // the one passed to the outer class, which only supplies the active database name.
                _viewerManager = GipsManager.Manager.ViewerManager;
            }

            public bool ExecuteQuery(string rdbname, string query)
            {
                var toret = false;
                if (_viewerManager != null)
                {
                    // The first database whose Dateiname equals rdbname is used. If there is none,
                    // or no viewer manager, the call logs and returns false.
                    var rdb =
                        (ResultDatabase) _viewerManager.ResultDatabaseList.FirstOrDefault(
                            rdb => rdb.Dateiname == rdbname);
                    if (rdb != null)
                    {
                        toret = ExecuteQuery(rdb, query);
                    }
                    else
                    {
                        OutputHelper.TraceError("ResultDBReader.ExecuteQuery",
                            "Db: " + rdbname + " nicht gefunden !");
                    }
                }
                else
                {
                    OutputHelper.TraceError("ResultDBReader.ExecuteQuery", "Viewerinterface ist NULL !!!");
                }

                return toret;
            }

            /// <summary>
            /// Runs the query on each database in list order, calling beforeQueryTable with its
            /// file name first. It stops at the first database that fails and returns false.
            /// </summary>
            public bool ExecuteQueryForAll(string query)
            {
                var allOK = true;
                foreach (var rdb in _viewerManager.ResultDatabaseList)
                {
                    var resultDatabase = (ResultDatabase) rdb;
                    if (beforeQueryTable != null)
                    {
                        beforeQueryTable(resultDatabase.Dateiname);
                    }

                    if (!ExecuteQuery(resultDatabase, query))
                    {
                        allOK = false;
                        break;
                    }
                }

                return allOK;
            }

            private bool ExecuteQuery(ResultDatabase resultDatabase, string query)
            {
                var result = false;
                DbDataReader dataReader = null;
                try
                {
                    dataReader = resultDatabase.DataBase.ReadSelect(query);
                    // result turns true once ReadSelect returns, so true means the select was
                    // opened. An exception thrown later while reading rows is logged, and the
                    // method still returns true.
                    result = true;
                    while (dataReader.Read())
                    {
                        if (onRowRead != null)
                        {
                            onRowRead(dataReader);
                        }
                    }
                }
                catch (Exception ex)
                {
                    OutputHelper.TraceError("ResultDBReader.ExecuteQuery", ex.Message);
                }
                finally
                {
                    // The reader is closed on every path, including after an exception during
                    // reading.
                    if (dataReader != null)
                    {
                        dataReader.Close();
                    }
                }

                return result;
            }
        }
        #endregion subclasses
    }
}
