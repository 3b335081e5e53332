/*
 * Merges chains of short pipes in a sewer network model into one surviving pipe, then deletes the
 * absorbed pipes and the manholes between them. DoWork copies the settings into fields, collects
 * candidate pipes up to the length limit (optionally only from one group) and marks those that
 * must be kept. For each remaining pipe, ProcessRohr walks upstream to the chain's first pipe with
 * FindeAnfangsHaltung, then downstream with ErmittleFolgehaltung, and hands the chain to
 * MergeStrang. MergeStrang extends the survivor, moves references onto it and deletes the rest.
 * The set m_AbgearbeiteteRohre is shared by every step, so no pipe is taken into two chains.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using System;
using System.Collections.Generic;
using System.Linq;
using List = System.Collections.Generic.List<Evdania.Extran.Data.DataObjects.RohrDO>;

namespace Evdania.HE_Editor.Core.Assistenten.Grobnetz
{
    /// <summary>
    /// Klasse zur Grobnetzreduktion von kurzen Haltungen. (Alle Rohre mit Länge kleiner einstellbarem Wert)
    /// </summary>
    internal class KurzeHaltungen
    {
        /// <summary>
        /// Model that all lookups and deletions go through; the merge changes it in place.
        /// </summary>
        private ExtranSystem m_system;
        private string m_strGruppe;
        private List m_listKurzRohre;
        /// <summary>
        /// Both group sets stay null unless DoWork runs with a group name. Every read of them is
        /// guarded by a check on m_strGruppe.
        /// </summary>
        private HashSet<SchachtDO> m_setSchaechteInGruppe;
        private HashSet<RohrDO> m_setHaltungenInGruppe;
        /// <summary>
        /// Pipes already handled: excluded ones, chain members and merge targets. It is filled in
        /// the constructor and never cleared, so a second DoWork on the same instance still skips
        /// pipes handled in the first run.
        /// </summary>
        private HashSet<RohrDO> m_AbgearbeiteteRohre;

        private double m_dProzAbweichung;
        /// <summary>
        /// Largest allowed invert difference, already scaled by 0.001 in DoWork.
        /// </summary>
        private double m_SohlDiffMax;
        private bool m_bPruefeQuerschnitt;
        private bool m_bSkip3KantenAnKnoten;
        private bool m_BauwerkeBehalten;
        private bool m_MesselementeBehalten;
        /// <summary>
        /// True allows pipes of different Kanalart to be merged; false limits candidates to the
        /// same Kanalart.
        /// </summary>
        private bool m_Kanalart;
        private bool m_MehrAls1Abgehend;

        private double m_MaxHaltLengthPauschal; // Maximale Haltungslänge  L<=MaxHaltLength
        private double m_MaxHaltLengthSohldifferenz; // Maximale Haltungslänge  L<=MaxHaltLength wenn Sohldifferenz überschritten wird

        /// <summary>
        /// Only the model is set here. All limits and flags come from DoWork, so they keep their
        /// default values (zero, false) until DoWork runs.
        /// </summary>
        public KurzeHaltungen(ExtranSystem system)
        {
            m_system = system;
            m_AbgearbeiteteRohre = new HashSet<RohrDO>();
        }


        /// <summary>
        /// Candidates are every pipe that is not an H or Q regulator and whose length is at most
        /// m_MaxHaltLengthSohldifferenz. They come from the whole model, or only from the named
        /// group when one is set.
        /// </summary>
        private List GetRohrListe()
        {
            if (string.IsNullOrEmpty(m_strGruppe))
            {
                return m_system.GetList<RohrDO>(r => !(r is HReglerDO)
                                                  && !(r is QReglerDO)
                                                  && r.Laenge <= m_MaxHaltLengthSohldifferenz);
            }
            return m_system.GetByName<GruppeDO>(m_strGruppe).GetRohrListe().Where(r => !(r is HReglerDO)
                                                                                    && !(r is QReglerDO)
                                                                                    && r.Laenge <= m_MaxHaltLengthSohldifferenz).ToList();
        }

        private bool CheckRohrInGruppe(RohrDO rohr)
        {
            return m_setHaltungenInGruppe.Contains(rohr);
        }
        /// <summary>
        /// Accepts any KnotenDO. A node that is not in the set, including one that is not a
        /// SchachtDO, gives false.
        /// </summary>
        private bool CheckSchachtInGruppe(KnotenDO knot)
        {
            return m_setSchaechteInGruppe.Contains<KnotenDO>(knot);
        }

        /// <summary>
        /// Keeps only the pipes of the group and logs each pipe it drops.
        /// </summary>
        private List GetListeRohreInGruppe(List listRohre)
        {
            List ret = new List();
            foreach (RohrDO r in listRohre)
            {
                if (CheckRohrInGruppe(r))
                {
                    ret.Add(r);
                }
                else
                {
                    LoggerMsg.WriteLine($"Haltung {r.Name} ist nicht in Gruppe, sie wurde daher von der Prozessierung ausgenommen");
                }
            }
            return ret;
        }


        /// <summary>
        /// Hauptroutine für die Reduktion von kurzen Haltungen
        /// </summary>
        /// <param name="param">Parameter für die Grobnetzreduktion</param>
        public void DoWork(GrobnetzParameter param)
        {
            m_BauwerkeBehalten = param.BauwerkeBehalten;
            m_MesselementeBehalten = param.MesselementeBehalten;
            m_MaxHaltLengthPauschal = param.MaxHaltungLaengePauschal;
            m_MaxHaltLengthSohldifferenz = param.MaxHaltLengthSohldifferenz;
            m_bPruefeQuerschnitt = param.PruefeQuerschnitt;
            m_dProzAbweichung = param.ProzentualeAbweichung;
            m_bSkip3KantenAnKnoten = param.Skip3KantenAnKnoten;
            m_MehrAls1Abgehend = param.MehrAls1Abgehend;
            m_Kanalart = param.UnterschiedlicheKanalartZusammenfassen;
            // The parameter is scaled by 1/1000, so a value of 50 gives a limit of 0.05, in the
            // same unit as the invert heights it is compared with.
            m_SohlDiffMax = param.Sohldifferenz * 0.001;
            m_strGruppe = param.Gruppe;

            // Parameter prüfen
            if (m_MaxHaltLengthPauschal > m_MaxHaltLengthSohldifferenz)
            {
                m_MaxHaltLengthSohldifferenz = m_MaxHaltLengthPauschal;
            }

            // This must come after the limit is adjusted, because GetRohrListe reads
            // m_MaxHaltLengthSohldifferenz.
            m_listKurzRohre = GetRohrListe(); // alle Rohre ermitteln, die für die Prozessierung infrage kommen
            // Schächte und Haltungen in Gruppe ermitteln
            if (!string.IsNullOrEmpty(m_strGruppe))
            {
                // These sets must be filled before any call to ErmittleFolgehaltung or
                // PruefeInGruppen, which read them whenever a group is set.
                GruppeDO grp = m_system.GetByName<GruppeDO>(m_strGruppe, false);
                m_setSchaechteInGruppe = grp.GetList<SchachtDO>().ToHashSet();
                m_setHaltungenInGruppe = grp.GetList<RohrDO>().ToHashSet();
            }
            LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_AnzahlHaltungenLaengeKleinGleich0, m_MaxHaltLengthSohldifferenz, m_listKurzRohre.Count));

            // The first pass only marks pipes as processed. A marked pipe is skipped by the second
            // pass, and ErmittleFolgehaltung also refuses to add it to another pipe's chain.
            foreach (RohrDO r in m_listKurzRohre)
            {
                if (m_BauwerkeBehalten)
                {
                    if (r.ListRefs.Any(be => be is BauwerkKanteDO)) // Wenn eine BW-Kante referenziert, keine Reduktion
                    {
                        LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_HaltungGehNichtZuEinemBw, r.Name));
                        m_AbgearbeiteteRohre.Add(r);
                        continue;
                    }
                }

                if (m_MesselementeBehalten)
                {
                    if (r.ListRefs.Any(be => be is MessdatenDO))
                    {
                        LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_HaltungIstMesselement, r.Name));
                        m_AbgearbeiteteRohre.Add(r);
                        continue;
                    }
                }

            }
            // m_listKurzRohre is a separate list, so deleting pipes during the merge does not
            // change this loop. Each deleted pipe was part of a chain and is therefore already
            // marked, so it is skipped here.
            foreach (RohrDO r in m_listKurzRohre)
            {
                if (m_AbgearbeiteteRohre.Contains(r)) continue;
                ProcessRohr(r);
            }
        }


        /// <summary>
        /// Builds one chain that contains, or starts upstream of, the given pipe, then merges it.
        /// The status (active or not) of the first pipe limits every later step to pipes with the
        /// same status.
        /// </summary>
        private void ProcessRohr(RohrDO rohr)
        {
            RohrDO Anfangshaltung;

            // When no start is found, upstream pipes form a closed loop, so only this pipe is
            // marked and nothing is merged.
            if (!FindeAnfangsHaltung(rohr, out Anfangshaltung)) // keine Anfangshaltung gefunden (Ring)
            {
                LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_StrangMitHaltungEnthaeltRinge, rohr.Name));
                m_AbgearbeiteteRohre.Add(rohr);
                return;
            }

            List lstStrang = new List();
            lstStrang.Add(Anfangshaltung);
            m_AbgearbeiteteRohre.Add(Anfangshaltung);

            bool istAktiv = Anfangshaltung.PlanungsstatusAktiv;
            LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_BeginStrangAnfangsHaltung, Anfangshaltung.Name));

            RohrDO next = Anfangshaltung;
            while (next != null)
            {
                // Walks downstream through the lower manhole. The walk ends when the next node is
                // not a SchachtDO, because the cast then gives null. Each found pipe is marked
                // before the next step, and ErmittleFolgehaltung skips marked pipes, so the walk
                // cannot visit a pipe twice and always ends.
                next = ErmittleFolgehaltung(next, next.SchachtUntenRef as SchachtDO, istAktiv);
                if (next != null)
                {
                    lstStrang.Add(next);
                    m_AbgearbeiteteRohre.Add(next);
                    LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_FuegeStrangHaltungZu, next.Name));
                }
            }
            MergeStrang(lstStrang, istAktiv);
        }




        /// <summary>
        /// Type vom Merge
        /// </summary>
        public enum EMergeTyp
        {
            /// <summary>
            /// AnHaltungOberhalb keeps the upstream pipe and extends it down to the chain's lower
            /// end. AnHaltungUnterhalb keeps the downstream pipe and extends it up to the chain's
            /// upper end.
            /// </summary>
            AnHaltungOberhalb,
            AnHaltungUnterhalb
        }

        /// <param name="rohr">Ausgangshaltung</param>
        /// <param name="rohrToMerge">Zu mergende Haltung</param>
        /// <param name="istAktiv">Inklusive aktiver oder inaktiver Haltungen</param>
        private EMergeTyp FindeZuMergendeLangeHaltung(RohrDO rohr, ref RohrDO rohrToMerge, bool istAktiv)
        {
            // Chooses a neighbour for a single short pipe, on its upstream or downstream side.
            // When neither side qualifies it sets rohrToMerge to null; the returned type is then
            // not used.
            LoggerMsg.WriteLine(Properties.Resources.GN_FindeZuVerbHaltung);
            // Haltungen oberhalb und unterhalb der betroffenen Haltung analysieren.
            RohrDO rohrOben = PrufeHaltung4Merge(rohr, rohr.SchachtObenRef, istAktiv);
            RohrDO rohrUnten = PrufeHaltung4Merge(rohr, rohr.SchachtUntenRef, istAktiv);
            // Drops a neighbour that lies outside the group, or whose shared manhole does.
            PruefeInGruppen(rohr, ref rohrOben, ref rohrUnten);
            // wo gibt es was zu mergen??
            if ((rohrOben == null) && (rohrUnten == null)) // nichts gefunden
            {
                LoggerMsg.WriteLine(Properties.Resources.GN_KeineZuVerbHaltungGefunden);
                rohrToMerge = null;
                return EMergeTyp.AnHaltungUnterhalb;
            }
            if (rohrOben == null) // nichts oben
            {
                rohrToMerge = rohrUnten;
                LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_HaltungVonUntenGefunden, rohrUnten.Name));
                return EMergeTyp.AnHaltungUnterhalb;
            }
            if (rohrUnten == null) // nichts unten
            {
                rohrToMerge = rohrOben;
                LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_HaltungVonObenGefunden, rohrOben.Name));
                return EMergeTyp.AnHaltungOberhalb;
            }
            // gibt es wen, dann priorisieren

            int kantenOben = rohr.SchachtObenRef.ListRefs.GetCount(b => b is KanteDO);
            int kantenUnten = rohr.SchachtUntenRef.ListRefs.GetCount(b => b is KanteDO);
            // When both ends together carry five or more edges, the end with exactly two edges
            // wins, downstream first. Example: 3 edges above and 2 below gives downstream; 2 above
            // and 3 below gives upstream. 4 above and 1 below matches no rule and falls through to
            // the fictive check.
            if (kantenOben + kantenUnten >= 5) // nicht wenn es eine Kreuzung gibt
            {
                LoggerMsg.WriteLine(Properties.Resources.GN_PrioKreuzungVermeiden);
                if (kantenUnten == 2)
                {
                    rohrToMerge = rohrUnten;
                    return EMergeTyp.AnHaltungUnterhalb;
                }
                if (kantenOben == 2)
                {
                    rohrToMerge = rohrOben;
                    return EMergeTyp.AnHaltungOberhalb;
                }
                if ((kantenOben > 2) && (kantenUnten > 2)) // wenn beide kreuzungspunkte, dann nach unten zusammenfassen
                {
                    rohrToMerge = rohrUnten;
                    return EMergeTyp.AnHaltungUnterhalb;
                }
            }

            // With a fictive lower manhole the merge goes downstream, so that manhole is the one
            // removed.
            if (rohr.SchachtUntenRef.Planungsstatus == EPlanungsstatus.Fiktiv) // prüfen wir die fiktiven Haltungen nach unten
            {
                LoggerMsg.WriteLine(Properties.Resources.GN_PrioFiktiveSchaechte);
                rohrToMerge = rohrUnten;
                return EMergeTyp.AnHaltungUnterhalb;
            }
            // The default, when both neighbours qualify and no earlier rule applied, is the
            // upstream neighbour.
            rohrToMerge = rohrOben;
            LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_HaltungVonObenGefunden, rohrOben.Name));
            return EMergeTyp.AnHaltungOberhalb;
        }

        /// <summary>
        /// Prüfen ob Haltung in Gruppe ist
        /// </summary>
        private void PruefeInGruppen(RohrDO rohr, ref RohrDO rohrOben, ref RohrDO rohrUnten)
        {
            // For an upstream neighbour its lower manhole is checked, and for a downstream
            // neighbour its upper manhole, so in both cases the manhole shared with rohr is
            // tested.
            if (!string.IsNullOrEmpty(m_strGruppe))
            {
                if (rohrOben != null && !CheckRohrInGruppe(rohrOben))
                {
                    LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_HaltungNichtInGruppe, rohrOben.Name));
                    rohrOben = null;
                }

                if (rohrOben != null && !CheckSchachtInGruppe(rohrOben.SchachtUntenRef))
                {
                    LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_SchachtNichtInGruppe, rohrOben.SchachtUntenRef.Name));
                    rohrOben = null;
                }

                if (rohrUnten != null && !CheckRohrInGruppe(rohrUnten))
                {
                    LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_HaltungNichtInGruppe, rohrUnten.Name));
                    rohrUnten = null;
                }

                if (rohrUnten != null && !CheckSchachtInGruppe(rohrUnten.SchachtObenRef))
                {
                    LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_SchachtNichtInGruppe, rohrUnten.SchachtObenRef.Name));
                    rohrUnten = null;
                }
            }
        }

        private void MergeStrang(List lstStrang, bool istAktiv)
        {
            // A chain from ProcessRohr always holds at least its start pipe, so lstStrang[0]
            // exists.
            RohrDO rohrMerge = null;
            EMergeTyp mergetyp = EMergeTyp.AnHaltungOberhalb;
            // A chain of one pipe cannot merge with itself, so a long neighbour is searched for
            // and becomes the survivor.
            if (lstStrang.Count < 2)
            {
                LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_StrangMitNur1Haltung, lstStrang[0].Name));
                LoggerMsg.WriteLine(Properties.Resources.GN_UntersKannVerbindenObenUnten);
                int kantenUnten = lstStrang[0].SchachtUntenRef.ListRefs.GetCount(be => be is KanteDO);
                int kantenOben = lstStrang[0].SchachtObenRef.ListRefs.GetCount(be => be is KanteDO);
                // The single pipe is left alone when its lower manhole joins three or more edges
                // and its upper manhole touches only this pipe.
                if (kantenUnten >= 3 && kantenOben == 1)
                {
                    LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_HaltungAnKreuzungsPunktNichtVerb, lstStrang[0].Name));
                    return; // unten eine Kreuzung
                }

                mergetyp = FindeZuMergendeLangeHaltung(lstStrang[0], ref rohrMerge, istAktiv);
                if (rohrMerge == null)
                {
                    LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_StrangWegenRegelnNichtAngeschl, lstStrang[0].Name));
                    return; // unten/oben nichts mehr dran wegen Regeln
                }
                // The neighbour is marked as processed so that later chains do not absorb the
                // survivor.
                m_AbgearbeiteteRohre.Add(rohrMerge);
            }
            // For a chain of two or more pipes the first, most upstream pipe survives, is removed
            // from the list and is extended downstream over the others.
            if (rohrMerge == null)
            {
                rohrMerge = lstStrang[0];
                lstStrang.Remove(rohrMerge);
                mergetyp = EMergeTyp.AnHaltungOberhalb;
            }

            rohrMerge.Zusatztext1 = Properties.Resources.Grobnetz;

            // Example: a chain of lengths 4, 3 and 2 keeps the pipe of length 4, adds 3 + 2 = 5,
            // and the survivor ends with length 9.
            double dLen = 0;
            for (int i = 0; i < lstStrang.Count; i++)
            {
                dLen += lstStrang[i].Laenge;
            }
            rohrMerge.Laenge += dLen;
            if (mergetyp == EMergeTyp.AnHaltungOberhalb)
            {
                // The survivor takes the lower manhole and lower invert of the last remaining
                // chain pipe, which is the bottom of the chain.
                rohrMerge.SchachtUntenRef = lstStrang[lstStrang.Count - 1].SchachtUntenRef;
                rohrMerge.SohlhoeheUnten = lstStrang[lstStrang.Count - 1].SohlhoeheUntenOr0;
                LoggerCSV.Instance.Write(rohrMerge.Name, true, false, true, String.Empty, rohrMerge.SchachtUnten, string.Empty);
            }
            else
            {
                // This branch is reached only for a single-pipe chain, so index 0 and index Count
                // - 1 refer to the same pipe.
                rohrMerge.SchachtObenRef = lstStrang[0].SchachtObenRef;
                rohrMerge.SohlhoeheOben = lstStrang[lstStrang.Count - 1].SohlhoeheObenOr0;
                LoggerCSV.Instance.Write(rohrMerge.Name, false, true, true, rohrMerge.SchachtOben, String.Empty, string.Empty);

            }

            // Equal settlement types let the catchment areas simply be added together. Otherwise a
            // single replacement discharger built from the chain carries them, and the survivor's
            // own catchment link and area are cleared.
            if (SiedlungsTypHelper.SindSiedlungstypenGleich(rohrMerge, lstStrang)) // wenn der siedlungstyp der Haltungen gleich ist, dann kein Ersatzobjekt brauchen
            {
                double dEinzugsgebiet = 0;
                for (int i = 0; i < lstStrang.Count; i++)
                {
                    dEinzugsgebiet += lstStrang[i].Einzugsgebiet;
                }
                rohrMerge.Einzugsgebiet += dEinzugsgebiet;
            }
            else
            {
                // If the helper throws, only its message is logged. The survivor's catchment link
                // and area are cleared either way.
                try
                {
                    EinzeleinleiterDO eel = SiedlungsTypHelper.ErzeugeEelAusSiedlTypen(m_system, rohrMerge, lstStrang);
                    LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_ErsatzEinzeilenleiterErstellt, eel.Name, rohrMerge.Name));
                    eel.RohrRef = rohrMerge;
                }
                catch (SiedlungsTypHelperException ex)
                {
                    LoggerMsg.WriteLine(ex.Message);
                }
                // umhängen Siedl-Typ
                rohrMerge.TeileinzugsgebietRef = null;
                rohrMerge.Einzugsgebiet = 0;
            }

            // Areas, single dischargers, stormwater treatment objects and parcels that point to an
            // absorbed pipe are moved to the survivor before the pipe is deleted.
            foreach (RohrDO r in lstStrang) // alle referenzen umhängen damit man die Objkete löschen kann
            {
                // Loops over a copy of ListRefs, so changes that the reassignments make to that
                // collection cannot affect the loop.
                foreach (IBusinessEntity be in new List<IBusinessEntity>(r.ListRefs))
                {
                    FlaecheDO flaeche = be as FlaecheDO;
                    if (flaeche != null)
                    {
                        flaeche.HaltungRef = rohrMerge;
                    }
                    EinzeleinleiterDO eel = be as EinzeleinleiterDO;
                    if (eel != null)
                    {
                        eel.RohrRef = rohrMerge;
                    }
                    RegenwasserbehandlungDO rwb = be as RegenwasserbehandlungDO;
                    if (rwb != null)
                    {
                        rwb.HaltungRef = rohrMerge;
                    }
                    FlurstueckDO flurst = be as FlurstueckDO;
                    if (flurst != null)
                    {
                        flurst.HaltungRef = rohrMerge;
                    }
                }
                LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_LoescheHaltung, r.Name));
                m_system.Delete(r); // unwichtige rohre löschen
                LoggerCSV.Instance.Write(r.Name, false, false, false, string.Empty, string.Empty, rohrMerge.Name);
            }
            // Example: chain A (S1 to S2), B (S2 to S3), C (S3 to S4), with A surviving as S1 to
            // S4. B gives S2 and S3, C's S3 is a duplicate that Add rejects, and S4 is the
            // survivor's own end. So exactly S2 and S3 are moved and deleted.
            HashSet<KnotenDO> umgehaengteSchaechte = new HashSet<KnotenDO>();
            for (int i = 0; i < lstStrang.Count; i++) // Schächte umhängen Referenzen
            {
                RohrDO r = lstStrang[i];
                if (rohrMerge.SchachtObenRef != r.SchachtObenRef && umgehaengteSchaechte.Add(r.SchachtObenRef))
                {
                    SwitchSchachtRefs(rohrMerge, r.SchachtObenRef, mergetyp);
                }
                if (rohrMerge.SchachtUntenRef != r.SchachtUntenRef && umgehaengteSchaechte.Add(r.SchachtUntenRef))
                {
                    SwitchSchachtRefs(rohrMerge, r.SchachtUntenRef, mergetyp);
                }
            }
        }

        private void SwitchSchachtRefs(RohrDO rohrM, KnotenDO schacht, EMergeTyp mergetyp)
        {
            // Moves every edge and outside catchment at a manhole that is being removed onto the
            // survivor's ends, then deletes the manhole. For AnHaltungOberhalb the preferred
            // target is the survivor's lower manhole; otherwise it is its upper manhole.
            var kanten = schacht.ListRefs.FindAllOfType<ModellObjektDO>();
            KnotenDO newOb;
            KnotenDO newUn;
            if (mergetyp == EMergeTyp.AnHaltungOberhalb)
            {
                newOb = rohrM.SchachtUntenRef;
                newUn = rohrM.SchachtObenRef;
            }
            else
            {
                newOb = rohrM.SchachtObenRef;
                newUn = rohrM.SchachtUntenRef;
            }
            foreach (ModellObjektDO k in kanten)
            {
                if (k is KanteDO)
                {
                    KanteDO k1 = k as KanteDO;
                    // An edge is reconnected to newOb, unless its other end already is newOb. In
                    // that case it goes to newUn, so the edge never connects a manhole to itself.
                    if (schacht == k1.SchachtObenRef)
                    {
                        if (k1.SchachtUntenRef != newOb) { k1.SchachtObenRef = newOb; }
                        else
                        {
                            k1.SchachtObenRef = newUn;
                        }
                    }
                    else
                    {
                        if (k1.SchachtObenRef != newOb) { k1.SchachtUntenRef = newOb; }
                        else
                        {
                            k1.SchachtUntenRef = newUn;
                        }
                    }
                }
                // An outside catchment always moves to newOb.
                if (k is AussengebietDO)
                {
                    (k as AussengebietDO).SchachtRef = newOb;
                }
            }
            LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_LoescheSchacht, schacht.Name));
            m_system.Delete(schacht);
        }

        private RohrDO PrufeHaltung4Merge(RohrDO rohr, KnotenDO knoten, bool istAktiv)
        {
            // Returns the neighbour at knoten that rohr may be merged into, or null. Some node
            // kinds, structure or measurement links, and special edges at the node rule out the
            // whole node before any single pipe is looked at.
            if (knoten is SpeicherschachtDO || // Speicherschächte nie zusammenfassen
              knoten is AuslassDO ||             // Auslässe nie zusammenfassen
              knoten is VersickerungselementDO)  // Versickerungselement nie zusammenfassen
            {
                LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_HaltNichtKriterienKnotenIstSpeicher, rohr.Name, knoten.Name));
                return null;
            }
            if (m_BauwerkeBehalten)
            {
                if (knoten.ListRefs.Any(be => be is BauwerkKnotenDO)) // Wenn ein BW-Knoten referenziert, keine Reduktion
                {
                    LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_HaltNichtKriterienKnotGehoertZuBW, rohr.Name, knoten.Name));
                    return null;
                }
            }
            if (m_MesselementeBehalten)
            {
                if (knoten.ListRefs.Any(be => be is MessdatenDO)) // Wenn ein Messelement referenziert, keine Reduktion
                {
                    LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_HaltNichtKriterienKnotGehoertIstMessel, rohr.Name, knoten.Name));
                    return null;
                }
            }
            foreach (KanteDO k in knoten.GetKanten())
            {
                if (k is PumpeDO || // Haltungen mit SBW nicht zusammenfassen
                    k is WehrDO ||
                    k is SchieberDO ||
                    k is GrundSeitenauslassDO ||
                    k is DrosselDO)
                {
                    LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_HaltNichtKriterienSBWanKnoten, rohr.Name, knoten.Name));
                    return null;
                }
            }
            RohrDO result = null;

            // Candidates have the same status as the chain, are not regulators and are not rohr
            // itself.
            var liste = knoten.ListRefs // Haltungen im Kontext finden
                .FindAllOfType<RohrDO>(r => !(r is HReglerDO)
                                             && !(r is QReglerDO)
                                             && r != rohr
                                             && r.PlanungsstatusAktiv == istAktiv);
            if (!m_Kanalart) // wenn hier kein Unterschied zugelassen wird,
            {
                liste = liste.Where(r => r.Kanalart == rohr.Kanalart).ToList(); // nur Haltungen mit gleicher Kanalart zulassen
            }

            // At rohr's upper manhole a candidate must end there, and at its lower manhole it must
            // start there, so only pipes in line with rohr remain.
            liste = (knoten == rohr.SchachtObenRef) ? liste.Cast<RohrDO>().Where(r => r.SchachtUntenRef == rohr.SchachtObenRef).ToList()
                                                     : liste.Cast<RohrDO>().Where(r => r.SchachtObenRef == rohr.SchachtUntenRef).ToList();

            if (m_bSkip3KantenAnKnoten == true)
            {
                // With this flag, a node with more than two edges (a junction) is never merged
                // across.
                int countKanten = knoten.ListRefs.GetCount(k => k is KanteDO);
                if (countKanten > 2)
                {
                    LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_HaltNichtKriterienXHaltAnKnoten, rohr.Name, countKanten, knoten.Name));
                    return null;
                }
            }

            // test ob abgehend mehr als 1
            if (m_MehrAls1Abgehend)
            {
                // Counts the edges that leave the node. More than one means a branching point.
                int countAbg = knoten.ListRefs.GetCount(k => k is KanteDO && (k as KanteDO).SchachtObenRef == knoten);
                if (countAbg > 1)
                {
                    LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_HaltNichtKriterienXAbgehHaltAnKnoten, rohr.Name, countAbg, knoten.Name));
                    return null;
                }
            }

            // Prüfen der Kriterien gemäß Benutzereinstellungen
            foreach (RohrDO r in liste)
            {
                double dSohldifferenzAbs = GetAbsoluteAbweichungSohlen(rohr, r);

                // The invert difference only blocks rohr when rohr is longer than the flat limit.
                // A pipe at or below that limit merges whatever the invert difference.
                if ((dSohldifferenzAbs > m_SohlDiffMax) && (rohr.Laenge > m_MaxHaltLengthPauschal))
                {
                    LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_HaltNichtKriterienAbwSohleHaltLaenge,
                             r.Name, dSohldifferenzAbs.ToString("N3"), rohr.Name, rohr.Laenge));
                }
                else if (SiedlungsTypHelper.HabenGleicheZeitmuster(rohr, r))
                {
                    if (m_bPruefeQuerschnitt)
                    {
                        // The percentage is measured against the larger cross-section; see
                        // GetProzAbweichungQuerschnitt.
                        double dProzAbweichungTmp = GetProzAbweichungQuerschnitt(r, rohr);
                        if (dProzAbweichungTmp <= m_dProzAbweichung)
                        {
                            // With several suitable candidates, the first fictive one wins, or
                            // else the first one found.
                            result = PriorisiereFiktiv(result, r);
                            LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_HaltKriterienAbwDnZuHalt,
                                                              r.Name, dProzAbweichungTmp.ToString("N1"), rohr.Name));
                        }
                        else
                        {
                            LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_HaltNichtKriterienAbwDnZuHalt,
                                                              r.Name, dProzAbweichungTmp.ToString("N1"), rohr.Name));
                        }
                    }
                    else
                    {
                        result = PriorisiereFiktiv(result, r);
                    }
                }
            }
            return result;
        }


        private double GetAbsoluteAbweichungSohlen(RohrDO r1, RohrDO r2)
        {
            // Compares the invert heights at the manhole the two pipes share, testing the end
            // pairings in this order. Example: r1's upper invert is 10.20 and r2's lower invert is
            // 10.15 at the same manhole, giving 0.05.
            if (r1.SchachtObenRef == r2.SchachtUntenRef)
            {
                return Math.Abs(r1.SohlhoeheObenOr0 - r2.SohlhoeheUntenOr0);
            }
            if (r1.SchachtUntenRef == r2.SchachtObenRef)
            {
                return Math.Abs(r1.SohlhoeheUntenOr0 - r2.SohlhoeheObenOr0);
            }
            if (r1.SchachtUntenRef == r2.SchachtUntenRef)
            {
                return Math.Abs(r1.SohlhoeheUntenOr0 - r2.SohlhoeheUntenOr0);
            }
            if (r1.SchachtObenRef == r2.SchachtObenRef)
            {
                return Math.Abs(r1.SohlhoeheObenOr0 - r2.SohlhoeheObenOr0);

            }
            // Pipes with no shared manhole cannot be compared, so an exception is thrown.
            throw new Exception(Properties.Resources.GN_ErmSohlDiffNichtMoeglGemSchacht);
        }

        private double GetProzAbweichungQuerschnitt(RohrDO r1, RohrDO r2)
        {
            // A missing cross-section, or a zero on r2, gives 0, which counts as within any
            // tolerance.
            if (!r1.Querschnitt.HasValue || !r2.Querschnitt.HasValue)
            {
                return 0;
            }
            if (r2.Querschnitt.Value == 0)
            {
                return 0;
            }
            // Example: 400 and 300 give (400 - 300) / 400 * 100 = 25 percent.
            double groesserer = Math.Max(r1.Querschnitt.Value, r2.Querschnitt.Value);
            double kleinerer = Math.Min(r1.Querschnitt.Value, r2.Querschnitt.Value);
            return Math.Abs((groesserer - kleinerer) / groesserer) * 100;
        }

        private bool FindeAnfangsHaltung(RohrDO rohr, out RohrDO result)
        {
            // Follows upstream pipes through each upper manhole, keeping every pipe seen in a set.
            // A pipe that shows up again means the pipes form a ring.
            result = null;
            RohrDO anfang = null;
            RohrDO akt = rohr;
            bool istAktiv = rohr.PlanungsstatusAktiv;
            HashSet<RohrDO> test = new HashSet<RohrDO>();
            while (anfang == null)
            {
                // Uses the same ErmittleFolgehaltung as the downstream walk, so the rules that
                // stop a chain also stop the search for its start, including when the upper node
                // is not a SchachtDO.
                anfang = ErmittleFolgehaltung(akt, akt.SchachtObenRef as SchachtDO, istAktiv);
                if (test.Contains(anfang)) // Haltung schon mal im Test drin, dann ist geschlossener Strang
                    return false;
                test.Add(anfang);
                if (anfang != null)
                {
                    akt = anfang;
                    anfang = null;
                }
                else
                {
                    // No pipe further upstream: anfang is set only to end the loop, and the result
                    // is akt.
                    anfang = rohr; // Anfangshaltung gefunden
                }
            }
            // Example: C with B above it and A above B, and nothing above A, gives A.
            result = akt;
            return true;
        }

        /// <summary>
        /// Gives the next pipe beyond schacht in the walk direction, which is upstream when schacht
        /// is the upper manhole of rohrAusgang and downstream when it is the lower one, or null
        /// when the chain must end there. A null istAktiv skips the status filter.
        /// </summary>
        public RohrDO ErmittleFolgehaltung(RohrDO rohrAusgang, SchachtDO schacht, bool? istAktiv = null)
        {
            RohrDO result = null;

            // The callers pass a cast with as, so a node that is not a SchachtDO arrives here as
            // null and ends the chain.
            if (schacht == null)
            {
                return result;
            }

            var liste = schacht.ListRefs
                            .FindAllOfType<RohrDO>(r => !(r is HReglerDO || r is QReglerDO || r == rohrAusgang) // Haltung ist nicht das was aktuell gesucht wird
                                                     && (istAktiv != null ? istAktiv == r.PlanungsstatusAktiv : true)); //Planungsstatus stimmt mit angeforderter überein

            // Prüfen auf Gruppe
            if (!string.IsNullOrEmpty(m_strGruppe))
            {
                // A manhole outside the group ends the chain, and so do pipes outside it.
                if (!m_setSchaechteInGruppe.Contains(schacht))
                {
                    LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_SchachtVonHaltungNichtInGruppe, schacht.Name, rohrAusgang.Name));
                    return null;
                }
                liste = GetListeRohreInGruppe(liste);
            }

            // Prüfen auf gleiche Kanalart
            if (!m_Kanalart)
            {
                liste = liste.Where(r => r.Kanalart == rohrAusgang.Kanalart)
                             .ToList();
            }

            // Only pipes with the same time pattern as rohrAusgang can continue the chain.
            if (liste.Count > 0)
            {
                liste = liste.Where(r => SiedlungsTypHelper.HabenGleicheZeitmuster(r, rohrAusgang, true))
                             .ToList();
            }

            if (m_MesselementeBehalten)
            {
                if (schacht.ListRefs.Any(be => be is MessdatenDO)) // Wenn ein Messelement referenziert, keine Reduktion
                {
                    LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_KnotVonHaltIsMesselem, schacht.Name, rohrAusgang.Name));
                    return null;
                }
            }

            if (m_BauwerkeBehalten)
            {
                if (schacht.ListRefs.Any(be => be is BauwerkKnotenDO)) // Wenn ein BW-Knoten referenziert, keine Reduktion
                {
                    LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_HaltNichtKriterienKnotGehoertZuBW, rohrAusgang.Name, schacht.Name));
                    return null;
                }
            }

            // Special edges (pump, weir, gate, bottom or side outlet, throttle) at the manhole end
            // the chain.
            foreach (KanteDO k in schacht.GetKanten())
            {
                if (k is PumpeDO || // Haltungen mit SBW nicht zusammenfassen
                    k is WehrDO ||
                    k is SchieberDO ||
                    k is GrundSeitenauslassDO ||
                    k is DrosselDO)
                {
                    LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_HaltNichtKriterienSBWanKnoten, rohrAusgang.Name, schacht.Name));
                    return null;
                }
            }

            if (liste.Count > 0)
            {
                // The candidates here are pipes no longer than the upper length limit.
                var kurzeHaltungen = liste.Where(r => r.Laenge <= m_MaxHaltLengthSohldifferenz);

                // With this flag, a manhole with more than one edge besides rohrAusgang is a
                // junction and ends the chain. The check, and the outgoing check below, run only
                // when candidates exist.
                if (m_bSkip3KantenAnKnoten && schacht.ListRefs.GetCount(r => r is KanteDO && r != rohrAusgang) > 1)
                {
                    LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_StrangMitHaltKnotHatMehrAls2VerbKant,
                                                      rohrAusgang.Name, schacht.Name));
                    return null;
                }

                // test ob abgehend mehr als 1
                if (m_MehrAls1Abgehend && schacht.ListRefs.GetCount(r => r is KanteDO && (r as KanteDO).SchachtObenRef == schacht) > 1)
                {
                    LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_StrangMitHaltKnotHatMehrAls2AbgehKant,
                                                      rohrAusgang.Name, schacht.Name));
                    return null;
                }

                if (kurzeHaltungen.Any()) // Haltungen bis zur Maximallänge vorhanden
                {
                    foreach (RohrDO rohr in kurzeHaltungen)
                    {
                        if (rohr != rohrAusgang) // rohr ist nicht die Ausgangshaltung
                        {
                            // Marked pipes are skipped. This is what keeps the walks from looping
                            // and keeps pipes out of two chains.
                            if (m_AbgearbeiteteRohre.Contains(rohr)) // wenn das Rohr schon bearbeitet wurde
                            {
                                LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_StepHaltungSchonAbgearb, rohr.Name));
                                continue;
                            }
                            // prüfen, ob die richtige Haltung unter/oberhalb liegt
                            if (rohrAusgang.SchachtObenRef == schacht)
                            {
                                // When walking upstream a candidate must end at schacht, and when
                                // walking downstream it must start there.
                                if (rohr.SchachtUntenRef != schacht)
                                    continue;
                            }
                            else
                            {
                                if (rohrAusgang.SchachtUntenRef == schacht)
                                {
                                    if (rohr.SchachtObenRef != schacht)
                                        continue;
                                }
                            }

                            double dSohldifferenzAbs = GetAbsoluteAbweichungSohlen(rohrAusgang, rohr);

                            // Example: flat limit 5, upper limit 15, invert limit 0.05. A pipe of
                            // length 4 continues despite a difference of 0.3, while a pipe of
                            // length 10 needs a difference of at most 0.05.
                            if ((dSohldifferenzAbs > m_SohlDiffMax) && (rohrAusgang.Laenge > m_MaxHaltLengthPauschal))
                            {
                                LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_HaltNichtKriterienAbwSohleBeiLaenge,
                                    rohr.Name, dSohldifferenzAbs.ToString("N3"), rohrAusgang.Name, rohrAusgang.Laenge));
                            }
                            else if (m_bPruefeQuerschnitt)
                            {
                                // Candidates pass when their cross-section deviation from
                                // rohrAusgang is at or below the set percentage; see
                                // GetProzAbweichungQuerschnitt.
                                double dProzAbweichung = GetProzAbweichungQuerschnitt(rohrAusgang, rohr);
                                if (dProzAbweichung <= m_dProzAbweichung)
                                {
                                    result = PriorisiereFiktiv(result, rohr);
                                }
                                else
                                {
                                    LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_HaltNichtKriterienAbwDn,
                                                                      rohr.Name, dProzAbweichung.ToString("N2")));
                                }

                            }
                            else
                            {
                                result = PriorisiereFiktiv(result, rohr);
                            }
                        }
                    }
                }
                else
                {
                    LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_HaltKeineVorgaengerKuerzerAls,
                              rohrAusgang.Name, m_MaxHaltLengthSohldifferenz));
                }
            }
            else
            {
                LoggerMsg.WriteLine(string.Format(Properties.Resources.GN_HaltKeineVorgaenger, rohrAusgang.Name));
            }
            return result;
        }


        /// <summary>
        /// Ermittelt die Priorität zwischen Haltungen wenn eine oder beide HALTUNGEN fiktiv
        /// wird die fiktive bevorzugt.
        /// Wenn beide aktiv oder inaktiv wird rohrAlt zurückgegeben
        /// </summary>
        private RohrDO PriorisiereFiktiv(RohrDO rohrAlt, RohrDO rohrNeu)
        {
            // The callers pass the running result as rohrAlt in a loop, so the outcome is the
            // first fictive candidate, or the first candidate when none is fictive.
            if (rohrAlt == null) // immer neu nehmen, wenn alt leer ist
            {
                return rohrNeu;
            }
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
