/*
 * Pairs GipsEinzugsflaecheDO objects with RohrDO objects by the straight-line distance between
 * each one's 2D point, counting only pairs within a fixed limit. FindHFAssignmentPartner builds a
 * mutual nearest-neighbour pairing: distances in both directions go into DistanceMatrix2d, a pair
 * is kept only when each side is the other's closest, and matched items are removed before it
 * recurses on the rest. FindEFAssignmentPartner instead gives each GipsEinzugsflaecheDO its
 * closest RohrDO, so one RohrDO may serve many. Both paths first run the GipsEinzugsflaecheDO
 * point calculation, which validates the input, clears each Haltung and records the object in
 * Updated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;
using Teigha.DatabaseServices;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Einzugsflaechen;
using Evdania.IO.Logger;
using Bricscad.ApplicationServices;
using Evdania.Gips.Core.Interface.EPS.SewerCommands;


namespace Evdania.Gips
{
    /// <summary>
    /// Holds the distance limit and project that both assignment methods share; Updated keeps
    /// growing across calls on one instance.
    /// </summary>
    internal class EfZuordnungsBuilder
    {
        /// <summary>
        /// Only its Netz.AcadDatabase is read, to compute the GipsEinzugsflaecheDO points.
        /// </summary>
        private GipsProject _project;
        /// <summary>
        /// Gets each GipsEinzugsflaecheDO passed through the point calculation, appended on every
        /// call, so an object seen in several recursive passes can appear more than once.
        /// </summary>
        private List<GipsEinzugsflaecheDO> _updated;
        internal List<GipsEinzugsflaecheDO> Updated { get => _updated; }

        /// <summary>
        /// Upper bound on distance: the mutual pairing requires distances strictly below it, while
        /// FindEFAssignmentPartner also accepts a distance equal to it.
        /// </summary>
        private readonly double _assignWithinDistance;
        private readonly Document _doc;
        private readonly string _forLayerName;
        private readonly bool _nurUnzugeordneteEF;
        private Dictionary<GipsEinzugsflaecheDO, Point2d> berSchwerpunkte;
        private Dictionary<RohrDO, Point2d> schwerpunkteHaltungen;

        public EfZuordnungsBuilder(GipsProject project, Document doc, string layerName, double assignWithinDistance,
                                   bool nurUnzugeordneteEF)
        {
            _assignWithinDistance = assignWithinDistance;
            _updated = new List<GipsEinzugsflaecheDO>();
            _forLayerName = layerName;
            _doc = doc;
            _nurUnzugeordneteEF = nurUnzugeordneteEF;
            _project = project;
        }

        /// <summary>
        /// Returns a point per GipsEinzugsflaecheDO under a document lock and transaction; objects
        /// whose point cannot be computed are logged and left out of the result, yet still have
        /// Haltung cleared and are added to Updated.
        /// </summary>
        private Dictionary<GipsEinzugsflaecheDO, Point2d> BerechneSchwerpunkte(List<GipsEinzugsflaecheDO> einzugsflaechen)
        {
            Dictionary<GipsEinzugsflaecheDO, Point2d> berSchwerpunkte = new Dictionary<GipsEinzugsflaecheDO, Point2d>();
            using (_doc.LockDocument())
            {
                using (Transaction trans = _doc.Database.TransactionManager.StartTransaction())
                {
                    // Both checks throw inside the using blocks, so the transaction is disposed
                    // without Commit and no object's Haltung has been cleared yet.
                    if (einzugsflaechen.Count == 0)
                    {
                        throw new EFZuordnungEmptyInputException();
                    }

                    if (!CmdEFVerschneidung.CheckEntitiesForVerschneidung(einzugsflaechen))
                    {
                        throw new EFZuordnungWrongInputException();
                    }

                    foreach (GipsEinzugsflaecheDO eof in einzugsflaechen)
                    {
                        eof.Haltung = "";
                        _updated.Add(eof);

                        Point2d? schwerpunkt = eof.GetSchwerpunkt(_project.Netz.AcadDatabase);
                        if (schwerpunkt.HasValue)
                        {
                            berSchwerpunkte.Add(eof, schwerpunkt.Value);
                        }
                        else
                        {
                            Log.Message(string.Format(Properties.Resources.EinzugsflaecheFehlerSchwerpunktBerechnung, eof.Name));
                        }
                    }
                    trans.Commit();
                }
            }
            return berSchwerpunkte;
        }
         
        /// <summary>
        /// Uses each RohrDO's midpoint; a RohrDO whose X or Y is NaN is skipped (double.Equals
        /// treats NaN as equal to NaN, so this test works where == would not). A RohrDO listed
        /// twice makes Add throw.
        /// </summary>
        private Dictionary<RohrDO, Point2d> BerechneSchwerpunkte(List<RohrDO> haltungen)
        {
            Dictionary<RohrDO, Point2d> result = new Dictionary<RohrDO, Point2d>();
            haltungen.ForEach(haltung => {
                Point2d mittelpunkt = haltung.GetGeometrischerMittelpunkt();
                if (!mittelpunkt.X.Equals(Double.NaN) && !mittelpunkt.Y.Equals(Double.NaN))
                {
                    result.Add(haltung, new Point2d(mittelpunkt.X, mittelpunkt.Y));
                }
            });

            return result;
        }

        /// <summary>
        /// Fills the matrix with one entry per pair of a RohrDO that has a midpoint and a
        /// GipsEinzugsflaecheDO that has a point, looping over RohrDO first; a duplicate pair
        /// throws in Add.
        /// </summary>
        private DistanceMatrix2d CalculateDistancesFromHaltungen(List<RohrDO> haltungen, Dictionary<GipsEinzugsflaecheDO, Point2d> berechneteFlaechenschwerpunkte, Dictionary<RohrDO, Point2d> flaechenSchwerpunkteHaltungen)
        {
            DistanceMatrix2d resultDistancesFromHaltungen = new DistanceMatrix2d();

            haltungen.ForEach(haltung => {
                // Für jede Haltung bestimme die Distanz zu allen Flächen und schreibe diese in die Distanzmatrix
                if (flaechenSchwerpunkteHaltungen.ContainsKey(haltung))
                {
                    Point2d haltungsMittelpunktPointF = flaechenSchwerpunkteHaltungen[haltung];

                    berechneteFlaechenschwerpunkte.ToList().ForEach(schwerpunktKVP => {
                        double dist = schwerpunktKVP.Value.GetDistanceTo(new Point2d(haltungsMittelpunktPointF.X, haltungsMittelpunktPointF.Y));
                        resultDistancesFromHaltungen.Add(haltung, schwerpunktKVP.Key, dist);
                    });
                }
            });

            return resultDistancesFromHaltungen;
        }

        /// <summary>
        /// Yields the same pairs and distances as CalculateDistancesFromHaltungen, looping over the
        /// GipsEinzugsflaecheDO points first; its matrix feeds the per-area lookup QueryMinHid.
        /// </summary>
        private DistanceMatrix2d CalculateDistancesFromFlaechen(List<RohrDO> haltungen, Dictionary<GipsEinzugsflaecheDO, Point2d> berechneteFlaechenschwerpunkte, Dictionary<RohrDO, Point2d> flaechenSchwerpunkteHaltungen)
        {
            DistanceMatrix2d resultDistancesFromFlaechen = new DistanceMatrix2d();

            berechneteFlaechenschwerpunkte.ToList().ForEach(schwerpunktKVP => {
                Point2d schwerpunktFlaeche = schwerpunktKVP.Value;

                // Berechne alle Distanzen der Flächen an den Haltungen
                haltungen.ToList().ForEach(haltung => {
                    if (flaechenSchwerpunkteHaltungen.ContainsKey(haltung))
                    {
                        Point2d haltungsMittelpunktPointF = flaechenSchwerpunkteHaltungen[haltung];

                        double dist = schwerpunktFlaeche.GetDistanceTo(new Point2d(haltungsMittelpunktPointF.X, haltungsMittelpunktPointF.Y));
                        resultDistancesFromFlaechen.Add(haltung, schwerpunktKVP.Key, dist);
                    }
                });
            });

            return resultDistancesFromFlaechen;
        }

        /// <summary>
        /// Mutates both lists, removing matched items. Passing precomputed points skips
        /// BerechneSchwerpunkte for the first pass only, so that pass does no validation, Haltung
        /// clearing or Updated entry; the recursive call always recomputes.
        /// </summary>
        public Dictionary<GipsEinzugsflaecheDO, RohrDO> FindHFAssignmentPartner(
                List<RohrDO> haltungen,
                List<GipsEinzugsflaecheDO> einzugsflaechen,
                Dictionary<GipsEinzugsflaecheDO, Point2d> berSchwerpunkte = null,
                Dictionary<RohrDO, Point2d> schwerpunkteHaltungen = null)
        {
            if (berSchwerpunkte == null)
            {
                berSchwerpunkte = BerechneSchwerpunkte(einzugsflaechen);
            }
            Dictionary<GipsEinzugsflaecheDO, Point2d> berechneteFlaechenschwerpunkte = berSchwerpunkte;

            if (schwerpunkteHaltungen == null)
            {
                schwerpunkteHaltungen = BerechneSchwerpunkte(haltungen);
            }
            Dictionary<RohrDO, Point2d> flaechenSchwerpunkteHaltungen = schwerpunkteHaltungen;

            // Example with a limit of 10: P1 is 3 from A and 9 from B, P2 is 5 from A and 7 from
            // B. A picks P1 and P1 picks A, so A–P1 is kept; P2 picks A, which picked P1, so B–P2
            // waits. The recursive pass without P1 and A then pairs B with P2.
            DistanceMatrix2d resultDistancesFromHaltungen = CalculateDistancesFromHaltungen(haltungen, berechneteFlaechenschwerpunkte, flaechenSchwerpunkteHaltungen);
            DistanceMatrix2d resultDistancesFromFlaechen = CalculateDistancesFromFlaechen(haltungen, berechneteFlaechenschwerpunkte, flaechenSchwerpunkteHaltungen);

            // Für jede Haltung die nächste Einzugsfläche finden
            Dictionary<RohrDO, GipsEinzugsflaecheDO> haltungenPerFlaeche = haltungen
                .ToDictionary(haltung => haltung, haltung => resultDistancesFromHaltungen.QueryMinOid(haltung, _assignWithinDistance));

            // Keys are exactly the GipsEinzugsflaecheDO with a point, which covers every area the
            // matrix can return, so the partner lookup below cannot miss; a null value means no
            // RohrDO lies within the limit.
            Dictionary<GipsEinzugsflaecheDO, RohrDO> flaechenPerHaltung = berechneteFlaechenschwerpunkte.ToList()
                .ToDictionary(flaeche => flaeche.Key, flaeche => resultDistancesFromFlaechen.QueryMinHid(flaeche.Key, _assignWithinDistance));

            // Nur die Einzugsflächen zurückgeben, die eine tatsächliche gegenseitige Zuordnung hatten
            Dictionary<GipsEinzugsflaecheDO, RohrDO> zuweisungsErgebnis = new Dictionary<GipsEinzugsflaecheDO, RohrDO>();

            // A RohrDO's chosen area is kept only when that area chose the same RohrDO back.
            foreach (KeyValuePair<RohrDO, GipsEinzugsflaecheDO> haltungFlaecheKVP in haltungenPerFlaeche)
            {
                if (haltungFlaecheKVP.Value != null)  // Haltung hat MInDist-Flächenpartner
                {
                    RohrDO haltungFlaechenPartner = flaechenPerHaltung[haltungFlaecheKVP.Value];
                    if (haltungFlaechenPartner != null && haltungFlaechenPartner == haltungFlaecheKVP.Key)    // Flächenpartner hat MinDist-Haltung
                        zuweisungsErgebnis.Add(haltungFlaecheKVP.Value, haltungFlaechenPartner);
                }
            }

            // Wenn dieses Zuweisungsergebnis nicht leer ist, 
            // kann durch die Entfernung der bereits zugewiesenen Haltungen und Einzugsflächen ein zweiter Zuweisungsdurchgang vorgenomment werden
            if (zuweisungsErgebnis.Count != 0)
            {
                // Recursion stops once a pass finds no pair or either list is empty; each pass
                // that recurses has removed at least one item from each list, so it terminates.
                haltungen.RemoveAll(h => zuweisungsErgebnis.ContainsValue(h));
                einzugsflaechen.RemoveAll(ezf => zuweisungsErgebnis.ContainsKey(ezf));
                if (haltungen.Count != 0 && einzugsflaechen.Count != 0)
                {
                    // Aktuelles Zuweisungsergebnis in den zweiten Durchlauf einbeziehen
                    foreach (KeyValuePair<GipsEinzugsflaecheDO, RohrDO> zuweisung in FindHFAssignmentPartner(haltungen, einzugsflaechen))
                    {
                        zuweisungsErgebnis.Add(zuweisung.Key, zuweisung.Value);
                    }
                }
            }

            return zuweisungsErgebnis;
        }

        /// <summary>
        /// Returns, per GipsEinzugsflaecheDO, the result for its closest RohrDO at a distance of at
        /// most the limit; those with no RohrDO in range are absent. Unlike
        /// FindHFAssignmentPartner, the lists are not changed and many areas may map to one RohrDO.
        /// </summary>
        public Dictionary<GipsEinzugsflaecheDO, EFZuordnungResult> FindEFAssignmentPartner(
               List<RohrDO> haltungen,
               List<GipsEinzugsflaecheDO> einzugsflaechen)
        {
            Dictionary<GipsEinzugsflaecheDO, Point2d> berSchwerpunkte = BerechneSchwerpunkte(einzugsflaechen);
            Dictionary<GipsEinzugsflaecheDO, EFZuordnungResult> result = new Dictionary<GipsEinzugsflaecheDO, EFZuordnungResult>();

            foreach (RohrDO haltung in haltungen)
            {
                Point2d mittelpunkt = haltung.GetGeometrischerMittelpunkt();
                // NaN midpoints are skipped the same way as in the RohrDO point calculation.
                if (!mittelpunkt.X.Equals(Double.NaN) && !mittelpunkt.Y.Equals(Double.NaN))
                {
                    Point2d haltungMittelpunkt = new Point2d(mittelpunkt.X, mittelpunkt.Y);

                    // Berechne alle in Frage kommenden Flächen, gruppiere sie nach den Flächen, 
                    // nimm diejenigen mit den kleinsten Distanzen und gib sie als als Ergebnis zurück
                    foreach (IGrouping<GipsEinzugsflaecheDO, EFZuordnungResult> erg in 
                            berSchwerpunkte.Select(schwerpunktKVP => new { schwerpunktKVP, calculatedDistance = schwerpunktKVP.Value.GetDistanceTo(haltungMittelpunkt) })
                                .Where(t => t.calculatedDistance <= _assignWithinDistance)
                                .GroupBy(t => t.schwerpunktKVP.Key, t => new EFZuordnungResult(haltung.Id, t.schwerpunktKVP.Key, t.calculatedDistance))
                                .ToList())
                    {
                        // Point keys are unique, so each group holds this RohrDO's single result
                        // for that GipsEinzugsflaecheDO.
                        EFZuordnungResult minResult = erg.Min();
                        if (result.ContainsKey(erg.Key))
                        {
                            // The stored result stays only if strictly nearer, so on a tie the
                            // later RohrDO wins. Example with a limit of 5: A is 4 from P1, then 2
                            // from P2; 4 < 2 is false, so P2 at 2 replaces P1.
                            result[erg.Key] = result[erg.Key].Entfernung < minResult.Entfernung ? result[erg.Key] : minResult;
                        }
                        else
                        {
                            result.Add(erg.Key, minResult);
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Maps each (RohrDO, GipsEinzugsflaecheDO) pair to its distance; adding the same pair
        /// twice throws.
        /// </summary>
        class DistanceMatrix2d
        {
            private readonly Dictionary<Tuple<RohrDO, GipsEinzugsflaecheDO>, double> _theDict = new Dictionary<Tuple<RohrDO, GipsEinzugsflaecheDO>, double>();
             
            public void Add(RohrDO haltung, GipsEinzugsflaecheDO ezf, double value)
            {
                _theDict.Add(new Tuple<RohrDO, GipsEinzugsflaecheDO>(haltung, ezf), value);
            }

            /// <summary>
            /// Throws KeyNotFoundException when the pair was never added.
            /// </summary>
            public double Query(RohrDO haltung, GipsEinzugsflaecheDO ezf)
            {
                return _theDict[new Tuple<RohrDO, GipsEinzugsflaecheDO>(haltung, ezf)];
            }

            /// <summary>
            /// Scans every entry for the given GipsEinzugsflaecheDO and returns the RohrDO with the
            /// smallest distance strictly below withinDistance, or null if none; among equal
            /// distances the first met in key enumeration is kept.
            /// </summary>
            public RohrDO QueryMinHid(GipsEinzugsflaecheDO ezf, double withinDistance)
            {
                double dist = double.MaxValue;
                RohrDO hid = null;
                foreach (Tuple<RohrDO, GipsEinzugsflaecheDO> k in _theDict.Keys)
                {
                    if (k.Item2 == ezf)
                    {
                        double calculatedDist = Query(k.Item1, k.Item2);
                        if (calculatedDist < dist && calculatedDist < withinDistance)
                        {
                            hid = k.Item1;
                            dist = calculatedDist;
                        }
                    }
                }
                return hid;
            }

            /// <summary>
            /// Mirror of QueryMinHid for one RohrDO, returning its nearest GipsEinzugsflaecheDO
            /// below withinDistance or null.
            /// </summary>
            public GipsEinzugsflaecheDO QueryMinOid(RohrDO haltung, double withinDistance)
            {
                double dist = double.MaxValue;
                GipsEinzugsflaecheDO oid = null;
                foreach (Tuple<RohrDO, GipsEinzugsflaecheDO> k in _theDict.Keys)
                {
                    if (k.Item1 == haltung)
                    {
                        double calculatedDist = Query(k.Item1, k.Item2);
                        if (calculatedDist < dist && calculatedDist < withinDistance)
                        {
                            oid = k.Item2;
                            dist = calculatedDist;
                        }
                    }
                }
                return oid;
            }
        }
    }
}
