using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Evdania.Acad.Std;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Gips.Properties;
using Evdania.Viewer.ManagerInterface;
using Autodesk.AutoCAD.DatabaseServices;

namespace Evdania.Gips.LangzeitThemenplan
{
    /// <summary>
    /// Stellt vorgegebene Datenbankabfragen als Objekt bereit.
    /// </summary>
    public class LzDatenbindung
    {
        #region Properties and Fields

        /// <summary>
        /// Singleton Instanz des <see cref="LzDatenbindung"/>.
        /// </summary>
        private static LzDatenbindung _instance;

        private static IViewerManagerEx _viewerManager;
        /// <summary>
        /// In diesem Atribut wird, der <see cref="IViewerManagerEx"/> abgelegt, welcher dann in dieser Klasse zur Verfügung steht.
        /// </summary>
        public static IViewerManagerEx ViewerManager { get => _viewerManager; set => _viewerManager = value; }

        private LzThema _thema;

        #endregion Properties and Fields

        #region Methods

        /// <summary>
        /// Gibt die Singleton Instanz des Objektes wieder.
        /// </summary>
        /// <returns></returns>
        public static LzDatenbindung GetInstance()
        {
            // A repeated call reloads the node list from the active database before returning the
            // existing instance, so callers always see current data; the first call loads in the
            // constructor instead.
            if (_instance != null)
                _instance.FetchAllFromDb();
            return _instance ?? (_instance = new LzDatenbindung());
        }

        private readonly List<LzKnotenStauEreignis> ereignisse = new List<LzKnotenStauEreignis>();

        /// <summary>
        /// Erstellt Instanz der Datenbindung.
        /// </summary>
        private LzDatenbindung()
        {
            // The list is filled here so that an instance never exists with an empty list unless
            // the query itself returned no rows or failed.
            FetchAllFromDb();
        }

        /// <summary>
        /// Clears first, so each reload replaces the list rather than appending duplicates of every
        /// node.
        /// </summary>
        private void FetchAllFromDb()
        {
            // Hole alle Knoten mit Ihren Infos aus der Datenbank
            ereignisse.Clear();
            GipsResultDBReader reader = new GipsResultDBReader();

            reader.onRowRead += CreateLzKnotenStauEreignis;
            // The inner join keeps only nodes present in both tables; a node without a
            // LANGZEITKNOTEN row never appears in the list. The column order is the order of the
            // value array passed to the LzKnotenStauEreignis constructor.
            string query = @"select LZKNOTENUEBERSTAU2.KNOTEN, " +
                       "LZKNOTENUEBERSTAU2.ZULHAEUFIGKEITUEBERSTAU, LZKNOTENUEBERSTAU2.HAEUFIGKEITUEBERSTAU, LZKNOTENUEBERSTAU2.QUOTIENT, " +
                       "LZKNOTENUEBERSTAU2.ANZAHLUEBERSTAU, LZKNOTENUEBERSTAU2.ANZAHLEINSTAU, LZKNOTENUEBERSTAU2.MAXUEBERSTAUVOLUMEN, " +
                       "LZKNOTENUEBERSTAU2.MITTELUEBERSTAUVOLUMEN, LZKNOTENUEBERSTAU2.MITTELUEBERSTAUDAUER, LZKNOTENUEBERSTAU2.HAEUFIGKEITEINSTAU, " +
                       "LZKNOTENUEBERSTAU2.MITTELEINSTAUDAUER, LANGZEITKNOTEN.ZULUEBERSTAUVOLUMEN  from LZKNOTENUEBERSTAU2 " +
                       "join LANGZEITKNOTEN ON LZKNOTENUEBERSTAU2.Knoten = LANGZEITKNOTEN.Knoten";
            // Queries only the result database whose file name equals the active database; if none
            // matches, an error is traced and the list stays empty.
            reader.ExecuteQuery(ViewerManager.ActiveDatabase, query);
        }


        /// <summary>
        /// Muss anhand der übergebenen Zeile (ein Tupel aus der Datenbank) einen neuen <see cref="LzKnotenStauEreignis"/>
        /// erstellen und zu der Liste in der <see cref="ereignisse"/> hinzufügen.
        /// </summary>
        /// <param name="reader">Die Zeile aus der Datenbank.</param>
        private void CreateLzKnotenStauEreignis(System.Data.Common.DbDataReader reader)
        {
            // A row that cannot be converted is traced and skipped, so one bad row does not stop
            // the rest of the read.
            try
            {
                object[] attributes = new object[reader.FieldCount];
                reader.GetValues(attributes);
                ereignisse.Add(new LzKnotenStauEreignis(attributes));
            }
            catch (Exception e)
            {
                OutputHelper.TraceError("createLzKnotenUeberstauEreignis", e.Message);
            }
        }

        /// <summary>
        /// Gibt eine Liste der Knoten zurück deren übergebene <paramref name="feld"/> den jeweiligen Wert aus dem zuständigen
        /// ZulField überschreiten.
        /// </summary>
        /// <param name="feld">Das ausgewählte Stau <see cref="LzKnotenStauEreignis.StauFeld"/></param>
        /// <returns>Eine Liste der <see cref="LzKnotenStauEreignis"/> ohne Grenzwerte für das angebene Stau <see cref="LzKnotenStauEreignis.StauFeld"/>.</returns>
        private List<LzKnotenStauEreignis> GetKnotenMitFeldZulWert(LzKnotenStauEreignis.StauFeld feld)
        {
            List<LzKnotenStauEreignis> ausgewaehlteKnoten = new List<LzKnotenStauEreignis>();
            // Strict comparison: a node whose value equals its permitted value is not selected.
            // FilterValue is overwritten on the shared event objects, so the last filter run
            // decides what each node holds.
            foreach (LzKnotenStauEreignis e in ereignisse.Where(e =>
                e.GetValueForField(feld) > e.GetValueForField(e.GetZulField(feld))))
            {
                e.FilterValue = e.GetValueForField(feld);
                ausgewaehlteKnoten.Add(e);
            }

            return ausgewaehlteKnoten;
        }

        /// <summary>
        /// Gibt alle Knoten zurück die in dem jeweilig übergebenem Feld einen Grenzwert erreichen oder überschreiten.
        /// </summary>
        /// <param name="feld">Das ausgewählte Stau <see cref="LzKnotenStauEreignis.StauFeld"/>.</param>
        /// <param name="grenzwert">Double Array, wobei [0] der Grenzwert ist, der erreicht sein muss.</param>
        /// <returns>Eine Liste der <see cref="LzKnotenStauEreignis"/> mit Grenzwerten für das angebene Stau <see cref="LzKnotenStauEreignis.StauFeld"/>.</returns>
        private List<LzKnotenStauEreignis> GetAlleKnotenMitFeldGrenzwert(LzKnotenStauEreignis.StauFeld feld, double[] grenzwert)
        {
            List<LzKnotenStauEreignis> ret = new List<LzKnotenStauEreignis>();

            // Inclusive limit: with grenzwert[0] = 3, nodes with the value 3 or more are kept.
            // Only index 0 is read; the array must have at least one element.
            foreach (var v in ereignisse)
            {
                var val = v.GetValueForField(feld);
                if (val >= grenzwert[0])
                {
                    v.FilterValue = val;
                    ret.Add(v);
                }
            }
            return ret;
        }

        /// <summary>
        /// Gibt die passenden Werte für <paramref name="knoten"/> aus der Tabelle zurück.
        /// </summary>
        /// <param name="knoten">Der an dem geklickt wurde.</param>
        /// <returns>Die Daten für den knoten.</returns>
        public LzKnotenStauEreignis GetLzDatenFuerKnoten(KnotenDO knoten) => ereignisse.FirstOrDefault(e => e.GetName().Equals(knoten.Name));

        /// <summary>
        /// Erstellt eine Liste aufgrund <see cref="ereignisse"/> und der Thematyp Regel: <see cref="GetKnotenMitFeldZulWert"/>
        /// Oder der Thematyp Regel: <see cref="GetAlleKnotenMitFeldGrenzwert"/>.
        /// </summary>
        /// <param name="feld">Das Feld das eingeschränkt wird.</param>
        /// <param name="grenzwert">Wert auf welchen das jeweilige Feld gefiltert werden soll.</param>
        /// <param name="useZulValue">Wenn die Zulässigen Werte benutzt werden sollen.</param>
        /// <returns>Eine Liste der <see cref="LzKnotenStauEreignis"/></returns>
        public List<LzKnotenStauEreignis> GetAlleKnotenMitFeldGrenzwert(LzKnotenStauEreignis.StauFeld feld, double[] grenzwert,
            bool useZulValue)
        {
            // With permitted values the limit array is ignored entirely.
            if (!useZulValue)
                return GetAlleKnotenMitFeldGrenzwert(feld, grenzwert);
            return GetKnotenMitFeldZulWert(feld);
        }

        /// <summary>
        /// Führt eine Datenbankabfrage <see cref="GipsResultDBReader.ExecuteQueryForAll"/> aus, die den maximal
        /// auftretenden Wert der zum Thema gehörenden Spalte(n) berechnet und in <see cref="LzThema.EinschraenkungMaxWert"/> speichert.
        /// </summary>
        /// <param name="thema"></param>
        public void InitMaxOccuringValues(ref LzThema thema)
        {
            // The theme is stored in a field because the row callback has no other way to reach
            // it; it must be set before the query runs.
            _thema = thema;

            // Counts are rounded to 0 decimals, everything else to 2. HundV and Volumen select two
            // columns, which fill index 0 and 1 of EinschraenkungMaxWert.
            var colName = "select round(";
            GipsResultDBReader reader = new GipsResultDBReader();
            reader.onRowRead += RowCallbackMaxOccuringValue;

            switch (thema.Typ)
            {
                case ThemaTyp.Anzahl:
                    if (thema.IsUeberstauThema)
                        colName += "max(ANZAHLUEBERSTAU), 0)";
                    else
                        colName += "max(ANZAHLEINSTAU), 0)";
                    break;

                case ThemaTyp.Haeufigkeit:
                    if (thema.IsUeberstauThema)
                        colName += "max(HAEUFIGKEITUEBERSTAU), 2)";
                    else
                        colName += "max(HAEUFIGKEITEINSTAU), 2)";
                    break;

                case ThemaTyp.Dauer:
                    if (thema.IsUeberstauThema)
                        colName += "max(MITTELUEBERSTAUDAUER), 2)";
                    else
                        colName += "max(MITTELEINSTAUDAUER), 2)";
                    break;
                case ThemaTyp.HundV:
                    colName += "max(HAEUFIGKEITUEBERSTAU), 2), round(max(maxueberstauvolumen), 2)";
                    break;
                case ThemaTyp.Volumen:
                    colName += "max(mittelueberstauvolumen), 2), round(max(maxueberstauvolumen), 2)";
                    break;
                default:
                    throw new ArgumentOutOfRangeException("typ");
            }

            // Always the overflow table, also for backwater themes, since the backwater columns
            // live in the same table.
            colName += " from lzknotenueberstau2;";

            // Runs against every result database; each returned row overwrites the maxima, so the
            // last database read wins.
            reader.ExecuteQueryForAll(colName);
        }

        private void RowCallbackMaxOccuringValue(System.Data.Common.DbDataReader reader)
        {
            var things = new object[reader.FieldCount];
            try
            {
                var numEntries = reader.GetValues(things);
                // Only the two-column types need the second maximum.
                if (_thema.Typ == ThemaTyp.HundV || _thema.Typ == ThemaTyp.Volumen)
                    _thema.NeedsSecondMaxwert = true;
                for (int i = 0; i < numEntries; i++)
                {
                    // Values that are neither double nor int, such as DBNull when the table is
                    // empty, leave the previous entry unchanged.
                    if (things[i] is double)
                        _thema.EinschraenkungMaxWert[i] = (double) things[i];
                    else if (things[i] is int)
                        _thema.EinschraenkungMaxWert[i] = (int) things[i];
                }
            }
            catch (Exception)
            {
                // Any read error resets all maxima to 0.
                for (int i = 0; i < _thema.EinschraenkungMaxWert.Length; i++)
                    _thema.EinschraenkungMaxWert[i] = 0;
            }
        }

        /// <summary>
        /// Klasse um die Result Datenbanken auszulesen.
        /// </summary>
        private class GipsResultDBReader
        {
            public delegate void OnRowRead(System.Data.Common.DbDataReader reader);

            public delegate void BeforeQueryTable(string resultDatabaseName);

            public BeforeQueryTable beforeQueryTable;
            public OnRowRead onRowRead;
            private readonly IViewerManagerEx _viewerInterface;
            /// <summary>
            /// Führt eine SQL Abfrage auf der Result Datenbank durch.
            /// </summary>
            /// <param name="rdbname">Dateiname der Datenbank in welcher die Abfrage gemacht wird.</param>
            /// <param name="query">Die Query.</param>
            /// <returns>Wenn die Abfrage funktioniert hat true, sonst false.</returns>
            public bool ExecuteQuery(string rdbname, string query)
            {
                bool ret = false;

                // The static ViewerManager of the outer class is used, not the private field,
                // which is never assigned.
                if (ViewerManager != null)
                {
                    // Finde die Result Datenbank
                    var db =
                        (ResultDatabase)ViewerManager.ResultDatabaseList.FirstOrDefault(rdb => rdb.Dateiname == rdbname);
                    if (db != null)
                        ret = ExecuteQuery(db, query);
                    else
                        OutputHelper.TraceError("ResultDBReader.ExecuteQuery", $"Db: {rdbname} nicht gefunden !");
                }
                else
                    OutputHelper.TraceError("ResultDBReader.ExecuteQuery", $"Viewerinterface ist NULL !!!");

                return ret;
            }

            /// <summary>
            /// Führt die Abfrage auf allen Result Datenbanken durch.
            /// </summary>
            /// <param name="query">Die Abfragestring.</param>
            /// <returns>Ob die Operation ordnungsgemäß abgeschlossen wurde oder nicht.</returns>
            public bool ExecuteQueryForAll(string query)
            {
                bool ret = true;
                // Stops at the first failing database and returns false; databases after it are
                // not queried.
                foreach (var rdb in ViewerManager.ResultDatabaseList)
                {
                    var resultDatabase = (ResultDatabase)rdb;
                    if (beforeQueryTable != null)
                        beforeQueryTable(resultDatabase.Dateiname);
                    if (!ExecuteQuery(resultDatabase, query))
                    {
                        ret = false;
                        break;
                    }
                }

                return ret;
            }

            private bool ExecuteQuery(ResultDatabase resultDatabase, string query)
            {
                bool ret = false;
                System.Data.Common.DbDataReader reader = null;
                try
                {
                    reader = resultDatabase.DataBase.ReadSelect(query);
                    // true means the query did not throw, even when the reader came back null and
                    // no rows were read.
                    ret = true;
                    if (reader != null)
                        while (reader.Read())
                            onRowRead?.Invoke(reader);
                    else
                        OutputHelper.TraceError("ResultDBReader.ExecuteQuery", "NullReferenceException reader == null");
                }
                catch (Exception ex)
                {
                    OutputHelper.TraceError("ResultDBReader.ExecuteQuery", ex.Message);
                }
                finally
                {
                    // Closes the reader also after an exception in a row callback.
                    reader?.Close();
                }

                return ret;
            }
        }

        #endregion Methods
    }
}
