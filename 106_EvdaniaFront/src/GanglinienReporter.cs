/*
 * Collects running simulation results for the edges and nodes a user has asked to watch, keeps a
 * bounded time series per object, and tells registered observers after each time step. Names
 * requested through AddElement or AddKnoten before the first data arrive are held in pending name
 * lists. The first LaufendeDatenKante or LaufendeDatenKnoten call records each object's position
 * in the delivered list and creates stores for the pending names. Every later call appends the
 * values read at those positions and then notifies observers. GetNamenTable and GetNames build
 * one-column tables of the known names, optionally filtered by the object kind looked up in the
 * attached EvdaniaSystem.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using Evdania.Front.Properties;
using System.Windows.Forms;


namespace Evdania.Front
{
    /// <summary>
    /// Nimmt die laufenden Simulationsdaten entgegen und
    /// haelt die Ganglinien der angeforderten Elemente und Knoten vor.
    /// </summary>
    class GanglinienReporter : IErgebnis
    {

        /// <summary>
        /// Set by every running-data call and reset only by Close, so it tells whether results have
        /// arrived since the last Close.
        /// </summary>
        private bool m_bIsRunning = false;
        /// <summary>
        /// One store per watched object; AddElement and AddKnoten check the pair of type and name
        /// against existing stores before adding.
        /// </summary>
        private List<GanglinieStore> m_Ganglinien;
        /// <summary>
        /// Element names requested before the index list exists. They become stores in the first
        /// LaufendeDatenKante call and still feed the Parameterdatei filter afterwards.
        /// </summary>
        private List<String> m_ElementNamenListe;
        private List<String> m_KnotenNamenListe;
        /// <summary>
        /// Maps each name to its position in the per-step element list and is filled once by the
        /// first call. An empty list means no element data has arrived yet, which is the test
        /// AddElement uses.
        /// </summary>
        private List<KeyValuePair<String, Int32>> m_IndexListElement;               // Index Liste fuer Element
        private List<KeyValuePair<String, Int32>> m_IndexListKnoten;                // Index Liste fuer Knoten
        private List<IGangLinienObserver> m_lstObserver;
        /// <summary>
        /// Read only by GetNamenListe with a kind filter; while it is null, that filter yields an
        /// empty list.
        /// </summary>
        private EvdaniaSystem m_ExtranSystem;


        public EvdaniaSystem ExtranSystem
        {
            get { return m_ExtranSystem; }
            set { m_ExtranSystem = value; }
        }

        public bool IsRunning
        {
            get { return m_bIsRunning; }
        }

        public GanglinienReporter()
        {
            m_lstObserver = new List<IGangLinienObserver>();
            m_Ganglinien = new List<GanglinieStore>();
            m_IndexListElement = new List<KeyValuePair<String, Int32>>();
            m_IndexListKnoten = new List<KeyValuePair<String, Int32>>();
            m_ElementNamenListe = new List<string>();
            m_KnotenNamenListe = new List<string>();
            m_ExtranSystem = null;
        }

        #region Notify an GangLiniengGrid 
        /// <summary>
        /// Adds an observer of the reporter.
        /// </summary>
        /// <param name="observer">Observer.</param>
        public void AddObserver(IGangLinienObserver observer)
        {
            lock (m_lstObserver)
            {
                m_lstObserver.Add(observer);
            }
        }

        /// <summary>
        /// Removes an observer from the reporter.
        /// </summary>
        /// <param name="observer">Observer.</param>
        public void RemoveObserver(IGangLinienObserver observer)
        {
            lock (m_lstObserver)
            {
                m_lstObserver.Remove(observer);
            }
        }
        
        /// <summary>
        /// Called after each running-data call. Observers reporting DisposedOrDisposing are
        /// skipped. Any exception, including one thrown by an observer, ends the loop for this time
        /// step and is swallowed, so it never reaches the caller of LaufendeDatenKante or
        /// LaufendeDatenKnoten.
        /// </summary>
        private void NotifyGanglinienUdate(DateTime dtCurrent)
        {
            try
            {
                lock (m_lstObserver)
                {
                    for (int x = 0; x < m_lstObserver.Count; x++)
                    {
                        if (!m_lstObserver[x].DisposedOrDisposing())
                        {
                            m_lstObserver[x].ObservedObjectGanglinieUpdated(dtCurrent);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Unlike the update notification, this runs without the observer lock and lets an
        /// observer's exception reach the caller of SimulationBeendet.
        /// </summary>
        private void NotifySimulationBeendet()
        {
            foreach (IGangLinienObserver observer in m_lstObserver)
            {
                observer.SimulationFinished();
            }
        }
        public void SimulationBeendet()
        {
            NotifySimulationBeendet();
        }
        #endregion
        
        /// <summary>
        /// Liefert in nicht threadgesicherter Weise die Ganglinie
        /// zum angegebenen Typ und Namen.
        /// </summary>
        /// <param name="typ"></param>
        /// <param name="strName"></param>
        /// <returns></returns>
        public GanglinieStore GetGangLinienStore(ObjektTyp typ, String strName)
        {
            // Throws ArgumentOutOfRangeException when no store matches, so callers may only ask
            // for names that already have a store.
            return m_Ganglinien.Where(n=>n.Typ == typ && n.Bezeichnug == strName).ToList()[0];
        }
        
        /// <summary>
        /// Names come from the index list, so the table has its one column but no rows until the
        /// first data call for that type. Any type other than Element selects the node list.
        /// </summary>
        public DataTable GetNames(ObjektTyp typ)
        {
            DataTable dt = new DataTable();
            List<KeyValuePair<String, Int32>> lstNameIndex;
            if (typ == ObjektTyp.Element)
                lstNameIndex = m_IndexListElement;
            else
                lstNameIndex = m_IndexListKnoten;
            // Spalten füllen
            dt.Columns.Add(new DataColumn(Resources.SpaltenName, typeof(String)));
            // Zeilen
            foreach (KeyValuePair<String, Int32> kvp in lstNameIndex)
            {
                DataRow dr = dt.NewRow();
                dr[0] = kvp.Key;
                dt.Rows.Add(dr);
            }
            return dt;
        }

        public void AddElement(String strBezeichnung)
        {
            // The element is already watched, so there is nothing to do.
            if (m_Ganglinien.Where(n => n.Typ == ObjektTyp.Element && n.Bezeichnug == strBezeichnung).ToList().Count > 0)
                return;
            // With no element data yet, positions are unknown. The name is therefore parked, and
            // the first LaufendeDatenKante call turns it into a store.
            if(m_IndexListElement.Count == 0)
            {
                m_ElementNamenListe.Add(strBezeichnung);
                return;
            }
            // Positions are known, so the store is created at once and starts filling from the
            // next time step.
            AddGanglinienStore(ObjektTyp.Element, strBezeichnung, true);
        }

        public void AddKnoten(String strBezeichnung)
        {
            // Same scheme as AddElement, using the node index list and LaufendeDatenKnoten.
            if (m_Ganglinien.Where(n => n.Typ == ObjektTyp.Knoten && n.Bezeichnug == strBezeichnung).ToList().Count > 0)
                return;
            if (m_IndexListKnoten.Count == 0)
            {
                m_KnotenNamenListe.Add(strBezeichnung);
                return;
            }
            AddGanglinienStore(ObjektTyp.Knoten, strBezeichnung, true);
        }
       
        public void Close()
        {
            m_bIsRunning = false;
        }
        
        public void Clear()
        {
            Dispose();
        }
        /// <summary>
        /// Empties and drops every store but keeps the index lists and pending names. Afterwards
        /// AddElement and AddKnoten create stores immediately instead of parking names, and
        /// IsRunning is unchanged.
        /// </summary>
        public void Dispose()
        {
            foreach (GanglinieStore gstore in m_Ganglinien)
                gstore.Dispose();
            m_Ganglinien.Clear();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="zeitpunkt"></param>
        /// <param name="liste"></param>
        public void LaufendeDatenKante(DateTime zeitpunkt, List<LaufendeDatenKante> liste)
        {
            m_bIsRunning = true;
            // The first call fixes each element's position by its order in this list; for example,
            // names A, B, C map to 0, 1, 2. Stores then read liste[gstore.Index] directly, so
            // later lists must keep the same order.
            if(m_IndexListElement.Count == 0)
            {
                for (int x = 0; x < liste.Count; x++)
                    m_IndexListElement.Add(new KeyValuePair<string, int>(liste[x].bezeichnung, x));
                // Pending names become stores now that their positions are known.
                foreach (String strBezeichnung in m_ElementNamenListe)
                    AddGanglinienStore(ObjektTyp.Element, strBezeichnung, false);
            }
            // Element stores take the four-value Add: flow, velocity, upper and lower water level,
            // each going to its own queue.
            foreach (GanglinieStore gstore in m_Ganglinien)
                if (gstore.Typ == ObjektTyp.Element)
                    gstore.Add(zeitpunkt, liste[gstore.Index].durchfluss, liste[gstore.Index].geschwindigkeit, liste[gstore.Index].wasserstandOben, liste[gstore.Index].wasserstandUnten);
            // Observers are told only after every store holds this time step's values.
            NotifyGanglinienUdate(zeitpunkt);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="zeitpunkt"></param>
        /// <param name="liste"></param>
        /// <returns></returns>
        public void LaufendeDatenKnoten(DateTime zeitpunkt, List<LaufendeDatenKnoten> liste)
        {
            m_bIsRunning = true;
            // Same first-call indexing as for elements, using the node list.
            if (m_IndexListKnoten.Count == 0)
            {
                for (int x = 0; x < liste.Count; x++)
                    m_IndexListKnoten.Add(new KeyValuePair<string, int>(liste[x].bezeichnung, x));
                foreach (String strBezeichnung in m_KnotenNamenListe)
                    AddGanglinienStore(ObjektTyp.Knoten, strBezeichnung, false);
            }

            // Node stores take the three-value Add: inflow, water level and surcharge volume.
            foreach (GanglinieStore gstore in m_Ganglinien)
                if (gstore.Typ == ObjektTyp.Knoten)
                    gstore.Add(zeitpunkt, liste[gstore.Index].zufluss, liste[gstore.Index].wasserstand, liste[gstore.Index].ueberstauvolumen);
            
            NotifyGanglinienUdate(zeitpunkt);
        }

        /// <summary>
        /// Structure data is accepted but not recorded.
        /// </summary>
        public void LaufendeDatenBauwerke(DateTime zeitpunkt, List<LaufendeDatenBauwerke> liste)
        {
        }

        /// <summary>
        /// Looks up the name's position in the index list of the given type and appends a store
        /// with that position. Any exception is swallowed, leaving the store list unchanged.
        /// </summary>
        private void AddGanglinienStore(ObjektTyp typ, String strBezeichnung, Boolean bWithNotify)
        {
            try
            {
                KeyValuePair<String, Int32> ckvp;
                if (typ == ObjektTyp.Element)
                    ckvp = m_IndexListElement.Find(x => x.Key == strBezeichnung);
                else
                    ckvp = m_IndexListKnoten.Find(x => x.Key == strBezeichnung);
                m_Ganglinien.Add(new GanglinieStore(ckvp.Key, typ, ckvp.Value));
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns all names the simulation reported for the type, in delivery order.
        /// </summary>
        private List<String> GetNamenListe(ObjektTyp ot)
        {
            if(ot == ObjektTyp.Element)
                return m_IndexListElement.Select(n => n.Key).ToList();
            else 
                return m_IndexListKnoten.Select(n => n.Key).ToList();
            
        }
        /// <summary>
        /// Returns the live pending-name list itself, not a copy.
        /// </summary>
        private List<String> GetParamNamenListe(ObjektTyp ot)
        {
            if (ot == ObjektTyp.Element)
                return m_ElementNamenListe;
            else
                return m_KnotenNamenListe;
        }
        /// <summary>
        /// Chooses the name source by filter. Alle gives every simulated name, Parameterdatei gives
        /// the names requested before the first data call, and any other value filters by object
        /// kind.
        /// </summary>
        public DataTable GetNamenTable(ObjektTyp ot, GanglinienFilter gf)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add(Resources.Name, typeof(String));
            List<String> st = null;
            switch(gf)
            { 
                case GanglinienFilter.Alle :
                    st = GetNamenListe(ot);
                    break;
                case GanglinienFilter.Parameterdatei :
                    st = GetParamNamenListe(ot);
                    break;
                default:
                    st = GetNamenListe(ot, gf);
                    break;
            }
            foreach (String str in st)
            {
                DataRow dr = dt.NewRow();
                dr[0] = str;
                dt.Rows.Add(dr);
            }
            return dt;
        }
        /// <summary>
        /// Die Namensliste mit dem gefordertem Filter erzeugen
        /// </summary>
        /// <param name="gf"></param>
        /// <returns>Liste mit Bezeichnungen</returns>
        private List<String> GetNamenListe(ObjektTyp ot, GanglinienFilter gf)
        {
            List<String> lstBezeichnungsListe = new List<String>();
            // Without a system to look objects up in, the result is an empty list.
            if (m_ExtranSystem == null)
                return lstBezeichnungsListe;
                
            if(ot == ObjektTyp.Element)
            {
                foreach (KeyValuePair<String, Int32> kvp in m_IndexListElement)
                {
                    KanteDO kante = m_ExtranSystem.GetByName<KanteDO>(kvp.Key);
                    // An edge is listed only when its kind and the filter agree, so each edge
                    // matches at most one filter value.
                    if (kante is RohrDO && gf == GanglinienFilter.Haltungen)
                        lstBezeichnungsListe.Add(kvp.Key);
                    else if (kante is WehrDO && gf == GanglinienFilter.Wehre)
                        lstBezeichnungsListe.Add(kvp.Key);
                    else if (kante is SchieberDO && gf == GanglinienFilter.Schieber)
                        lstBezeichnungsListe.Add(kvp.Key);
                    else if (kante is GrundSeitenauslassDO && gf == GanglinienFilter.GsAuslaesse)
                        lstBezeichnungsListe.Add(kvp.Key);
                    else if (kante is PumpeDO && gf == GanglinienFilter.Pumpen)
                        lstBezeichnungsListe.Add(kvp.Key);
                }
            }
            else
            {
                foreach (KeyValuePair<String, Int32> kvp in m_IndexListKnoten)
                {
                    KnotenDO knoten = m_ExtranSystem.GetByName<KnotenDO>(kvp.Key);
                    // The else-if order matters: a node that is a SpeicherschachtDO never reaches
                    // the SchachtDO test.
                    if (knoten is AuslassDO && gf == GanglinienFilter.Auslaesse)
                        lstBezeichnungsListe.Add(kvp.Key);
                    else if (knoten is SpeicherschachtDO)
                    {
                        // A storage shaft is added once per referenced pump that has a control
                        // shaft set and either names this node as control shaft or as upper shaft,
                        // so the same name can appear several times.
                        if (gf == GanglinienFilter.SteuerVonPumpen)
                        {
                            foreach (IBusinessEntity iBE in knoten.ListRefs)
                            {
                                KanteDO k = (KanteDO)iBE;
                                if (k is PumpeDO && !string.IsNullOrEmpty(((PumpeDO)k).Steuerschacht))
                                {
                                    if ( ((PumpeDO)k).Steuerschacht == knoten.Name)
                                        lstBezeichnungsListe.Add(kvp.Key);
                                    else if(((PumpeDO)k).SchachtOben == knoten.Name)
                                        lstBezeichnungsListe.Add(kvp.Key);
                                }
                            }
                        }
                        else if (gf == GanglinienFilter.SpSchaechte)
                            lstBezeichnungsListe.Add(kvp.Key);
                    }
                    else if (knoten is SchachtDO && gf == GanglinienFilter.Schaechte)
                        lstBezeichnungsListe.Add(kvp.Key);
                }
            }
            return lstBezeichnungsListe;
        }

        /// <summary>
        /// The remaining IErgebnis callbacks are accepted without effect; only running edge and
        /// node data feed the stores.
        /// </summary>
        public void Bilanz(Bilanzdaten daten)
        {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="liste"></param>
        public void StammdatenElement(List<StammdatenElement> liste)
        {
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="liste"></param>
        public void StammdatenKnoten(List<StammdatenKnoten> liste)
        {
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="liste"></param>
        public void TrockenwetterKnoten(List<TrockenDatenKnoten> liste)
        {
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="liste"></param>
        public void TrockenwetterElement(List<TrockenDatenKante> liste)
        {
        }
        public void Open()
        {
        }
        public void EndTimestep()
        {
        }
    }
}
