/*
 * Finds the drainage route between structures and lowers it. Starting from the given start
 * structures, the analysis walks breadth-first to each structure's predecessor structures. For
 * every structure–predecessor pair it searches the edges that belong to no structure. The search
 * runs from the predecessor's throttle-outflow node (or ideal-pump outflow node) to the upper node
 * of the current structure's inflow edge. Nodes and pipes on every route found are gathered into
 * one result object, and anything that blocks a route is recorded as a problem. PfadAbsenken takes
 * that result, lowers all collected inverts by a fixed amount, and then reshapes every route pipe
 * into a special profile sized from the depth that remains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.ExtranIO;

public class HauptableitungswegAnpassung
{
    /// <summary>
    /// One finding of the analysis, tied to a structure and, where a pair was being examined, to
    /// its predecessor, which is null for findings about the structure alone.
    /// </summary>
    public class PfadError
    {
        public BauwerkDO Bauwerk { get; }
        public BauwerkDO Vorgaengerbauwerk { get; }
        public EPfadProblemTyp Typ { get; }
        public List<KanteDO> Kanten { get; }
        /// <summary>
        /// Every problem type except BauwerkNichtUmgebaut counts as critical.
        /// </summary>
        public bool IsCritical => Typ != EPfadProblemTyp.BauwerkNichtUmgebaut;

        public PfadError(BauwerkDO bauwerk, BauwerkDO vorgaengerbauwerk, EPfadProblemTyp typ, List<KanteDO> kanten = null)
        {
            Bauwerk = bauwerk;
            Vorgaengerbauwerk = vorgaengerbauwerk;
            Typ = typ;
            // A null argument becomes an empty list, so callers can enumerate Kanten without a
            // null check.
            Kanten = kanten ?? new List<KanteDO>();
        }
    }

    /// <summary>
    /// Accumulator shared by all steps of Analysiere and the only input PfadAbsenken reads; each
    /// set deduplicates elements reached by more than one route.
    /// </summary>
    public class HauptableitungswegAnalyseErgebnis
    {
        /// <summary>
        /// Incremented once per throttle or pump outflow node whose route consists of pipes only,
        /// so one structure pair can add several routes.
        /// </summary>
        public int AnzahlPfade { get; internal set; }
        public HashSet<KnotenDO> Knoten { get; } = new HashSet<KnotenDO>();
        public HashSet<RohrDO> Rohre { get; } = new HashSet<RohrDO>();
        public List<PfadError> Probleme { get; } = new List<PfadError>();
        /// <summary>
        /// Holds only non-pipe sole-carrying edges and pipes not already in Rohre, so PfadAbsenken
        /// never lowers the same pipe end twice.
        /// </summary>
        public HashSet<KanteSohleDO> InterneKantenSohlen { get; } = new HashSet<KanteSohleDO>();
        /// <summary>
        /// Start structures that received at least one complete route; only these get their
        /// interior elements added.
        /// </summary>
        internal HashSet<BauwerkDO> BauwerkeMitPfad { get; } = new HashSet<BauwerkDO>();
    }

    public const double SohlbreiteM = 0.01;
    public const double Boeschungsneigung = 1.0;

    private const double MinProfilhoeheM = 1.0;
    private const double MaxProfilhoeheM = 50.0;

    private readonly ExtranSystem _extranSystem;

    public HauptableitungswegAnpassung(ExtranSystem extranSystem)
    {
        _extranSystem = extranSystem;
    }

    /// <summary>
    /// Suggests start structures: all treatment plants if any exist, otherwise every structure that
    /// has a predecessor but is not itself listed as anyone's predecessor. An empty list results
    /// when neither case applies.
    /// </summary>
    public static List<BauwerkDO> GetVorschlagStartbauwerke(ExtranSystem extranSystem)
    {
        List<BauwerkDO> alleBauwerke = extranSystem.GetList<BauwerkDO>();

        List<BauwerkDO> kläranlagen = alleBauwerke.Where(b => b.IsKlaerwerk).ToList();
        if (kläranlagen.Count > 0)
        {
            return kläranlagen;
        }

        return alleBauwerke.Where(bauwerk =>
        {
            List<BauwerkVorgaengerNachfolgerDO> verbindungen = bauwerk.GetBauwerkVorgaengerNachfolgerDOs();
            // Entries whose own reference is this structure point to its predecessors, matching
            // GetVorgaengerBauwerke; self-references are ignored on both sides.
            bool hatVorgaenger = verbindungen.Any(v => v.BauwerkRef == bauwerk && v.BauwerkVorgaengerNachfolgerRef != null && v.BauwerkVorgaengerNachfolgerRef != bauwerk);
            bool hatNachfolger = verbindungen.Any(v => v.BauwerkVorgaengerNachfolgerRef == bauwerk && v.BauwerkRef != bauwerk);
            return hatVorgaenger && !hatNachfolger;
        }).ToList();
    }

    /// <summary>
    /// Visits each reachable structure once, but runs the route search for every
    /// structure–predecessor pair it meets. A predecessor that is already queued still gets its
    /// route to the current structure.
    /// </summary>
    public HauptableitungswegAnalyseErgebnis Analysiere(IEnumerable<BauwerkDO> startbauwerke)
    {
        HauptableitungswegAnalyseErgebnis ergebnis = new HauptableitungswegAnalyseErgebnis();
        Dictionary<KnotenDO, List<KanteDO>> upstreamKanten = SetupKantenKnotenAdjazenten();

        // Duplicates are removed and all starts are marked visited up front, so a start reached
        // again as a predecessor is not queued a second time.
        List<BauwerkDO> startListe = startbauwerke.Distinct().ToList();
        HashSet<BauwerkDO> bereitsGeprueft = new HashSet<BauwerkDO>(startListe);
        Queue<BauwerkDO> queue = new Queue<BauwerkDO>(startListe);

        while (queue.Count > 0)
        {
            BauwerkDO bauwerk = queue.Dequeue();

            // Start structures are exempt. Any other structure that is not a pure pass-through
            // gets a non-critical BauwerkNichtUmgebaut entry but is still searched further
            // upstream.
            if (!startListe.Contains(bauwerk) && !IstDurchleitungsbauwerk(bauwerk))
            {
                ergebnis.Probleme.Add(new PfadError(bauwerk, null, EPfadProblemTyp.BauwerkNichtUmgebaut));
            }

            foreach (BauwerkDO vorgaenger in GetVorgaengerBauwerke(bauwerk))
            {
                if (bereitsGeprueft.Add(vorgaenger))
                {
                    queue.Enqueue(vorgaenger);
                }

                BerechnePfadZuVorgaenger(bauwerk, vorgaenger, upstreamKanten, ergebnis);
            }
        }

        // Runs after the whole walk so that Rohre is complete when the interior elements check
        // against it.
        foreach (BauwerkDO startbauwerk in startListe)
        {
            if (ergebnis.BauwerkeMitPfad.Contains(startbauwerk))
            {
                ErgaenzeStartbauwerkInnereElemente(startbauwerk, ergebnis);
            }
        }

        return ergebnis;
    }

    /// <summary>
    /// Adds a start structure's own nodes and sole-carrying edges to the result. Downstream nodes
    /// of throttle, Schuss and Sonstige edges are left out, and so are the downstream nodes of
    /// ideal pumps that discharge outside the structure. Those nodes keep their heights when the
    /// route is lowered.
    /// </summary>
    private static void ErgaenzeStartbauwerkInnereElemente(BauwerkDO bauwerk, HauptableitungswegAnalyseErgebnis ergebnis)
    {
        List<BauwerkKanteDO> bauwerkKanten = bauwerk.GetBauwerkElementList<BauwerkKanteDO>();

        HashSet<KnotenDO> bauwerkKnoten = new HashSet<KnotenDO>();
        foreach (BauwerkKnotenDO bauwerkKnoten2 in bauwerk.GetBauwerkElementList<BauwerkKnotenDO>())
        {
            if (bauwerkKnoten2.KnotenRef != null) bauwerkKnoten.Add(bauwerkKnoten2.KnotenRef);
        }

        HashSet<KnotenDO> gesperrteKnoten = new HashSet<KnotenDO>();
        foreach (BauwerkKanteDO bk in bauwerkKanten)
        {
            if (bk.KanteRef?.SchachtUntenRef == null) continue;

            bool sperrend = bk.Kategorie == EKategorieBauwerk.Drosselabfluss || bk.Kategorie == EKategorieBauwerk.Schuss || bk.Kategorie == EKategorieBauwerk.Sonstige;
            // An ideal pump whose downstream node lies inside the structure stays internal and
            // does not block.
            if (!sperrend && bk.KanteRef is PumpeDO pumpe && pumpe.Typ == EPumpentyp.Ideal && !bauwerkKnoten.Contains(bk.KanteRef.SchachtUntenRef))
            {
                sperrend = true;
            }
            if (sperrend) gesperrteKnoten.Add(bk.KanteRef.SchachtUntenRef);
        }

        foreach (KnotenDO knoten in bauwerkKnoten)
        {
            if (!gesperrteKnoten.Contains(knoten))
            {
                ergebnis.Knoten.Add(knoten);
            }
        }

        foreach (BauwerkKanteDO bk in bauwerkKanten)
        {
            KanteDO kante = bk.KanteRef;
            if (kante == null) continue;

            if (kante.SchachtObenRef != null && !gesperrteKnoten.Contains(kante.SchachtObenRef))
            {
                ergebnis.Knoten.Add(kante.SchachtObenRef);
            }
            if (kante.SchachtUntenRef != null && !gesperrteKnoten.Contains(kante.SchachtUntenRef))
            {
                ergebnis.Knoten.Add(kante.SchachtUntenRef);
            }
            // A pipe already on a route is skipped because it is lowered through Rohre; adding it
            // here would subtract the amount a second time.
            if (kante is KanteSohleDO sohle && !(kante is RohrDO rohr && ergebnis.Rohre.Contains(rohr)))
            {
                ergebnis.InterneKantenSohlen.Add(sohle);
            }
        }
    }

    /// <summary>
    /// Expects a result from Analysiere. All invert changes come first so that the profile heights
    /// computed in the last loop see the lowered inverts. Example: with a ground level of 100.0 and
    /// an invert of 98.0, lowering by 0.5 leaves 2.5 of available height, not 2.0.
    /// </summary>
    public void PfadAbsenken(HauptableitungswegAnalyseErgebnis analyse, double absenkung)
    {
        foreach (KnotenDO knoten in analyse.Knoten)
        {
            // Nodes without a stored invert are left untouched instead of being given a value.
            if (knoten.Sohlhoehe0.HasValue)
            {
                knoten.Sohlhoehe -= absenkung;
            }
        }

        foreach (RohrDO rohr in analyse.Rohre)
        {
            if (rohr.SohlhoeheObenNullable.HasValue)
            {
                rohr.SohlhoeheOben -= absenkung;
            }
            if (rohr.SohlhoeheUntenNullable.HasValue)
            {
                rohr.SohlhoeheUnten -= absenkung;
            }
        }

        // Each end of an interior edge moves only if its node was collected, so an edge running
        // into a blocked node keeps its lower-end invert.
        foreach (KanteSohleDO interneKante in analyse.InterneKantenSohlen)
        {
            if (interneKante.SohlhoeheObenNullable.HasValue && interneKante.SchachtObenRef != null && analyse.Knoten.Contains(interneKante.SchachtObenRef))
            {
                interneKante.SohlhoeheOben -= absenkung;
            }
            if (interneKante.SohlhoeheUntenNullable.HasValue && interneKante.SchachtUntenRef != null && analyse.Knoten.Contains(interneKante.SchachtUntenRef))
            {
                interneKante.SohlhoeheUnten -= absenkung;
            }
        }

        // Every route pipe is switched to the special profile. Geometrie1 receives the computed
        // height and Geometrie2 receives SohlbreiteM.
        foreach (RohrDO rohr in analyse.Rohre)
        {
            double neueHoehe = BerechneProfilhoehe(rohr, absenkung);
            rohr.Profiltyp = EProfiltyp.Sonderprofil;
            rohr.SonderprofilbezeichnungRef = null;
            rohr.Geometrie3 = 1.0;
            rohr.Geometrie4 = 1.0;
            rohr.Geometrie2 = SohlbreiteM;
            rohr.Geometrie1 = neueHoehe;
        }
    }

    /// <summary>
    /// Throttle outflows of the predecessor are the preferred search starts. Ideal-pump outflows
    /// are used only when no throttle outflow exists. Each failure mode records one problem and,
    /// where the starts or targets are missing, stops the search.
    /// </summary>
    private void BerechnePfadZuVorgaenger(
        BauwerkDO bauwerk,
        BauwerkDO vorgaenger,
        Dictionary<KnotenDO, List<KanteDO>> upstreamKanten,
        HauptableitungswegAnalyseErgebnis ergebnis)
    {
        List<KnotenDO> abwaertsKnoten = vorgaenger.GetBauwerkElementList<BauwerkKanteDO>()
            .Where(bk => bk.Kategorie == EKategorieBauwerk.Drosselabfluss && bk.KanteRef?.SchachtUntenRef != null)
            .Select(bk => bk.KanteRef.SchachtUntenRef)
            .Distinct()
            .ToList();

        if (abwaertsKnoten.Count == 0)
        {
            abwaertsKnoten = vorgaenger.GetBauwerkElementList<BauwerkKanteDO>()
                .Where(bk => bk.KanteRef is PumpeDO pumpe && pumpe.Typ == EPumpentyp.Ideal && bk.KanteRef.SchachtUntenRef != null)
                .Select(bk => bk.KanteRef.SchachtUntenRef)
                .Distinct()
                .ToList();
        }

        if (abwaertsKnoten.Count == 0)
        {
            ergebnis.Probleme.Add(new PfadError(bauwerk, vorgaenger, EPfadProblemTyp.KeinDrosselabfluss));
            return;
        }

        List<KanteDO> zulaufkanten = bauwerk.GetBauwerkElementList<BauwerkKanteDO>()
            .Where(bk => bk.Kategorie == EKategorieBauwerk.Zulauf && bk.KanteRef?.SchachtObenRef != null)
            .Select(bk => bk.KanteRef)
            .Distinct()
            .ToList();

        if (zulaufkanten.Count == 0)
        {
            ergebnis.Probleme.Add(new PfadError(bauwerk, vorgaenger, EPfadProblemTyp.KeinZulauf));
            return;
        }

        // Search targets are the upper nodes of the structure's inflow edges; several inflows can
        // share a node.
        HashSet<KnotenDO> zielknoten = new HashSet<KnotenDO>(zulaufkanten.Select(k => k.SchachtObenRef));

        bool pfadGefunden = false;
        foreach (KnotenDO start in abwaertsKnoten)
        {
            // Each start node is searched separately, so a predecessor with two throttle outflows
            // can add two routes.
            List<KanteDO> pfad = SuchePfad(start, zielknoten, upstreamKanten, out KnotenDO erreichtesZiel);
            if (pfad == null) continue;

            pfadGefunden = true;
            // The inflow edges themselves belong to the structure and are absent from the
            // adjacency, so those ending at the reached node are appended explicitly.
            List<KanteDO> gesamtpfad = pfad.Concat(zulaufkanten.Where(z => z.SchachtObenRef == erreichtesZiel)).ToList();

            // A route containing pumps or other non-pipe edges is reported with those edges and
            // not collected. It still counts as found, so no KeinPfad entry follows.
            List<KanteDO> nichtUebertragbareKanten = gesamtpfad.Where(k => !(k is RohrDO)).ToList();
            if (nichtUebertragbareKanten.Count > 0)
            {
                ergebnis.Probleme.Add(new PfadError(bauwerk, vorgaenger, EPfadProblemTyp.NichtUnterstuetzteElemente, nichtUebertragbareKanten));
                continue;
            }

            // The start node is added explicitly because an empty route, where the start is
            // already a target, contributes no pipe to supply its nodes.
            ergebnis.Knoten.Add(start);
            foreach (RohrDO rohr in gesamtpfad.Cast<RohrDO>())
            {
                ergebnis.Rohre.Add(rohr);
                if (rohr.SchachtObenRef != null)
                {
                    ergebnis.Knoten.Add(rohr.SchachtObenRef);
                }
                if (rohr.SchachtUntenRef != null)
                {
                    ergebnis.Knoten.Add(rohr.SchachtUntenRef);
                }
            }

            ergebnis.AnzahlPfade++;
            ergebnis.BauwerkeMitPfad.Add(bauwerk);
        }

        if (!pfadGefunden)
        {
            ergebnis.Probleme.Add(new PfadError(bauwerk, vorgaenger, EPfadProblemTyp.KeinPfad));
        }
    }

    /// <summary>
    /// Breadth-first search over the downward adjacency, so the returned route has the fewest
    /// edges. Each node is expanded once, so cycles terminate. The list runs from start to target,
    /// is empty when the start is itself a target, and is null with a null target when nothing is
    /// reached.
    /// </summary>
    private static List<KanteDO> SuchePfad(KnotenDO start, HashSet<KnotenDO> ziele, Dictionary<KnotenDO, List<KanteDO>> abwaertsKanten, out KnotenDO erreichtesZiel)
    {
        if (ziele.Contains(start))
        {
            erreichtesZiel = start;
            return new List<KanteDO>();
        }

        Dictionary<KnotenDO, KanteDO> parents = new Dictionary<KnotenDO, KanteDO>();
        HashSet<KnotenDO> visited = new HashSet<KnotenDO> { start };
        Queue<KnotenDO> queue = new Queue<KnotenDO>();
        queue.Enqueue(start);

        while (queue.Count > 0)
        {
            KnotenDO knoten = queue.Dequeue();
            if (!abwaertsKanten.TryGetValue(knoten, out List<KanteDO> kanten)) continue;

            foreach (KanteDO kante in kanten)
            {
                KnotenDO ziel = kante.SchachtUntenRef;
                // Marking a node visited when it is discovered keeps its first parent edge, which
                // lies on a shortest route.
                if (!visited.Add(ziel)) continue;

                parents[ziel] = kante;
                if (ziele.Contains(ziel))
                {
                    erreichtesZiel = ziel;
                    List<KanteDO> pfad = new List<KanteDO>();
                    // Walks parent edges back through their upper nodes until the start is
                    // reached, then reverses the list.
                    for (KnotenDO k = ziel; k != start;)
                    {
                        KanteDO p = parents[k];
                        pfad.Add(p);
                        k = p.SchachtObenRef;
                    }
                    pfad.Reverse();
                    return pfad;
                }

                queue.Enqueue(ziel);
            }
        }

        erreichtesZiel = null;
        return null;
    }

    /// <summary>
    /// Maps each upper node to its outgoing edges. Edges that lack either node are skipped, and so
    /// are edges that any structure references, so routes run only between structures and never
    /// through them.
    /// </summary>
    private Dictionary<KnotenDO, List<KanteDO>> SetupKantenKnotenAdjazenten()
    {
        Dictionary<KnotenDO, List<KanteDO>> dict = new Dictionary<KnotenDO, List<KanteDO>>();
        foreach (KanteDO kante in _extranSystem.GetEnum<KanteDO>())
        {
            if (kante.SchachtObenRef == null || kante.SchachtUntenRef == null) continue;
            if (kante.ListRefs.OfType<BauwerkKanteDO>().Any()) continue;

            if (!dict.TryGetValue(kante.SchachtObenRef, out List<KanteDO> liste))
            {
                liste = new List<KanteDO>();
                dict.Add(kante.SchachtObenRef, liste);
            }
            liste.Add(kante);
        }
        return dict;
    }

    /// <summary>
    /// Distinct predecessors of a structure; entries pointing back to the structure itself are
    /// dropped.
    /// </summary>
    private static List<BauwerkDO> GetVorgaengerBauwerke(BauwerkDO bauwerk)
    {
        return bauwerk.GetBauwerkVorgaengerNachfolgerDOs()
            .Where(v => v.BauwerkRef == bauwerk && v.BauwerkVorgaengerNachfolgerRef != null && v.BauwerkVorgaengerNachfolgerRef != bauwerk)
            .Select(v => v.BauwerkVorgaengerNachfolgerRef)
            .Distinct()
            .ToList();
    }

    /// <summary>
    /// A pass-through structure has at least one inflow, and every other edge is an ideal pump.
    /// Each inflow must end at a node where some ideal pump begins. A non-inflow element with no
    /// edge counts toward andereKanten but not toward the pumps, so it makes the result false.
    /// </summary>
    private static bool IstDurchleitungsbauwerk(BauwerkDO bauwerk)
    {
        List<BauwerkKanteDO> bauwerkKanten = bauwerk.GetBauwerkElementList<BauwerkKanteDO>();
        List<KanteDO> zulaufkanten = bauwerkKanten.Where(bk => bk.Kategorie == EKategorieBauwerk.Zulauf).Select(bk => bk.KanteRef).ToList();
        List<KanteDO> andereKanten = bauwerkKanten.Where(bk => bk.Kategorie != EKategorieBauwerk.Zulauf).Select(bk => bk.KanteRef).ToList();
        List<PumpeDO> idealePumpen = andereKanten.OfType<PumpeDO>().Where(pumpe => pumpe.Typ == EPumpentyp.Ideal).ToList();

        return zulaufkanten.Count > 0 && idealePumpen.Count > 0 && idealePumpen.Count == andereKanten.Count &&
               zulaufkanten.All(zulauf => zulauf?.SchachtUntenRef != null && idealePumpen.Any(pumpe => pumpe.SchachtObenRef == zulauf.SchachtUntenRef));
    }

    /// <summary>
    /// Chooses a height from the available depth at both ends, taking the smaller one when both are
    /// known. Without either it adds the lowering to the current Geometrie1, clamped to 0–100.
    /// Example: depths of 2.5 and 1.8 give 1.8; with no depths, lowering 0.5 and Geometrie1 −3 give
    /// 0.5, which is raised to 1.0.
    /// </summary>
    private static double BerechneProfilhoehe(RohrDO rohr, double absenkung)
    {
        double? obenVerfuegbar = GetVerfuegbareHoehe(rohr.SchachtObenRef, rohr.SohlhoeheObenNullable);
        double? untenVerfuegbar = GetVerfuegbareHoehe(rohr.SchachtUntenRef, rohr.SohlhoeheUntenNullable);

        double neueHoehe;
        if (obenVerfuegbar.HasValue && untenVerfuegbar.HasValue)
        {
            neueHoehe = Math.Min(obenVerfuegbar.Value, untenVerfuegbar.Value);
        }
        else if (obenVerfuegbar.HasValue)
        {
            neueHoehe = obenVerfuegbar.Value;
        }
        else if (untenVerfuegbar.HasValue)
        {
            neueHoehe = untenVerfuegbar.Value;
        }
        else
        {
            neueHoehe = absenkung + Math.Min(Math.Max(rohr.Geometrie1, 0.0), 100.0);
        }

        // Truncates to whole millimetres, for example 1.8376 becomes 1.837, and then caps the
        // result at 50.
        neueHoehe = Math.Floor(neueHoehe * 1000.0) / 1000.0;
        neueHoehe = Math.Min(neueHoehe, MaxProfilhoeheM);

        // With a known depth a negative value only becomes 0; the 1.0 minimum applies only to the
        // fallback estimate.
        if (obenVerfuegbar.HasValue || untenVerfuegbar.HasValue)
        {
            return Math.Max(neueHoehe, 0.0);
        }

        return Math.Max(neueHoehe, MinProfilhoeheM);
    }

    /// <summary>
    /// Depth from ground to invert at one end of an edge. The edge's own invert is preferred over
    /// the node's, and the lid height over the ground level. The method returns null when the node
    /// or either height is missing.
    /// </summary>
    private static double? GetVerfuegbareHoehe(KnotenDO knoten, double? sohlhoeheKante)
    {
        if (knoten == null) return null;

        double? sohlhoeheAktuell = sohlhoeheKante ?? knoten.Sohlhoehe0;
        if (!sohlhoeheAktuell.HasValue) return null;

        double? gelaendehoehe = knoten.GetDeckelhoehe() ?? knoten.Gelaendehoehe0;
        if (!gelaendehoehe.HasValue) return null;

        return gelaendehoehe.Value - sohlhoeheAktuell.Value;
    }

    /// <summary>
    /// Only BauwerkNichtUmgebaut counts as non-critical through PfadError.IsCritical.
    /// </summary>
    public enum EPfadProblemTyp
    {
        KeinDrosselabfluss,
        KeinZulauf,
        KeinPfad,
        NichtUnterstuetzteElemente,
        BauwerkNichtUmgebaut
    }
}
