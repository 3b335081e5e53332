/*
 * Holds query results keyed by run number (rlNum): edge results with velocity, flow and flow
 * times, and node results with water levels. The Add methods append to the list for a run and
 * create that list on first use. The GetAll methods walk every run and take the first entry whose
 * Name matches the given edge or node, so each run gives at most one result. Both result classes
 * expose their numeric fields through GetColValue, so callers can pick a value by column enum
 * instead of by field name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Laengsschnitt
{
    internal class EvdaniaLaengsschnittResults
    {
        /// <summary>
        /// Keyed by run number; each run's list can mix pipe and special-structure results, kept in
        /// the order they were added.
        /// </summary>
        public Dictionary<int, List<EvdaniaLaengsschnittKanteResult>> KantenResults;
        public Dictionary<int, List<EvdaniaLaengsschnittKnotenResult>> KnotenResults;
        private readonly GipsLaengsschnittDO _laengsschnitt;

        public EvdaniaLaengsschnittResults(GipsLaengsschnittDO laengsschnitt)
        {
            KantenResults = new Dictionary<int, List<EvdaniaLaengsschnittKanteResult>>();
            KnotenResults = new Dictionary<int, List<EvdaniaLaengsschnittKnotenResult>>();
            _laengsschnitt = laengsschnitt;
        }

        /// <summary>
        /// Appends to the list of run rlNum, or creates a one-element list on the first call for
        /// that run; names are not checked for duplicates.
        /// </summary>
        public void AddWasserstandResultForRechenlauf(int rlNum, string resultDb, EvdaniaLaengsschnittKnotenResult knotenResult)
        {
            if (KnotenResults.ContainsKey(rlNum))
            {
                KnotenResults[rlNum].Add(knotenResult);
            }
            else
            {
                var lst = new List<EvdaniaLaengsschnittKnotenResult>() {knotenResult};
                KnotenResults.Add(rlNum, lst);
            }
        }

        /// <summary>
        /// New runs get a EvdaniaLaengsschnittKantenResults list, so HasKante is available on
        /// lists created here.
        /// </summary>
        public void AddKanteResultForRechenlauf(int rlNum, string resultDb, EvdaniaLaengsschnittKanteResult kanteResult)
        {
            if (KantenResults.ContainsKey(rlNum))
            {
                // An existing list gets the result appended without a name check, so a later
                // lookup by name finds whichever result was added first.
                KantenResults[rlNum].Add(kanteResult);
            }
            else
            {
                var lst = new EvdaniaLaengsschnittKantenResults() { kanteResult };
                KantenResults.Add(rlNum, lst);
            }
        }

        /// <summary>
        /// Scans every run's list and takes the first edge result whose Name equals kante.Name;
        /// runs without a match add nothing. The list follows dictionary enumeration order.
        /// Example: runs 1 and 2 each hold a result named K7 and run 3 has none, so two entries
        /// come back.
        /// </summary>
        public List<EvdaniaLaengsschnittKanteResult> GetRohrResultsAll(KanteDO kante)
        {
            var results = new List<EvdaniaLaengsschnittKanteResult>();
            foreach (var kanteResultss in KantenResults)
            {
                var res = kanteResultss.Value.Find(res => res.Name == kante.Name);
                if (res != null)
                {
                    results.Add(res);
                }
            }
            return results;
        }

        /// <summary>
        /// Same lookup for node results by knoten.Name; where a shaft name was added more than once
        /// for a run, only the first one added is returned.
        /// </summary>
        public List<EvdaniaLaengsschnittKnotenResult> GetWasserstaendeAll(KnotenDO knoten)
        {
            var results = new List<EvdaniaLaengsschnittKnotenResult>();
            foreach (var kanteResultss in KnotenResults)
            {
                var res = kanteResultss.Value.Find(res => res.Name == knoten.Name);
                if (res != null)
                {
                    results.Add(res);
                }
            }
            return results;
        }

    }

    public class EvdaniaLaengsschnittKantenResults : List<EvdaniaLaengsschnittKanteResult>
    {
        /// <summary>
        /// True as soon as any element has exactly this Name; an empty list gives false.
        /// </summary>
        public bool HasKante(string kantenName)
        {
            if (this.Any(kante => kante.Name == kantenName)) return true;
            return false;
        }
    }

    /// <summary>
    /// One edge's values for one run; tTrocken and tVoll are not set when the object is built but
    /// are filled in later as running sums of the single-edge times.
    /// </summary>
    public class EvdaniaLaengsschnittKanteResult
    {
        public int Id;
        public string Name;
        public int RechenlaufNr;
        public double vMax;
        public double qMax;
        public double vTrocken;
        public double qTrocken;
        public double tVollEinzel;
        public double tTrockenEinzel;
        public double tVoll;
        public double tTrocken;

        /// <summary>
        /// Get Value by tabellenColumn
        /// </summary>
        public double GetColValue(EEvdaniaLaengsschnittColumns col)
        {
            // Maps a column enum to the matching field; node columns such as WasserstandAbsolut
            // reach default and throw InvalidOperationException.
            switch (col)
            {
                case EEvdaniaLaengsschnittColumns.vMax:
                    return this.vMax;
                case EEvdaniaLaengsschnittColumns.qMax:
                    return this.qMax;
                case EEvdaniaLaengsschnittColumns.vTrocken:
                    return this.vTrocken;
                case EEvdaniaLaengsschnittColumns.qTrocken:
                    return this.qTrocken;
                case EEvdaniaLaengsschnittColumns.tVollEinzel:
                    return this.tVollEinzel;
                case EEvdaniaLaengsschnittColumns.tTrockenEinzel:
                    return this.tTrockenEinzel;
                case EEvdaniaLaengsschnittColumns.tVoll:
                    return this.tVoll;
                case EEvdaniaLaengsschnittColumns.tTrocken:
                    return this.tTrocken;
                default:
                    throw new InvalidOperationException();
            }
        }
    }

    /// <summary>
    /// The four Wasserstand values of one node for one run, matched to callers by Name.
    /// </summary>
    public class EvdaniaLaengsschnittKnotenResult
    {
        public int RechenlaufNr;
        public string Name;
        public double WasserstandAbsolut;
        public double WasserstandRelativ;
        public double WasserstandTrockenAbsolut;
        public double WasserstandTrockenRelativ;


        /// <summary>
        /// Get Value by tabellenColumn
        /// </summary>
        public double GetColValue(EEvdaniaLaengsschnittColumns col)
        {
            // Handles only the four Wasserstand columns; any edge column throws
            // InvalidOperationException.
            switch (col)
            {
                case EEvdaniaLaengsschnittColumns.WasserstandAbsolut:
                    return this.WasserstandAbsolut;
                case EEvdaniaLaengsschnittColumns.WasserstandRelativ:
                    return this.WasserstandRelativ;
                case EEvdaniaLaengsschnittColumns.WasserstandTrockenAbsolut:
                    return this.WasserstandTrockenAbsolut;
                case EEvdaniaLaengsschnittColumns.WasserstandTrockenRelativ:
                    return this.WasserstandTrockenRelativ;
                default:
                    throw new InvalidOperationException();
            }
        }
    }
}
