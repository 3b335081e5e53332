/*
 * Gathers every edge reachable upstream or downstream of a chosen edge and adds up statistics over
 * them. Go calls CollectHaltungenOberhalbUnordered, which runs a breadth-first walk over the
 * project's edge list to get the set of reached edges. Go then passes that same set to each
 * private Berechne method, and each method computes one field of the result object on its own. The
 * only shared state is the project passed in at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gips
{
    /// <summary>
    /// auswertungsklasse für sstatistik über unterhalb
    /// </summary>
    internal class CmdStatistikOberhalbUnterhalb
    {
        /// <summary>
        /// Project whose data supplies the full edge list for each traversal.
        /// </summary>
        GipsProject _projekt;

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="projekt">project</param>
        public CmdStatistikOberhalbUnterhalb(GipsProject projekt)
        {
            _projekt = projekt;
        }

        /// <summary>
        /// fill content of liste with haltungen upstream
        /// </summary>
        /// <param name="rohr">start pipe</param>
        /// <returns>list of upstream pipes</returns>
        public IEnumerable<KanteDO> CollectHaltungenOberhalbUnordered(KanteDO rohr, bool unterhalb)
        {
            // The full edge list is copied once, and each step of the walk scans this copy to find
            // the edges attached to a shaft.
            var collection = new List<KanteDO>();
            collection.AddRange(_projekt.Daten.GetLinkedList<KanteDO>());
            var haltungenOberhalb = new HashSet<KanteDO>();
            var schaechteQueue = new Queue<KnotenDO>();

            //vorgängerschächte der ausgesuchten haltung
            schaechteQueue.Enqueue(unterhalb ? rohr.SchachtUntenRef : rohr.SchachtObenRef);

            // Holds the edges already taken, so a loop in the network ends the walk instead of
            // running forever.
            var visited = new List<KanteDO>();
            while (schaechteQueue.Count > 0)
            {
                var knot = schaechteQueue.Dequeue();
                // Upstream, this finds the edges that end at the current shaft; downstream, it
                // finds the edges that start there.
                var haltungen = collection.Where(r => (unterhalb ? r.SchachtObenRef : r.SchachtUntenRef) == knot).ToList();
                // Taking out edges already seen means each edge moves the walk forward only once.
                // A shaft can still be queued twice, but the second time it adds no new edges.
                haltungen.RemoveAll(visited.Contains);
                // The far shaft of each new edge becomes the next point to expand, on the same
                // side the walk started.
                EnqueueRange(schaechteQueue, haltungen.Select(s => unterhalb ? s.SchachtUntenRef : s.SchachtObenRef));
                haltungenOberhalb.UnionWith(haltungen);
                visited.AddRange(haltungen);
            }

            return haltungenOberhalb;
        }

        /// <summary>
        /// calculate upstream/downstream values
        /// </summary>
        /// <param name="element">element in question</param>
        /// <param name="unterhalb">calculate for downstream elements</param>
        /// <returns> class with values </returns>
        public CmdStatistikOberhalbUnterhalbValues Go(KanteDO element, bool unterhalb = false)
        {
            var rohre = CollectHaltungenOberhalbUnordered(element, unterhalb);
            // The Min and Max calls in the Deckelhoehe calculation throw on an empty set, so when
            // no edge is reached an all-zero result is returned.
            if (!rohre.Any())
            {
                return new CmdStatistikOberhalbUnterhalbValues();
            }

            return new CmdStatistikOberhalbUnterhalbValues
            {
                Anzahl = rohre.Count(),
                AnzahlFlaechen = BerechneAnzahlFlaechen(rohre),
                Flaeche = BerechneGesamtFlaeche(rohre),
                Laenge = BerechneLaenge(rohre),
                Profilhoehe = BerechneMinMaxProfilhoehe(rohre),
                Deckelhoehe = BerechneMinMaxDeckelhoehe(rohre),
                VolumenInHaltungenUndSpeicherschaechten = BerechneVolumen(rohre),
                Trockenwetterzufluss = BerechneTWZufluss(rohre),
                Einwohner = BerechneEinwohner(rohre),
                FlaecheBef = BerechneBefFlaeche(rohre),
                FlaecheBefAbgemindert = BerechneBefFlaecheAbgemindert(rohre),
                FlaecheUnbef = BerechneUnbefFlaeche(rohre),
                FlaecheTeilbef = BerechneFlaecheTeilbef(rohre),
                FlaecheNatuerlich = BerechneFlaecheNatuerlich(rohre),
                Rohrsohle = BerechneMinMaxRohrsohle(rohre)
            };
        }

        /// <summary>
        /// queue range
        /// </summary>
        /// <param name="queue">queue</param>
        /// <param name="items">items</param>
        /// <returns>new queue</returns>
        private Queue<KnotenDO> EnqueueRange(Queue<KnotenDO> queue, IEnumerable<KnotenDO> items)
        {
            // Adds the items in order, so the walk stays breadth-first.
            foreach (var item in items)
            {
                queue.Enqueue(item);
            }

            return queue;
        }

        #region Berechnung
        private double BerechneLaenge(IEnumerable<KanteDO> rohre)
        {
            // Only edges that are RohrDO count toward length; other edge types add nothing.
            return rohre.Where(r => r is RohrDO).Cast<RohrDO>().Sum(r => r.Laenge);
        }

        private int BerechneAnzahlFlaechen(IEnumerable<KanteDO> rohre)
        {
            // Counts only the FlaecheDO entries in each edge's reference list.
            return rohre.Sum(r => r.ListRefs.Count(lr => lr is FlaecheDO));
        }

        private double BerechneGesamtFlaeche(IEnumerable<KanteDO> rohre)
        {
            // References that are not FlaecheDO count as 0, so mixed reference lists can be summed
            // directly.
            return rohre.Sum(r => r.ListRefs.Sum(lr => (lr as FlaecheDO)?.Groesse ?? 0));
        }

        private double BerechneBefFlaeche(IEnumerable<KanteDO> rohre)
        {
            return rohre.Sum(r => r.ListRefs.Sum(lr => lr is FlaecheDO fl && fl.Typ == ETypFlaechenArt2.Befestigt ? fl.Groesse : 0));
        }

        private double BerechneUnbefFlaeche(IEnumerable<KanteDO> rohre)
        {
            return rohre.Sum(r => r.ListRefs.Sum(lr => lr is FlaecheDO fl && fl.Typ == ETypFlaechenArt2.Unbefestigt ? fl.Groesse : 0));
        }

        private double BerechneBefFlaecheAbgemindert(IEnumerable<KanteDO> rohre)
        {
            return rohre.Sum(r =>
                r.ListRefs.Sum(lr =>
                {
                    // Only paved (Befestigt) areas count; everything else adds 0.
                    if (!(lr is FlaecheDO fl) || fl.Typ != ETypFlaechenArt2.Befestigt)
                    {
                        return 0;
                    }
                    var fl2 = fl.Groesse;
                    // The runoff coefficient is applied only when the area's parameter check
                    // passes; otherwise the full size is used. For example, an area of 200 with
                    // AbflussbeiwertEnde 0.9 gives 180, and without valid parameters it gives 200.
                    if (fl.CheckAbflussparameter())
                    {
                        fl2 *= fl.ParametersatzRef.AbflussbeiwertEnde;
                    }

                    return fl2;
                }));
        }

        private double BerechneFlaecheNatuerlich(IEnumerable<KanteDO> rohre)
        {
            return 0;
        }

        private double BerechneFlaecheTeilbef(IEnumerable<KanteDO> rohre)
        {
            return 0;
        }

        private Tuple<double, double> BerechneMinMaxProfilhoehe(IEnumerable<KanteDO> rohre)
        {
            // Min and Max would throw if the reached edges contain no KanteProfilDO even when the
            // set itself is not empty, so that case returns zeros.
            var profilierteHaltungen = rohre.Where(r => r is KanteProfilDO).Cast<KanteProfilDO>();
            if (!profilierteHaltungen.Any())
            {
                return new Tuple<double, double>(0, 0);
            }

            return new Tuple<double, double>(
                profilierteHaltungen.Min(r => r.Profilhoehe),
                profilierteHaltungen.Max(r => r.Profilhoehe));
        }

        private Tuple<double, double> BerechneMinMaxRohrsohle(IEnumerable<KanteDO> rohre)
        {
            // Only edges of type KanteSohleDO have invert levels. Without any, zeros are returned
            // so Min and Max do not throw.
            var haltungenMitSohlen = rohre.Where(r => r is KanteSohleDO).Cast<KanteSohleDO>();
            if (!haltungenMitSohlen.Any())
            {
                return new Tuple<double, double>(0, 0);
            }

            return new Tuple<double, double>(
                haltungenMitSohlen.Min(r => r.SohlhoeheObenOr0 > r.SohlhoeheUntenOr0 ? r.SohlhoeheUntenOr0 : r.SohlhoeheObenOr0),
                haltungenMitSohlen.Max(r => r.SohlhoeheObenOr0 > r.SohlhoeheUntenOr0 ? r.SohlhoeheObenOr0 : r.SohlhoeheUntenOr0));
        }

        private Tuple<double, double> BerechneMinMaxDeckelhoehe(IEnumerable<KanteDO> rohre)
        {
            // A shaft with no cover level is mapped to MaxValue for the minimum and MinValue for
            // the maximum, so it never wins. If no shaft has a cover level, the result is
            // (MaxValue, MinValue).
            var minOben = rohre.Min(r => r.SchachtObenRef.GetDeckelhoehe() ?? double.MaxValue);
            var minUnten = rohre.Min(r => r.SchachtUntenRef.GetDeckelhoehe() ?? double.MaxValue);
            var maxOben = rohre.Max(r => r.SchachtObenRef.GetDeckelhoehe() ?? double.MinValue);
            var maxUnten = rohre.Max(r => r.SchachtUntenRef.GetDeckelhoehe() ?? double.MinValue);

            return new Tuple<double, double>(
                Math.Min(minOben, minUnten),
                Math.Max(maxOben, maxUnten));
        }

        private double BerechneVolumen(IEnumerable<KanteDO> rohre)
        {
            return BerechneVolumeninSpeicherschaechten(rohre) + BerechneVolumenInHaltungen(rohre);
        }

        private double BerechneVolumeninSpeicherschaechten(IEnumerable<KanteDO> rohre)
        {
            // Storage shafts are gathered in sets so that a shaft shared by two reached edges is
            // counted only once. For example, two pipes meeting at one shaft with full volume 50
            // add 50, not 100.
            var untere = new HashSet<SpeicherschachtDO>();
            untere.UnionWith(rohre.Where(r => r.SchachtUntenRef is SpeicherschachtDO).Select(s => s.SchachtUntenRef as SpeicherschachtDO));

            var obere = new HashSet<SpeicherschachtDO>();
            obere.UnionWith(rohre.Where(r => r.SchachtObenRef is SpeicherschachtDO).Select(s => s.SchachtObenRef as SpeicherschachtDO));

            untere.UnionWith(obere);

            return untere.Sum(s => s.VolumenVollfuellung ?? 0);
        }

        private double BerechneVolumenInHaltungen(IEnumerable<KanteDO> rohre)
        {
            // Pipe volume is cross-section times length, and any pipe whose product is null adds
            // 0.
            return rohre.Where(r => r is RohrDO).Cast<RohrDO>().Aggregate(0.0, (current, rohr) => current + (rohr.Querschnitt * rohr.Laenge ?? 0));
        }

        private double BerechneEinwohner(IEnumerable<KanteDO> rohre)
        {
            // Population is taken only from the single-discharger (EinzeleinleiterDO) references
            // on each edge.
            return rohre.Sum(r => r.ListRefs.Sum(eel => (eel as EinzeleinleiterDO)?.Einwohner ?? 0));
        }

        private double BerechneTWZufluss(IEnumerable<KanteDO> rohre)
        {
            // Dry-weather inflow comes from ZuflussModell on the same discharger references, and a
            // null value counts as 0.
            return rohre.Sum(r => r.ListRefs.Sum(eel => (eel as EinzeleinleiterDO)?.ZuflussModell ?? 0));
        }

        /// <summary>
        /// Holds the results; every field defaults to zero, which is what Go returns when no edge
        /// is reached.
        /// </summary>
        internal class CmdStatistikOberhalbUnterhalbValues
        {
            public int Anzahl = 0;
            public int AnzahlFlaechen = 0;
            public double Flaeche = 0;
            public double FlaecheBef = 0;
            public double FlaecheBefAbgemindert = 0;
            public double FlaecheUnbef = 0;
            public double FlaecheNatuerlich = 0;
            public double FlaecheTeilbef = 0;
            public double Trockenwetterzufluss = 0;
            public double Laenge = 0;
            public double Einwohner = 0;
            public double VolumenInHaltungenUndSpeicherschaechten = 0;
            /// <summary>
            /// The min/max pairs store the minimum in Item1 and the maximum in Item2.
            /// </summary>
            public Tuple<double, double> Profilhoehe = new Tuple<double, double>(0, 0);
            public Tuple<double, double> Rohrsohle = new Tuple<double, double>(0, 0);
            public Tuple<double, double> Deckelhoehe = new Tuple<double, double>(0, 0);

            public CmdStatistikOberhalbUnterhalbValues()
            {
            }
        }
        #endregion
    }
}
