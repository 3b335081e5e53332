/*
 * Reduces a sewer network by merging chains of short pipes into one pipe each. DoWork selects the
 * non-regulator pipes up to a length limit. For each pipe not yet handled, ProcessRohr walks
 * upstream with FindeAnfangsHaltung to the start of its strand, then downstream with
 * ErmittleFolgehaltung, collecting the pipes that pass the node, bed-level and cross-section
 * rules. MergeStrang extends one pipe over the whole strand, hands the other pipes' references to
 * it and deletes them, and SwitchSchachtRefs reconnects and deletes the nodes in between. A strand
 * of a single pipe is instead joined to a neighbour, which FindeZuMergendeLangeHaltung picks using
 * PrufeHaltung4Merge. Every step reads the option fields that DoWork sets and the shared set of
 * processed pipe names.
 */
using System;
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.Business.Framework;
using System.Linq;

namespace Evdania.HeTools
{
    /// <summary>
    /// Keeps the options of a run in fields; the processed-name set lives as long as the instance,
    /// so a second DoWork on the same instance skips the pipes recorded by the first.
    /// </summary>
    internal class KurzeHaltungen
    {
        /// <summary>
        /// Tells which pipe survives a merge: with AnHaltungOberhalb the upstream pipe is kept and
        /// its lower node moves down to the end of the strand; with AnHaltungUnterhalb the
        /// downstream pipe is kept and its upper node moves up.
        /// </summary>
        public enum EMergeTyp
        {
            AnHaltungOberhalb,
            AnHaltungUnterhalb
        }

        private ExtranSystem m_system = null;
        /// <summary>
        /// Names of pipes already taken into a strand, kept in place or merged. Pipes are matched
        /// by Name, so two pipes with the same name count as one.
        /// </summary>
        private HashSet<string> m_AbgearbeiteteRohre = null;
        /// <summary>
        /// Allowed cross-section deviation in percent, compared against
        /// GetProzAbweichungQuerschnitt.
        /// </summary>
        private double m_dProzAbweichung = 0;
        /// <summary>
        /// Allowed bed-level difference at a shared node, in metres.
        /// </summary>
        private double m_SohlDiffMax = 0;
        private bool m_bPruefeQuerschnitt = false;
        /// <summary>
        /// When set, a node with more than two connected edges stops a strand and blocks any merge
        /// there.
        /// </summary>
        private bool m_bSkip3KantenAnKnoten = false;
        private bool m_BauwerkeBehalten = false;
        private bool m_MesselementeBehalten = false;
        /// <summary>
        /// When set, pipes of different Kanalart may be joined; when clear, each candidate must
        /// have the Kanalart of the pipe it extends.
        /// </summary>
        private bool m_Kanalart = false;
        /// <summary>
        /// When set, a node with more than one edge leaving it stops a strand and blocks any merge
        /// there.
        /// </summary>
        private bool m_MehrAls1Abgehend = false;

        /// <summary>
        /// Pipes up to this length join without the bed-level check.
        /// </summary>
        private double m_MaxHaltLengthPauschal = 0.0;
        /// <summary>
        /// Upper length limit for strand members; a pipe longer than the flat limit but within this
        /// one joins only if the bed-level difference is within m_SohlDiffMax.
        /// </summary>
        private double m_MaxHaltLengthSohldifferenz = 0.0;

        /// <summary>
        /// The system supplies the pipe list and receives all deletions; the processed set starts
        /// empty here and DoWork never clears it.
        /// </summary>
        public KurzeHaltungen(ExtranSystem system)
        {
            m_system = system;
            m_AbgearbeiteteRohre = new HashSet<string>();
        }

        /// <summary>
        /// Copies the options, selects the short pipes once and hands each unprocessed one to
        /// ProcessRohr. The list is built before any merge, so it still holds pipes deleted by
        /// earlier merges; these are skipped only because their names were recorded first.
        /// </summary>
        public void DoWork(double dProzAbweichung, bool bPruefeQuerschnitt, double dMaxHaltLengthPauschal,
            double dMaxHaltLengthSohldifferenz, bool bSkip3KantenAnKnoten, int sohldifferenz, bool bauwerkeBehalten, bool messelementeBehalten, bool kanalart, bool mehrAls1Abgehend)
        {
            m_BauwerkeBehalten = bauwerkeBehalten;
            m_MesselementeBehalten = messelementeBehalten;
            m_MaxHaltLengthPauschal = dMaxHaltLengthPauschal;
            m_MaxHaltLengthSohldifferenz = dMaxHaltLengthSohldifferenz;
            m_bPruefeQuerschnitt = bPruefeQuerschnitt;
            m_dProzAbweichung = dProzAbweichung;
            m_bSkip3KantenAnKnoten = bSkip3KantenAnKnoten;
            m_MehrAls1Abgehend = mehrAls1Abgehend;
            m_Kanalart = kanalart;
            // Example: a sohldifferenz of 30 gives 0.03 m.
            m_SohlDiffMax = sohldifferenz * 0.001; // mm -> m

            // Keeps the level-checked limit at least as large as the flat limit, so every pipe
            // that may merge without the level check is also in the list below; for example,
            // limits of 10 and 8 become 10 and 10.
            if (m_MaxHaltLengthPauschal > m_MaxHaltLengthSohldifferenz)
            {
                m_MaxHaltLengthSohldifferenz = m_MaxHaltLengthPauschal;
            }

            // Flow regulators are never merged; the length filter uses the larger of the two
            // limits.
            List<RohrDO> lstHaltungen = m_system.GetList<RohrDO>(r =>
                !(r is HReglerDO) &&
                !(r is QReglerDO) &&
                r.Laenge <= m_MaxHaltLengthSohldifferenz);

            LoggerMsg.WriteLine($"Anzahl der Haltungen <= {m_MaxHaltLengthSohldifferenz} m: {lstHaltungen.Count}");

            foreach (RohrDO rohr in lstHaltungen)
            {
                // A pipe tied to a structure or to measurement data is recorded as processed; this
                // also stops neighbouring walks from taking it in, because ErmittleFolgehaltung
                // skips recorded names.
                if (m_BauwerkeBehalten)
                {
                    if (rohr.ListRefs.Where(be => be is BauwerkKanteDO).Any())
                    {
                        LoggerMsg.WriteLine($"Haltung {rohr.Name} gehört zu einem Bauwerk");
                        m_AbgearbeiteteRohre.Add(rohr.Name);
                        continue;
                    }
                }

                if (m_MesselementeBehalten)
                {
                    if (rohr.ListRefs.Where(be => be is MessdatenDO).Any())
                    {
                        LoggerMsg.WriteLine($"Haltung {rohr.Name} ist ein Messelement");
                        m_AbgearbeiteteRohre.Add(rohr.Name);
                        continue;
                    }
                }

                // A pipe already taken in by an earlier strand is skipped here.
                if (!m_AbgearbeiteteRohre.Contains(rohr.Name))
                {
                    ProcessRohr(rohr);
                }
            }
        }

        /// <summary>
        /// Builds one strand: it walks upstream to the start, then downstream from there. Each pipe
        /// is recorded by name when it is added, so neither the downstream walk nor later strands
        /// can take it again.
        /// </summary>
        private void ProcessRohr(RohrDO rohr)
        {
            RohrDO anfangsHaltung = FindeAnfangsHaltung(rohr);

            List<RohrDO> lstStrang = new List<RohrDO>();
            lstStrang.Add(anfangsHaltung);
            m_AbgearbeiteteRohre.Add(anfangsHaltung.Name);

            // The active planning status of the start pipe is passed to every step, so only pipes
            // with the same status join the strand.
            bool bIstAktiv = anfangsHaltung.PlanungsstatusAktiv;

            LoggerMsg.WriteLine($"Beginne Strang mit Anfangshaltung {anfangsHaltung.Name}");
            RohrDO rohrAusgang = anfangsHaltung;
            while (rohrAusgang != null)
            {
                // The lower node is cast to SchachtDO; for any other node type the cast gives
                // null, ErmittleFolgehaltung returns null and the strand ends there.
                rohrAusgang = ErmittleFolgehaltung(rohrAusgang,
                    rohrAusgang.SchachtUntenRef as SchachtDO, bIstAktiv);

                if (rohrAusgang != null)
                {
                    lstStrang.Add(rohrAusgang);
                    m_AbgearbeiteteRohre.Add(rohrAusgang.Name);

                    LoggerMsg.WriteLine($"Füge Strang weitere zu {rohrAusgang.Name}");
                }
            }

            MergeStrang(lstStrang, bIstAktiv);
        }

        /// <summary>
        /// Es wird an genau einen Schacht eines gegebenen haltung kriterienbasiert nach einem zum Mergen in Betracht kommenden Rohr gesucht.
        /// </summary>
        private EMergeTyp FindeZuMergendeLangeHaltung(RohrDO rohr, ref RohrDO rohrToMerge, bool istAktiv)
        {
            // Looks for a joinable pipe ending at the upper node and one starting at the lower
            // node; when both exist, the rules below pick one of them.
            LoggerMsg.WriteLine($"Finde zu mergende lange Haltung");
            RohrDO rAusgang = PrufeHaltung4Merge(rohr, rohr.SchachtObenRef, istAktiv);
            RohrDO rEingang = PrufeHaltung4Merge(rohr, rohr.SchachtUntenRef, istAktiv);

            if (rAusgang == null && rEingang == null)
            {
                LoggerMsg.WriteLine($"Keine mergbare Haltung gefunden.");
                rohrToMerge = null;
                // The merge type does not matter here, because the caller only checks rohrToMerge
                // for null.
                return EMergeTyp.AnHaltungUnterhalb; //egal
            }

            if (rAusgang == null)
            {
                rohrToMerge = rEingang;
                LoggerMsg.WriteLine($"Haltung {rEingang.Name} (von unten) gefunden");
                return EMergeTyp.AnHaltungUnterhalb;
            }

            if (rEingang == null)
            {
                rohrToMerge = rAusgang;
                LoggerMsg.WriteLine($"Haltung {rAusgang.Name} (von oben) gefunden");
                return EMergeTyp.AnHaltungOberhalb;
            }

            //Priorisieren Kreuzungspunkte vermeiden
            int cntCrosspoints = rohr.SchachtObenRef.ListRefs.Where(b => b is KanteDO).Count();
            // Counts the edges at both nodes. Example: 3 at the upper node and 2 at the lower node
            // sum to 5, and because the lower node has exactly 2, the downstream pipe is kept;
            // that merge deletes the lower node.
            int cntCrosspointsAblauf = rohr.SchachtUntenRef.ListRefs.Where(b => b is KanteDO).Count();
            if (cntCrosspoints + cntCrosspointsAblauf >= 5)
            {
                LoggerMsg.WriteLine($"Priorisierung Kreuzungspunkte vermeiden.");
                if (cntCrosspointsAblauf == 2)
                {
                    rohrToMerge = rEingang;
                    return EMergeTyp.AnHaltungUnterhalb;
                }
                if (cntCrosspoints == 2)
                {
                    rohrToMerge = rAusgang;
                    return EMergeTyp.AnHaltungOberhalb;
                }
                // With more than two edges at both nodes the downstream pipe is kept. Other sums
                // of five or more, such as 1 above and 4 below, fall through to the rules below.
                if (cntCrosspoints > 2 && cntCrosspointsAblauf > 2)
                {
                    rohrToMerge = rEingang;
                    return EMergeTyp.AnHaltungUnterhalb;
                }
            }

            // A fictitious lower node is preferred for removal, because keeping the downstream
            // pipe deletes that node in the merge.
            if(rohr.SchachtUntenRef.Planungsstatus == EPlanungsstatus.Fiktiv)
            {
                LoggerMsg.WriteLine($"Priorisierung fiktive Schächte.");
                rohrToMerge = rEingang;
                return EMergeTyp.AnHaltungUnterhalb;
            }

            // By default the upstream pipe is kept and extended down over the short one.
            rohrToMerge = rAusgang;
            LoggerMsg.WriteLine($"Haltung {rAusgang.Name} (von oben) gefunden");
            return EMergeTyp.AnHaltungOberhalb;
        }

        /// <summary>
        /// Turns a strand into one surviving pipe, rohrM. In a strand of two or more pipes, the
        /// first pipe, the upstream one, survives. A single pipe is instead absorbed by a
        /// neighbour, or left in place. The survivor gains the lengths of the absorbed pipes, one
        /// end node, their references and the edges at the nodes in between.
        /// </summary>
        private void MergeStrang(List<RohrDO> lstStrang, bool istAktiv)
        {
            RohrDO rohrM = null;
            EMergeTyp mergetyp = EMergeTyp.AnHaltungOberhalb;
            // A one-pipe strand has nothing to merge within itself, so a neighbour outside the
            // strand is looked for.
            if (lstStrang.Count < 2)
            {
                int cntKanten = 0;
                IEnumerable<IBusinessEntity> objs = lstStrang[0].SchachtUntenRef.ListRefs.Where(be => be is KanteDO);
                if (objs != null)
                {
                    cntKanten = objs.Count();
                }
                int cntKantenOben = 0;
                IEnumerable<IBusinessEntity> objsOben = lstStrang[0].SchachtObenRef.ListRefs.Where(be => be is KanteDO);
                if (objsOben != null)
                {
                    cntKantenOben = objsOben.Count();
                }
                // Example: 3 edges below and 1 above leaves the pipe unmerged, while 3 below and 2
                // above goes on to the neighbour search.
                if (cntKanten >= 3 && cntKantenOben == 1) //leave dead-end branch in place
                {
                    return;
                }
                mergetyp = FindeZuMergendeLangeHaltung(lstStrang[0], ref rohrM, istAktiv);
                if (rohrM == null)
                {
                    LoggerMsg.WriteLine($"Strang bestehend aus 1 Haltung ({lstStrang[0].Name}) kann wegen vorgegeb. Regeln nicht an eine angerenzende Haltung angeschlossen werden.");
                    return;
                }
                // The neighbour is recorded so that DoWork does not later start a strand from it.
                m_AbgearbeiteteRohre.Add(rohrM.Name);
            }

            // In a strand of two or more pipes the first pipe survives and is removed from the
            // list, which then holds only the pipes to absorb. In the one-pipe case the list still
            // holds that pipe, which the neighbour absorbs.
            if (rohrM == null)
            {
                rohrM = lstStrang[0];
                lstStrang.Remove(rohrM);
                mergetyp = EMergeTyp.AnHaltungOberhalb;
            }

            // Marks the surviving pipe.
            rohrM.Zusatztext1 = "Grobnetz";

            double dLength = 0.0;
            // Example: a 2.5 m survivor that absorbs pipes of 1.5 m and 3.0 m ends up 7.0 m long.
            for(int i = 0; i < lstStrang.Count; ++i)
            {
                dLength += lstStrang[i].Laenge;
            }
            rohrM.Laenge += dLength;
            
            // Keeping the upstream pipe moves its lower node and bed level to the lower end of the
            // last absorbed pipe. The else branch moves its upper node instead; it is reached only
            // from the one-pipe case, so the list holds a single pipe there.
            if (mergetyp == EMergeTyp.AnHaltungOberhalb)
            {
                rohrM.SchachtUntenRef = lstStrang[lstStrang.Count-1].SchachtUntenRef;
                rohrM.SohlhoeheUnten = lstStrang[lstStrang.Count-1].SohlhoeheUntenOr0;
                // Writes the survivor's new end node to the CSV log.
                LoggerCSV.Instance.Write(rohrM.Name, true, false, true, string.Empty, rohrM.SchachtUnten, string.Empty);
            }
            else
            {
                rohrM.SchachtObenRef = lstStrang[0].SchachtObenRef;
                rohrM.SohlhoeheOben = lstStrang[lstStrang.Count - 1].SohlhoeheObenOr0;
                LoggerCSV.Instance.Write(rohrM.Name, false, true, true, rohrM.SchachtOben, string.Empty, string.Empty);
            }


            foreach (RohrDO rohr in lstStrang)
            {
                // Loops over a copy of ListRefs, because setting the references below may change
                // that list while it is being read.
                foreach(IBusinessEntity be in new List<IBusinessEntity>(rohr.ListRefs))
                {
                    // Surfaces, single inflows, rainwater treatment and parcels are pointed at the
                    // survivor, so they are not lost with the deleted pipe.
                    FlaecheDO fl = be as FlaecheDO;
                    if (fl != null)
                    {
                        fl.HaltungRef = rohrM;
                    }
                    EinzeleinleiterDO einleiter = be as EinzeleinleiterDO;
                    if (einleiter != null)
                    {
                        einleiter.RohrRef = rohrM;
                    }
                    RegenwasserbehandlungDO regenwasserbehandlung = be as RegenwasserbehandlungDO;
                    if (regenwasserbehandlung != null)
                    {
                        regenwasserbehandlung.HaltungRef = rohrM;
                    }
                    FlurstueckDO fs = be as FlurstueckDO;
                    if (fs != null)
                    {
                        fs.HaltungRef = rohrM;
                    }
                }
                // Each absorbed pipe is deleted and logged with the name of the pipe that absorbed
                // it.
                m_system.Delete(rohr);
                LoggerCSV.Instance.Write(rohr.Name, false, false, false, string.Empty, string.Empty, rohrM.Name);
            }

            //remap distributions to outer nodes
            for (int i = 0; i < lstStrang.Count; ++i)
            {
                // Nodes of an absorbed pipe that are no longer an end of the survivor lie inside
                // the merged reach; SwitchSchachtRefs moves their connections and deletes them.
                // Example: A(S1-S2) keeps B(S2-S3), so A becomes S1-S3, and S2 is handed over as
                // B's upper node.
                RohrDO rohr = lstStrang[i];
                if (rohrM.SchachtObenRef != rohr.SchachtObenRef)
                {
                    SwitchSchachtRefs(rohrM, rohr.SchachtObenRef, mergetyp);
                }
                if (rohrM.SchachtUntenRef != rohr.SchachtUntenRef)
                {
                    SwitchSchachtRefs(rohrM, rohr.SchachtUntenRef, mergetyp);
                }
            }

        }

        /// <summary>
        /// Moves every edge and outer catchment from an inner node to an end of the survivor, then
        /// deletes the inner node. knUmhaengen is the end the survivor was just extended to, and
        /// neuerKnoten is its other end.
        /// </summary>
        void SwitchSchachtRefs(RohrDO rohrM, KnotenDO schacht, EMergeTyp mergetyp)
        {
            List<ModellObjektDO> objs = schacht.ListRefs.Where(b => b is ModellObjektDO)
                                    .Cast<ModellObjektDO>().ToList();
            KnotenDO knUmhaengen;
            KnotenDO neuerKnoten;
            if (mergetyp == EMergeTyp.AnHaltungOberhalb)
            {
                knUmhaengen = rohrM.SchachtUntenRef;
                neuerKnoten = rohrM.SchachtObenRef;
            }
            else
            {
                knUmhaengen = rohrM.SchachtObenRef;
                neuerKnoten = rohrM.SchachtUntenRef;
            }

            foreach (ModellObjektDO refObjekt in objs)
            {
                if (refObjekt is KanteDO)
                {
                    KanteDO kante = refObjekt as KanteDO;
                    // An edge leaving the inner node is made to leave knUmhaengen. If its other
                    // end already is knUmhaengen, it goes to neuerKnoten instead, so it never
                    // starts and ends at the same node.
                    if(schacht == kante.SchachtObenRef)
                    {
                        if (kante.SchachtUntenRef != knUmhaengen)
                        {
                            kante.SchachtObenRef = knUmhaengen;
                        }
                        else
                        {
                            kante.SchachtObenRef = neuerKnoten;
                        }
                    }
                    else
                    {
                        // The same rule applies to an edge that arrives at the inner node.
                        if (kante.SchachtObenRef != knUmhaengen)
                        {
                            kante.SchachtUntenRef = knUmhaengen;
                        }
                        else
                        {
                            kante.SchachtUntenRef = neuerKnoten;
                        }
                    }
                }
                // Outer catchments always go to knUmhaengen.
                if(refObjekt is AussengebietDO)
                {
                    (refObjekt as AussengebietDO).SchachtRef = knUmhaengen;
                }
            }

            m_system.Delete(schacht);
        }

        /// <summary>
        /// Prüft ob die gesuchte Rohranschlußbedingung in der aktuell gesetzten Haltung für einen dem Schacht zugeordneten Schacht vorliegt.
        /// </summary>
        private RohrDO PrufeHaltung4Merge(RohrDO rohr, KnotenDO knoten, bool istAktiv)
        {
            //Ausschlusskriterien
            if (knoten is SpeicherschachtDO || knoten is AuslassDO || knoten is VersickerungselementDO)
            {
                // A merge deletes this shared node, so storage shafts, outlets and infiltration
                // elements end the search here.
                LoggerMsg.WriteLine($"Haltung {rohr.Name} entspricht nicht den Kriterien : Knoten {knoten.Name} ist Speicherschacht, Versickerungselement oder Auslass");
                return null;
            }

            if (m_BauwerkeBehalten)
            {
                if (knoten.ListRefs.Where(be => be is BauwerkKnotenDO).Any())
                {
                    LoggerMsg.WriteLine($"Haltung {rohr.Name} entspricht nicht den Kriterien : Knoten {knoten.Name} gehört zu Bauwerk");
                    return null;
                }
            }

            if (m_MesselementeBehalten)
            {
                if (knoten.ListRefs.Where(be => be is MessdatenDO).Any())
                {
                    LoggerMsg.WriteLine($"Haltung {rohr.Name} entspricht nicht den Kriterien : Knoten {knoten.Name} ist ein Messelement");
                    return null;
                }
            }

            // Any edge of the special types listed here blocks the merge at this node.
            foreach (KanteDO k in knoten.GetKanten())
            {
                if (k is PumpeDO || k is WehrDO || k is SchieberDO || k is GrundSeitenauslassDO || k is DrosselDO)
                {
                    LoggerMsg.WriteLine($"Haltung {rohr.Name} entspricht nicht den Kriterien : Sonderbauwerke an Knoten {knoten.Name}");
                    return null;
                }
            }

            RohrDO rohrM = null;
            // Candidates are non-regulator pipes at the node, other than rohr, with the same
            // active status. Unlike strand members, they have no length limit.
            List<RohrDO> antiParallelV = knoten.ListRefs.Where(r => r is RohrDO && !(r is HReglerDO) && !(r is QReglerDO) && r != rohr &&
                (r as RohrDO).PlanungsstatusAktiv == istAktiv).Cast<RohrDO>().ToList();

            if (!m_Kanalart)
            {
                antiParallelV = antiParallelV.Where(r => r.Kanalart == rohr.Kanalart).ToList();
            }

            //ABWASS-295:
            if (knoten == rohr.SchachtObenRef)
            {
                // At the upper node only a pipe ending there qualifies, and at the lower node only
                // a pipe starting there, so the merged pipe keeps one flow direction.
                antiParallelV = antiParallelV.Where(r => r.SchachtUntenRef == rohr.SchachtObenRef).Cast<RohrDO>().ToList();
            }
            else
            {
                antiParallelV = antiParallelV.Where(r => r.SchachtObenRef == rohr.SchachtUntenRef).Cast<RohrDO>().ToList();
            }
            

            if (m_bSkip3KantenAnKnoten == true)
            {
                // This count includes every edge at the node, so the limit is more than two.
                // ErmittleFolgehaltung leaves out the current pipe and uses more than one.
                int cntK = knoten.ListRefs.Where(k => k is KanteDO).Count();
                if(cntK > 2)
                {
                    LoggerMsg.WriteLine($"Haltung {rohr.Name} entspricht nicht den Kriterien :{cntK} Haltungen an Knoten {knoten.Name}");
                    return null;
                }
            }

            if (m_MehrAls1Abgehend == true)
            {
                int cntK = knoten.ListRefs.Where(k => k is KanteDO && (k as KanteDO).SchachtObenRef == knoten).Count();
                if (cntK > 1)
                {
                    LoggerMsg.WriteLine($"Haltung {rohr.Name} entspricht nicht den Kriterien :{cntK} abgehende Haltungen an Knoten {knoten.Name}");
                    return null;
                }
            }

            // Every candidate is checked. When several pass, PriorisiereFiktiv keeps the first,
            // unless a later one is fictitious and the kept one is not.
            foreach (RohrDO r in antiParallelV)
            {
                double dSohlDiff = GetAbsoluteAbweichungSohlen(rohr, r);

                // The level check applies only when rohr is longer than the flat limit. Example:
                // with a 3 m flat limit and a 0.03 m maximum difference, a 5 m rohr with a 0.05 m
                // difference is rejected, while the same difference on a 2.5 m rohr passes.
                if (dSohlDiff > m_SohlDiffMax && rohr.Laenge > m_MaxHaltLengthPauschal)
                {
                    LoggerMsg.WriteLine($"Haltung {r.Name} entspricht nicht den Kriterien : Abweichung Sohlen {dSohlDiff.ToString("N3")} zu Haltung {rohr.Name} und Länge {rohr.Laenge} m");
                }
                else if (m_bPruefeQuerschnitt)
                {
                    // A candidate passes if its section deviates from rohr's by no more than
                    // m_dProzAbweichung percent.
                    double dProzAbwQs = GetProzAbweichungQuerschnitt(r, rohr);
                    if (dProzAbwQs <= m_dProzAbweichung)
                    {
                        rohrM = PriorisiereFiktiv(rohrM, r);
                        LoggerMsg.WriteLine($"Haltung {r.Name} entspricht den Kriterien : Abweichung DN {dProzAbwQs.ToString("N3")} zu Haltung {rohr.Name}");
                    }
                    else
                    {
                        LoggerMsg.WriteLine($"Haltung {r.Name} entspricht nicht den Kriterien : Abweichung DN {dProzAbwQs.ToString("N3")} zu Haltung {rohr.Name}");
                    }
                }
                else
                {
                    rohrM = PriorisiereFiktiv(rohrM, r);
                }
            }

            return rohrM;
        }

        /// <summary>
        /// Compares the bed levels of both pipes at their shared node, trying the four end pairings
        /// in order. Example: r1 upper at 101.20 and r2 lower at 101.15 at the same node give 0.05.
        /// </summary>
        private double GetAbsoluteAbweichungSohlen(RohrDO r1, RohrDO r2)
        {
            double dSohlhoeheDiff = 0.0;
            if (r1.SchachtObenRef == r2.SchachtUntenRef)
            {
                dSohlhoeheDiff = Math.Abs(r1.SohlhoeheObenOr0 - r2.SohlhoeheUntenOr0);
            }
            else if (r1.SchachtUntenRef == r2.SchachtObenRef)
            {
                dSohlhoeheDiff = Math.Abs(r1.SohlhoeheUntenOr0 - r2.SohlhoeheObenOr0);
            }
            else if (r1.SchachtUntenRef == r2.SchachtUntenRef)
            {
                dSohlhoeheDiff = Math.Abs(r1.SohlhoeheUntenOr0 - r2.SohlhoeheUntenOr0);
            }
            else if (r1.SchachtObenRef == r2.SchachtObenRef)
            {
                dSohlhoeheDiff = Math.Abs(r1.SohlhoeheObenOr0 - r2.SohlhoeheObenOr0);
            }
            else
            {
                // Reached when the two pipes share no node.
                throw new Exception($"Ermittlung der Sohldifferenz nicht möglich, da kein gemeinsamer Schacht.");
            }
            return dSohlhoeheDiff;
        }

        /// <summary>
        /// Gives the difference as a percentage of the larger section. A missing value, or a zero
        /// value for r2, counts as no deviation, so such pipes pass the check. Example: 0.30 and
        /// 0.25 give 0.05 / 0.30 * 100 = 16.7.
        /// </summary>
        private double GetProzAbweichungQuerschnitt(RohrDO r1, RohrDO r2)
        {
            if (!r1.Querschnitt.HasValue || !r2.Querschnitt.HasValue)
            {
                return 0.0;
            }
            if (r2.Querschnitt.Value == 0.0)
            {
                return 0.0;
            }
            //in Pozent
            double qsMax = Math.Max(r1.Querschnitt.Value, r2.Querschnitt.Value);
            double qsMin = Math.Min(r1.Querschnitt.Value, r2.Querschnitt.Value);
            return Math.Abs((qsMax - qsMin) / qsMax) * 100;
        }

        /// <summary>
        /// Walks upstream through the upper nodes with ErmittleFolgehaltung and returns the last
        /// pipe reached; with no predecessor it returns rohr itself. The besucht set ends the walk
        /// when a pipe comes round again in a cycle.
        /// </summary>
        public RohrDO FindeAnfangsHaltung(RohrDO rohr)
        {
            RohrDO rohrnext = null;
            RohrDO rFromN = rohr;
            bool bIstAktiv = rohr.PlanungsstatusAktiv;
            HashSet<RohrDO> besucht = new HashSet<RohrDO> { rohr };
            while (rohrnext == null)
            {
                rohrnext = ErmittleFolgehaltung(rFromN,
                    rFromN.SchachtObenRef as SchachtDO, bIstAktiv);
                if (rohrnext != null && besucht.Add(rohrnext))
                {
                    rFromN = rohrnext;
                    rohrnext = null;
                    continue;
                }
                else
                {
                    // Any non-null value ends the loop; rFromN still holds the last accepted pipe.
                    rohrnext = rohr;
                }
            }
            return rFromN;
        }

        /// <summary>
        /// Returns the neighbour at schacht that may continue the strand, or null. Both walks use
        /// it: at rohrAusgang's upper node it looks for a pipe ending there, and at its lower node
        /// for one starting there. When istAktiv is null, the planning status is not filtered.
        /// </summary>
        public RohrDO ErmittleFolgehaltung(RohrDO rohrAusgang, SchachtDO schacht, bool? istAktiv = null)
        {
            RohrDO rohrFolge = null;
            if (schacht == null)
            {
                return rohrFolge;
            }

            // Lists the pipes at the node in both directions; the direction of each candidate is
            // checked below.
            List<RohrDO> folgeHaltungen = schacht.ListRefs.Where(r => r is RohrDO
            && !(r is HReglerDO) && !(r is QReglerDO)
            && r != rohrAusgang
            && (istAktiv.HasValue ? istAktiv == (r as RohrDO).PlanungsstatusAktiv : true)).Cast<RohrDO>().ToList();

            if (!m_Kanalart)
            {
                folgeHaltungen = folgeHaltungen.Where(r => r.Kanalart == rohrAusgang.Kanalart).ToList();
            }

            // These node-level exclusions return null before any candidate is looked at.
            if (m_MesselementeBehalten)
            {
                if (schacht.ListRefs.Where(be => be is MessdatenDO).Any())
                {
                    LoggerMsg.WriteLine($"Knoten {schacht.Name} von Haltung {rohrAusgang.Name} ist ein Messlement.");
                    return null;
                }
            }

            if (m_BauwerkeBehalten)
            {
                if (schacht.ListRefs.Where(be => be is BauwerkKnotenDO).Any())
                {
                    LoggerMsg.WriteLine($"Haltung {rohrAusgang.Name} entspricht nicht den Kriterien : Knoten {schacht.Name} gehört zu Bauwerk");
                    return null;
                }
            }

            foreach (KanteDO k in schacht.GetKanten())
            {
                if (k is PumpeDO || k is WehrDO || k is SchieberDO || k is GrundSeitenauslassDO || k is DrosselDO)
                {
                    LoggerMsg.WriteLine($"Haltung {rohrAusgang.Name} entspricht nicht den Kriterien : Sonderbauwerke an Knoten {schacht.Name}");
                    return null;
                }
            }

            if (folgeHaltungen.Count > 0)
            {
                // Only pipes up to the larger length limit may join a strand.
                IEnumerable<RohrDO> rohreUngL8m = folgeHaltungen.Where(r => r.Laenge <= m_MaxHaltLengthSohldifferenz);

                if (m_bSkip3KantenAnKnoten)
                {
                    // rohrAusgang is left out of the count, so more than one other edge means the
                    // node is a branch point.
                    int cntK = schacht.ListRefs.Where(r => r is KanteDO
                    && r != rohrAusgang).Count();
                    if (cntK > 1)
                    {
                        LoggerMsg.WriteLine($"Strang mit Haltung {rohrAusgang.Name} übersprungen, Knoten {schacht.Name} hat mehr als 2 verbundene Kanten (Kreuzungspunkt) ");
                        return null;
                    }
                }

                if (m_MehrAls1Abgehend)
                {
                    int cntK = schacht.ListRefs.Where(r => r is KanteDO
                    && (r as KanteDO).SchachtObenRef == schacht).Count();
                    if (cntK > 1)
                    {
                        LoggerMsg.WriteLine($"Strang mit Haltung {rohrAusgang.Name} übersprungen, Knoten {schacht.Name} hat mehr als 2 abgehende Kanten (Kreuzungspunkt) ");
                        return null;
                    }
                }

                if (rohreUngL8m.Any())
                {
                    foreach (RohrDO r in rohreUngL8m)
                    {
                        if (r != rohrAusgang)
                        {
                            // Pipes already in a strand or kept in place, and pipes with
                            // measurement data when those are kept, are passed over.
                            if (m_AbgearbeiteteRohre.Contains(r.Name) ||
                                (m_MesselementeBehalten && r.ListRefs.Any(be => be is MessdatenDO)))
                            {
                                LoggerMsg.WriteLine($"Haltung {r.Name} übersprungen, wurde schon abgearbeitet ");
                                continue;
                            }

                            //ABWASS-295: check transit direction
                            if (rohrAusgang.SchachtObenRef == schacht)
                            {
                                if (r.SchachtUntenRef != schacht)
                                {
                                    continue;
                                }
                            }
                            else
                            if (rohrAusgang.SchachtUntenRef == schacht)
                            {
                                if (r.SchachtObenRef != schacht)
                                {
                                    continue;
                                }
                            }

                            double dSohlDiff = GetAbsoluteAbweichungSohlen(rohrAusgang, r);

                            // Same level rule as in PrufeHaltung4Merge: it is checked only when
                            // rohrAusgang is longer than the flat limit.
                            if (dSohlDiff > m_SohlDiffMax && rohrAusgang.Laenge > m_MaxHaltLengthPauschal)
                            {
                                LoggerMsg.WriteLine($"Haltung {r.Name} entspricht nicht den Kriterien : Abweichung Sohlen {dSohlDiff.ToString("N3")} zu Haltung {rohrAusgang.Name} bei Länge {rohrAusgang.Laenge}");
                            }
                            else if (m_bPruefeQuerschnitt)
                            {
                                double dProzAbwQs = GetProzAbweichungQuerschnitt(rohrAusgang, r);

                                if (dProzAbwQs <= m_dProzAbweichung)
                                {
                                    // Among several passing candidates, PriorisiereFiktiv decides
                                    // which one is kept.
                                    rohrFolge = PriorisiereFiktiv(rohrFolge, r);
                                }
                                else
                                {
                                    LoggerMsg.WriteLine($"Haltung {r.Name} entspricht nicht den Kriterien : Abweichung DN beträgt {dProzAbwQs.ToString("N2")}");
                                }
                            }
                            else
                            {
                                rohrFolge = PriorisiereFiktiv(rohrFolge, r);
                            }
                        }
                    }
                }
                else
                {
                    LoggerMsg.WriteLine($"Rohr {rohrAusgang.Name} hat keine Vorgängerhaltungen kürzer als {m_MaxHaltLengthSohldifferenz} m");
                }
            }
            else
            {
                LoggerMsg.WriteLine($"Rohr {rohrAusgang.Name} hat keine Vorgängerhaltungen");
            }
            return rohrFolge;
        }

        /// <summary>
        /// Keeps the first candidate, unless it is not fictitious and the new one is. So the first
        /// fictitious candidate wins, and failing that the first candidate. Example: A (not
        /// fictitious), B (fictitious), C (fictitious) gives B.
        /// </summary>
        private RohrDO PriorisiereFiktiv(RohrDO rohrAlt, RohrDO rohrNeu)
        {
            if (rohrAlt == null) { return rohrNeu; }
            if (rohrAlt.Planungsstatus == EPlanungsstatus.Fiktiv)
            {
                return rohrAlt;
            }
            if (rohrNeu.Planungsstatus == EPlanungsstatus.Fiktiv)
            {
                return rohrNeu;
            }
            return rohrAlt;
        }
    }
}
