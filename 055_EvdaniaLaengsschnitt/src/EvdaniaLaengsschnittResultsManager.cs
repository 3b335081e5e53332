/*
 * Loads longitudinal-section results from every defined result database and serves them per edge
 * or node as maps from run number to value. ReadResults fixes the order of work: pipe results
 * first, then special-structure results, then water levels. The cumulative flow times for each run
 * are calculated only after all edge results are in. Each query step walks the databases returned
 * by GetDefinedResultDBs, skips entries with an empty path, runs SQL through the injected
 * ISqlLaengsschnittResultAccessor and appends the rows into one shared
 * EvdaniaLaengsschnittResults. The Get methods read from that store, so they return empty maps
 * until ReadResults has finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Evdania.Extran.Data.DataObjects;
using Evdania.Laengsschnitt.Drawing;

namespace Evdania.Laengsschnitt
{
    internal class EvdaniaLaengsschnittResultsManager
    {
        private readonly EvdaniaLaengsschnittResults Results;
        private readonly GipsLaengsschnittDOWrapper Laengsschnitt;
        private readonly ISqlLaengsschnittResultAccessor SqlResultAccessor;


        public EvdaniaLaengsschnittResultsManager(GipsLaengsschnittDOWrapper laengsschnitt, ISqlLaengsschnittResultAccessor sqlResultAccessor)
        {
            Laengsschnitt = laengsschnitt;
            SqlResultAccessor = sqlResultAccessor;
            // The store is created once per manager, so calling ReadResults a second time appends
            // the same rows again.
            Results = new EvdaniaLaengsschnittResults(this.Laengsschnitt.Inner);
        }

        public async Task ReadResults()
        {
            // Pipe rows are added before special-structure rows, so when a name appears in both,
            // the name lookups find the pipe row.
            await QueryRohrResults().ConfigureAwait(false);
            await QueryKanteSonderbauwerkResults();
            await QueryWasserstaende();

            // Cumulative times are calculated only for runs with a non-empty database path, the
            // same filter the queries use.
            var resultDbs = Laengsschnitt.GetDefinedResultDBs();
            foreach (KeyValuePair<int, string> res in resultDbs)
            {
                if (!string.IsNullOrEmpty(res.Value))
                {
                    CalculateCumulFliesszeiten(res.Key);
                }
            }
        }

        /// <summary>
        /// Builds a map from run number to the chosen column's value. GetRohrResultsAll returns at
        /// most one result per run, so keys do not collide while RechenlaufNr equals the run key
        /// the result was stored under.
        /// </summary>
        public Dictionary<int, double> GetRohrResults(KanteDO kante, EEvdaniaLaengsschnittColumns col)
        {
            var results = new Dictionary<int, double>();
            foreach (var result in Results.GetRohrResultsAll(kante))
            {
                results.Add(result.RechenlaufNr, result.GetColValue(col));
            }
            return results;
        }

        /// <summary>
        /// Same mapping for node water levels; passing an edge column throws
        /// InvalidOperationException from GetColValue.
        /// </summary>
        public Dictionary<int, double> GetWasserstaendeAll(KnotenDO knoten, EEvdaniaLaengsschnittColumns col)
        {
            var results = new Dictionary<int, double>();
            foreach (var result in Results.GetWasserstaendeAll(knoten))
            {
                results.Add(result.RechenlaufNr, result.GetColValue(col));
            }
            return results;
        }

        private async Task QueryWasserstaende()
        {
            var resultDbs = Laengsschnitt.GetDefinedResultDBs();
            foreach (KeyValuePair<int, string> resultDb in resultDbs)
            {
                if (!string.IsNullOrEmpty(resultDb.Value))
                {
                    string query;
                    // Chooses the query shape: a database with an EXTRAN program entry is joined
                    // with TROCKENWETTERWERTHALTUNGEN_EXT2, and for any other database the last
                    // four columns are literal zeros.
                    var containsResults = await SqlResultAccessor.ContainsExtranResult(resultDb.Value);
                    if (!containsResults)
                    {
                        // Both queries return the same ten columns in the same order because the
                        // accessor reads them by position: columns 1 to 4 hold levels and relative
                        // levels oben and unten, column 5 the edge name, and columns 6 to 9 the
                        // extra values.
                        query = "select id, wasserstandoben, wasserstandunten, relativoben, relativunten, kante, 0, 0, 0, 0 from lau_max_el where kante in (" +
                                EvdaniaLaengsschnittResultDBReader.CreateSQLInString(Laengsschnitt.Pfad.Kantenliste.ToList()) + ")";
                    }
                    else
                    {
                        query = "select id, lau.wasserstandoben, lau.wasserstandunten, lau.relativoben, lau.relativunten, lau.kante, twh.relativoben, twh.relativunten, twh.wasserstandoben, twh.wasserstandunten from lau_max_el lau left join TROCKENWETTERWERTHALTUNGEN_EXT2 twh on twh.name = lau.kante where kante in (" +
                                EvdaniaLaengsschnittResultDBReader.CreateSQLInString(Laengsschnitt.Pfad.Kantenliste.ToList()) + ")";
                    }
                    // The accessor has already split each returned row into two node results, one
                    // for each end of the edge.
                    var results = await SqlResultAccessor.GetWasserstandResultsAsync(resultDb.Key, resultDb.Value, query);
                    foreach (var evdaniaAbflussResult in results)
                    {
                        Results.AddWasserstandResultForRechenlauf(resultDb.Key, resultDb.Value, evdaniaAbflussResult);
                    }
                }
            }
        }

        private async Task QueryRohrResults()
        {
            // Returns only pipes on the path that have a lau_max_el row. Columns 6 and 7 are pipe
            // length divided by the full and trocken velocities: NULLIF turns a zero velocity into
            // NULL, and COALESCE then turns the result into 0. Example: length 50 and velocity 2
            // give 25, and velocity 0 gives 0.
            var query = "select rohr.id, lau_max_el.geschwindigkeit, lau_max_el.durchfluss, twh.geschwindigkeittrocken, twh.durchflusstrocken, rohr.name, " +
						"COALESCE(rohr.laenge / nullif(twh.GESCHWINDIGKEITVOLLFUELLUNG, 0), 0), COALESCE(rohr.laenge / nullif(twh.GESCHWINDIGKEITTROCKEN, 0), 0) " +
                        "from rohr " +
                        "inner join lau_max_el on rohr.name = lau_max_el.kante " +
                        "left join (select rohr.NAME, SCHACHTOBEN, SCHACHTUNTEN, GEOMETRIE1*1000 PROFILHOEHE_MM, DURCHFLUSSVOLLFUELLUNG, GESCHWINDIGKEITVOLLFUELLUNG, DURCHFLUSSTROCKEN, GESCHWINDIGKEITTROCKEN," +
                        " (SELECT WASSERSTANDTROCKEN-SOHLHOEHE FROM SCHACHT WHERE NAME = ROHR.SCHACHTOBEN) RELATIVOBEN, (SELECT WASSERSTANDTROCKEN-SOHLHOEHE FROM SCHACHT WHERE NAME = ROHR.SCHACHTUNTEN) RELATIVUNTEN, " +
                        "(SELECT GELAENDEHOEHE - WASSERSTANDTROCKEN FROM SCHACHT WHERE NAME = ROHR.SCHACHTOBEN) WASSERUNTERGOKOBEN, (SELECT GELAENDEHOEHE - WASSERSTANDTROCKEN FROM SCHACHT WHERE NAME = ROHR.SCHACHTUNTEN) WASSERUNTERGOKUNTEN, " +
                        "(SELECT WASSERSTANDTROCKEN FROM SCHACHT WHERE NAME = ROHR.SCHACHTOBEN) WASSERSTANDOBEN, (SELECT WASSERSTANDTROCKEN FROM SCHACHT WHERE NAME = ROHR.SCHACHTUNTEN) WASSERSTANDUNTEN from ROHR) " +
                        " twh on rohr.name = twh.name " +
                        "where rohr.name in " +
                        " (" + EvdaniaLaengsschnittResultDBReader.CreateSQLInString(Laengsschnitt.Pfad.Kantenliste.ToList()) + ")";
            // The query text is built once and reused for every database.
            var resultDbs = Laengsschnitt.GetDefinedResultDBs();
            foreach (KeyValuePair<int, string> resultDb in resultDbs)
            {
                if (!string.IsNullOrEmpty(resultDb.Value))
                {
                    var results = await SqlResultAccessor.GetRohrResultsAsync(resultDb.Key, resultDb.Value, query).ConfigureAwait(false);
                    foreach (var evdaniaRohrResult in results)
                    {
                        Results.AddKanteResultForRechenlauf(resultDb.Key, resultDb.Value, evdaniaRohrResult);
                    }
                }
            }
        }

        private async Task QueryKanteSonderbauwerkResults()
        {
            // This query has no path filter, so every row flagged IstSonderbauwerk is loaded, and
            // the later name lookups pick only those on the path. These rows carry no single-edge
            // times, so they add 0 to the cumulative sums.
            var query = "select id, geschwindigkeit, durchfluss, kante from lau_max_el where IstSonderbauwerk = 1";
            var resultDbs = Laengsschnitt.GetDefinedResultDBs();
            foreach (KeyValuePair<int, string> resultDb in resultDbs)
            {
                if (!string.IsNullOrEmpty(resultDb.Value))
                {
                    var results = await SqlResultAccessor.GetSonderbauwerkResultsAsync(resultDb.Key, resultDb.Value, query).ConfigureAwait(false);
                    foreach (var evdaniaRohrResult in results)
                    {
                        Results.AddKanteResultForRechenlauf(resultDb.Key, resultDb.Value, evdaniaRohrResult);
                    }
                }
            }
        }

        /// <summary>
        /// Walks the path edges in Kantenliste order and writes running sums of the single-edge
        /// times into tTrocken and tVoll. Edges without a result in this run are skipped and the
        /// sum carries on. Example: tTrockenEinzel values of 10, none and 5 for edges A, B and C
        /// give A=10 and C=15. The run must have an entry in KantenResults, otherwise the indexer
        /// throws KeyNotFoundException.
        /// </summary>
        private void CalculateCumulFliesszeiten(int rlNum)
        {
            var tVollCumul = default(double);
            var tTrockenCumul = default(double);
            var rohre = Results.KantenResults[rlNum];
            foreach (var rohrName in this.Laengsschnitt.Pfad.Kantenliste)
            {
                // Find takes the first result with this name, so when names repeat, only that
                // result receives cumulative values.
                var kantenResult = rohre.Find(rdb => rdb.Name == rohrName);
                if (kantenResult != null)
                {
                    tTrockenCumul += kantenResult.tTrockenEinzel;
                    tVollCumul += kantenResult.tVollEinzel;
                    kantenResult.tTrocken = tTrockenCumul;
                    kantenResult.tVoll = tVollCumul;
                }
            }
        }
    }
}
