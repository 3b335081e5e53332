using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Elementklasse für Validierung des Subnetzes
    /// </summary>
    public class SubNetzValidator : IEnumerable
    {
        private EvdaniaSystem m_ExtranSystem;
        /// <summary>
        /// Stays null until SplitInSubnetze or ValidateAllHaveAuslass has run. AnzahlSubnetze, the
        /// indexer, Subnetze and GetEnumerator all need it filled first.
        /// </summary>
        private List<SubNetzHaltungList> m_lstSubnetze;

        /// <summary>
        /// constructor 
        /// </summary>
        public SubNetzValidator(EvdaniaSystem System)
        {
            m_ExtranSystem = System;
        }

        /// <summary>
        /// count of subnetz
        /// </summary>
        public int AnzahlSubnetze
        {
            get { return m_lstSubnetze.Count; }
        }

        /// <summary>
        /// get counts of subnetze without outlet or versickerungslelment
        /// </summary>
        public int GetAnzahlSubnetzeOhneAuslassOderVersickerungslement()
        {
            int anzahl = 0;
            foreach(var subnetz in m_lstSubnetze)
            {
                // Uses the flags set during the search, not the edge scan that
                // ValidateAllHaveAuslass does.
                if (subnetz.MitAuslass == false && subnetz.MitVersickerungselement == false)
                {
                    anzahl++;
                }
            }
            return anzahl;
        }

        /// <summary>
        /// access subnetz list object
        /// </summary>
        public SubNetzHaltungList this[int i]
        {
            get
            {
                return m_lstSubnetze[i];
            }
        }

        /// <summary>
        /// überprüft, ob jedes Subnetz mindestens einen Auslass hat
        /// </summary>
        public bool ValidateAllHaveAuslass()
        {
            // Splits lazily only on the first call. Later calls reuse the cached list even if the
            // network has changed since.
            if (m_lstSubnetze == null) m_lstSubnetze = GetSubNetze();

            foreach (SubNetzHaltungList lst in m_lstSubnetze)
            {
                // Counts edges with an outlet at either end, independent of the MitAuslass flag.
                // With no subnetworks at all, the method returns true.
                int auslaesse = (from n in lst where (n.SchachtObenRef is AuslassDO) || (n.SchachtUntenRef is AuslassDO)
                                 select n).Count();
                if (auslaesse == 0) return false;
            }
            return true;
        }

        /// <summary>
        /// Always rebuilds the list. Call this again after the network changes.
        /// </summary>
        public void SplitInSubnetze()
        {
            m_lstSubnetze = GetSubNetze();
        }

        private List<SubNetzHaltungList> GetSubNetze()
        {
            List<SubNetzHaltungList> subnetze = new List<SubNetzHaltungList>();

            // The list is fetched once so that resetting the flags and the scan below work on the
            // same nodes.
            List<KnotenDO> knotenliste = m_ExtranSystem.GetList<KnotenDO>(); //einmal anlegen

            foreach (KnotenDO knoten in knotenliste)
            {
                // istGefunden is shared state on the nodes. It must be cleared first, or nodes
                // left marked by an earlier search would be skipped and never start a subnetwork.
                knoten.istGefunden = false;
            }

            for (int i = 0; i < knotenliste.Count; i++)
            {
                KnotenDO knoten = knotenliste[i];
                // Nodes with no edges form no subnetwork. A node already reached by an earlier
                // search belongs to that subnetwork and is skipped.
                if (!knoten.istGefunden && knoten.AnzahlKanten > 0)    //knoten noch nicht gefunden, gefunden bedeutet in einem Subnetz!!
                {
                    SubNetzHaltungList liste = GetSingleSubNetz(knoten);

                    // A start node whose edges are all inactive yields an empty set, which is
                    // dropped.
                    if (liste.Count > 0) subnetze.Add(liste);                    
                }
            }

            return subnetze;
        }

        /// <summary>
        /// stellt fest, ob die Startkante zu dem Subnetz gehört 
        /// </summary>
        /// <param name="startkante">stetskante in richtung</param>
        /// <param name="stopAtSoBauwerk">stop at explizit werten für so bauwerke?</param>
        /// <param name="subnetz">soll ein subnetz gebildet werden oder ein knotenpfad</param>
        /// <param name="richtung">knotenpfad nach oben oder nach unten</param>
        /// <remarks>hier sind leider zwei funktionalitäten "versteckt":
        /// ermitteln des subnetzes zu einem knoten, wenn do.subnetz nicht explizit gefüllt ist (ist wohl in der regel nicht der fall)
        /// abgehen des knotenpfades an einer elementkante bis wahlweise nächsten steuerbauwerk oder bis zum ende
        /// </remarks>
        public SubNetzHaltungList GetKantenOberUnterhalb(KanteDO startkante, bool stopAtSoBauwerk, bool subnetz, ERichtung richtung)
        {
            // Any other direction than Oben or Unten is rejected before any flags are touched.
            if (richtung == ERichtung.Keine) throw new System.NotImplementedException();
            
            //ersteinmal so tun als sei bisher noch keine kante im system gefunden worden
            m_ExtranSystem.GetList<KnotenDO>().ForEach(k => k.istGefunden = false);

            //Rückgabesubnetz
            SubNetzHaltungList sNetz = new SubNetzHaltungList();

            // With subnetz true, stopAtSoBauwerk is ignored and the result is the connected
            // component, not a path.
            if (subnetz)
            {
                KnotenDO knoten;

                if (richtung == ERichtung.Oben)
                {
                    //bei der oberen kante ist der untere knoten in jedem fall teil des kantenpfades
                    if (startkante.SchachtUntenRef != null) startkante.SchachtUntenRef.istGefunden = true;
                    // The start edge's lower node is already marked, so the search from the upper
                    // node does not cross back over it.
                    knoten = startkante.SchachtObenRef;
                }
                else
                {
                    //bei der unteren kante ist der obere knoten auf jedem fall teil des kantenpfades
                    if (startkante.SchachtObenRef != null) startkante.SchachtObenRef.istGefunden = true;
                    knoten = startkante.SchachtUntenRef;
                }

                //hier herrscht folgende konstellation:
                //es ist bereits klar das die startkante teil des subnetzes ist, daher wird bei richtung ersteinmal
                //das gesamte subnetz ermittelt
                sNetz = GetSingleSubNetz(knoten);

                if (richtung == ERichtung.Unten)
                {
                    //wenn jedoch die untere kante betrachtet wird, dann muss in der rückgabeliste
                    //noch die startkante hinzugefügt werden
                    sNetz.Add(startkante);
                }

            }
            else
            {
                sNetz = new SubNetzHaltungList();

                // Path mode follows edges only in the given direction, either to the end or to the
                // next structure that is not pipe or regulator.
                FolgeKante(sNetz, startkante, stopAtSoBauwerk, richtung);
            }
            return sNetz;
        }

        /// <summary>
        /// Runs along the first outgoing edge in a loop and recurses for each further branch. A
        /// node is marked on first entry, so meshes and loops end instead of cycling.
        /// </summary>
        private void FolgeKante(SubNetzHaltungList SubNetz, KanteDO startkante, bool stopAtSoBauwerk, ERichtung richtung)
        {
            KanteDO k = startkante;
            IEnumerable<KanteDO> kanteneliste = null;
            //folgen der Kante in die angegebene Richtung ...
            if (richtung == ERichtung.Unten)
            {
                while (k != null)
                {
                    // The current edge is added before its node is checked. An edge that reaches
                    // an already visited node is still part of the result.
                    SubNetz.Add(k);
                    //...dabei wird beim nächsten Knoten überprüft, ...
                    if ((k.SchachtUntenRef != null) && (!k.SchachtUntenRef.istGefunden))
                    {
                        k.SchachtUntenRef.istGefunden = true;
                        //ob in die gewünschte Richtung Kanten gefunden werden.

                        //läuft der suchpfad bis zu ende oder stoppt er an so bauwerken
                        if (stopAtSoBauwerk)
                        {
                            // With stopAtSoBauwerk, only RohrDO, HReglerDO and QReglerDO edges are
                            // followed. Any other structure ends that branch.
                            kanteneliste = k.SchachtUntenRef.GetKanten<RohrDO, HReglerDO, QReglerDO>(richtung);
                        }
                        else
                        {
                            kanteneliste = k.SchachtUntenRef.GetKanten<KanteDO>(richtung);
                        }                      

                        // The list is enumerated several times here, by Any, Count and ElementAt.
                        if (kanteneliste.Any())
                        {
                            //Die erste Kante ist die neue, die Iteration erfolgt über diese ...
                            k = kanteneliste.ElementAt(0);
                            //... sind hier schon weitere Kanten gefunden worden, beginnt die Methode rekursiv
                            //für diese neu aufzurufen.
                            for (int i = 1; i < kanteneliste.Count(); i++)
                            {
                                FolgeKante(SubNetz, kanteneliste.ElementAt(i), stopAtSoBauwerk, richtung);
                            }
                        }
                        else
                        {
                            k = null;
                        }
                    }
                    else
                    {
                        k = null;
                    }
                }
            }
            else if (richtung == ERichtung.Oben)
            {
                // Mirror of the downstream branch, using SchachtObenRef in place of
                // SchachtUntenRef.
                while (k != null)
                {
                    SubNetz.Add(k);
                    if ((k.SchachtObenRef != null) && (!k.SchachtObenRef.istGefunden))
                    {
                        k.SchachtObenRef.istGefunden = true;

                        //läuft der suchpfad bis zu ende oder stoppt er an so bauwerken
                        if (stopAtSoBauwerk)
                        {
                            kanteneliste = k.SchachtObenRef.GetKanten<RohrDO, HReglerDO, QReglerDO>(richtung);
                        }
                        else
                        {
                            kanteneliste = k.SchachtObenRef.GetKanten<KanteDO>(richtung);
                        }

                        if (kanteneliste.Any())
                        {
                            k = kanteneliste.ElementAt(0);
                            for (int i = 1; i < kanteneliste.Count(); i++)
                            {
                                FolgeKante(SubNetz, kanteneliste.ElementAt(i), stopAtSoBauwerk, richtung);
                            }
                        }
                        else
                        {
                            k = null;
                        }
                    }
                    else
                    {
                        k = null;
                    }
                }
            }
        }

        private SubNetzHaltungList GetSingleSubNetz(KnotenDO startknoten)
        {
            SubNetzHaltungList sNetz = new SubNetzHaltungList();

            Zusammenhangskomponente(startknoten, sNetz);

            return sNetz;
        }


        /// <summary>
        /// belegt das übergebene Subnetz nach der "Zusammenhangskomponenten"-Methode
        /// </summary>
        private void Zusammenhangskomponente(KnotenDO startknoten, SubNetzHaltungList SubNetz)
        {
            // Breadth first search over active edges. Nodes are marked through istGefunden, so
            // callers must reset the flags first. It also sets MitAuslass, MitVersickerungselement
            // and HatMaschen on the set.
            if (startknoten == null) return;

            /*
            * Algorithmus, angelehnt an:
            * http://www.algorithmen.eu/#Zusammenhangskomponenten
            * http://de.wikipedia.org/wiki/Breitensuche
            */

            Queue<KnotenDO> Q = new Queue<KnotenDO>();
            // Runs parallel to Q. Each dequeued node comes with the node it was reached from, so
            // the edge just used is not mistaken for a mesh.
            Queue<KnotenDO> SoureceQueue = new Queue<KnotenDO>(); //in dieser Queue werden die Nodes des Vorgängerkonten abgelegt,
            //dann stellt man im folgenden sicher das man nicht >zurück< in die Richtung geht aus der man kommt

            Q.Enqueue(startknoten);
            // The start node is marked found when it is enqueued, like every other node.
            startknoten.istGefunden = true;
            SoureceQueue.Enqueue(startknoten); //von uns selbst kann man nicht zurück laufen

            while (Q.Count > 0)
            {
                KnotenDO currentKnoten = Q.Dequeue();
                KnotenDO vorgaenger = SoureceQueue.Dequeue();

                //gibt es derzeit im "subnetz"
                if (currentKnoten is AuslassDO)
                {
                    SubNetz.MitAuslass = true;
                }

                //gibt es derzeit im "subnetz"
                if (currentKnoten is VersickerungselementDO)
                {
                    SubNetz.MitVersickerungselement = true;
                }

                foreach (KanteDO k in currentKnoten.GetKanten())
                {
                    //wird zum Zusammenhang nur AKTIVE Kanten verwendet
                    if (k.PlanungsstatusAktiv)
                    {
                        //die Kante ausgehend vom derzeitigen Knoten
                        if (k.SchachtObenRef == currentKnoten)
                        {
                            KnotenDO endKnoten = k.SchachtUntenRef;

                            if (endKnoten != null)
                            {
                                // Found nodes are marked when enqueued, not when dequeued. This
                                // keeps each node in the queue at most once.
                                if (!endKnoten.istGefunden)
                                {
                                    Q.Enqueue(endKnoten);
                                    SoureceQueue.Enqueue(currentKnoten);

                                    SubNetz.Add(k);
                                    endKnoten.istGefunden = true;
                                }
                                //es wurde bereits ein knoten gefunden und hier ist er gerade nicht der vorgänger
                                //von maschen auszugehen ist unsicher, vorsichtshalber erzeugen wir aber extranknoten
                                else if (endKnoten != vorgaenger)
                                {
                                    SubNetz.HatMaschen = true;
                                    SubNetz.Add(k);
                                }
                            }
                        }
                        else //in der gegebenen Richtung gibt es eine potentielle Kante 
                        {
                            KnotenDO anfangsKnoten = k.SchachtObenRef;

                            // Incoming edges only add unseen nodes. One that leads to an already
                            // found node is not added and sets no mesh flag.
                            if (anfangsKnoten != null && !anfangsKnoten.istGefunden && anfangsKnoten != vorgaenger)
                            {
                                Q.Enqueue(anfangsKnoten);
                                SoureceQueue.Enqueue(currentKnoten);

                                SubNetz.Add(k);
                                anfangsKnoten.istGefunden = true;
                            }
                        }
                    }
                }
            } //while
        }

        /// <summary>
        /// Iterator used for functions during array read
        /// </summary>
        public IEnumerable Subnetze
        {
            get
            {
                foreach (SubNetzHaltungList subnetz in m_lstSubnetze)
                {
                    yield return subnetz;
                }
            }
        }

        #region IEnumerable Member

        /// <summary>
        /// default enumerator
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return m_lstSubnetze.GetEnumerator();
        }

        #endregion IEnumerable Member
    }
}
