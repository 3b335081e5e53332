/*
 * Holds the recent time series of one watched edge or node, each series being a bounded queue of
 * time and nullable value pairs. The reporter appends one time step per call through one of the
 * two Add overloads: edges write four queues and nodes write three. Readers get copies through
 * GetGanglinie, which maps a curve kind onto the queue that the matching overload filled. Each
 * queue is locked on itself, so appends and copies of the same queue never interleave. Static
 * helpers supply display text and units for a curve kind.
 */
using System;
using System.Collections.Generic;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Data.DataObjects;
using Evdania.Business.Framework;
using System.Linq;
using Evdania.Front.Properties;

namespace Evdania.Front
{
    /// <summary>
    /// Ein GanglinieStore ist das Datenobjekt
    /// fuer eine einzelne Ganglinie.
    /// Neue Daten koennen an das Ende hinzugefuegt werden
    /// Alternativ koennen die Daten ueber den Index
    /// angefordert werden.
    /// Der Index ist die Position der Ganglinie in der
    /// simulationseigenen Liste der Stammdaten aller Objekte.
    /// </summary>
    class GanglinieStore
    {
        private String m_strBezeichnug;
        private Int32 m_iIndex;
        private ObjektTyp m_Typ;
        private String m_strDisplayTyp;
        /// <summary>
        /// Shared by edge flow and node inflow; it receives the first value of either Add.
        /// </summary>
        private Queue<KeyValuePair<DateTime, Double?>> m_GanglinieQ;
        /// <summary>
        /// Velocity, written only by the edge overload, so it stays empty for nodes.
        /// </summary>
        private Queue<KeyValuePair<DateTime, Double?>> m_GanglinieV;
        /// <summary>
        /// Holds the upper water level for edges and the surcharge volume for nodes.
        /// </summary>
        private Queue<KeyValuePair<DateTime, Double?>> m_GanglinieX;
        /// <summary>
        /// Holds the lower water level for edges and the water level for nodes.
        /// </summary>
        private Queue<KeyValuePair<DateTime, Double?>> m_GanglinieHU;


        /// <summary>
        /// Upper bound on entries per queue, 200 by default. Lowering it takes effect gradually,
        /// because each Add removes only one old entry per queue; after a change from 200 to 100, a
        /// full queue stays at 200.
        /// </summary>
        private int m_iMaxValues;
        

        /// <summary>
        /// Der Konstruktor muss immer den unverwechselbaren
        /// Index der Ganglinie erhalten.
        /// </summary>
        /// <param name="iIndex"></param>
        public GanglinieStore( String strBezeichnung, ObjektTyp typ, Int32 iIndex)
        {
            m_strBezeichnug = strBezeichnung;
            m_iIndex = iIndex;
            m_Typ = typ;
            m_GanglinieQ = new Queue<KeyValuePair<DateTime, double?>>();
            m_GanglinieV = new Queue<KeyValuePair<DateTime, double?>>();
            m_GanglinieX = new Queue<KeyValuePair<DateTime, double?>>();
            m_GanglinieHU = new Queue<KeyValuePair<DateTime, double?>>();
            m_iMaxValues = 200;
        }
        /// <summary>
        /// Set and read by callers only; nothing in this class uses it.
        /// </summary>
        public String DisplayTyp
        {
            set { m_strDisplayTyp = value; }
            get { return m_strDisplayTyp;}
        }
        /// <summary>
        /// An unknown kind yields an empty string.
        /// </summary>
        public static String GetGanglinienArtDescr(GanglinienArt ga)
        {
            switch (ga)
            {
                case GanglinienArt.Durchfluss:
                    return Resources.Durchfluss;
                case GanglinienArt.Geschwindigkeit:
                    return Resources.Geschwindigkeit;
                case GanglinienArt.WasserstandOben:
                    return Resources.WasserstandOben;
                case GanglinienArt.WasserstandUnten:
                    return Resources.WasserstandUnten;
                case GanglinienArt.Zufluss:
                    return Resources.Zufluss;
                case GanglinienArt.Wasserstand:
                    return Resources.Wasserstand;
                case GanglinienArt.Ueberstau:
                    return Resources.Ueberstau;
                default :
                    return "";
            }
        }
        public ObjektTyp Typ
        {
            get { return m_Typ; }
        }
        public int MaxValues
        {
            get { return m_iMaxValues; }
            set { m_iMaxValues = value; }
        }
        public String Bezeichnug
        {
            get { return m_strBezeichnug; }
        }
        /// <summary>
        /// Position in the reporter's per-step list, used as the list index whenever the reporter
        /// adds values.
        /// </summary>
        public Int32 Index
        {
            get { return m_iIndex; }
        }

        /// <summary>
        /// Liefert die Liste mit Werten je nach Enum beschrieben
        /// </summary>
        /// <param name="ga">Typ der zugelieferten Ganglinie</param>
        /// <returns></returns>
        public List<KeyValuePair<DateTime, Double?>> GetGanglinie(GanglinienArt ga)
        {
            KnotenLaufend kl = new KnotenLaufend();
            SchachtDO sc = new SchachtDO();
            Queue<KeyValuePair<DateTime, Double?>> ganglinie = null;
            // The mapping follows the Add overloads. Zufluss and Durchfluss share the Q queue,
            // Ueberstau and WasserstandOben share X, and Wasserstand and WasserstandUnten share
            // HU; the object's type decides which meaning applies.
            switch (ga)
            {
                case GanglinienArt.Zufluss :
                    ganglinie = m_GanglinieQ;
                    break;
                case GanglinienArt.Ueberstau :
                    ganglinie = m_GanglinieX;
                    break;
                case GanglinienArt.Wasserstand :
                    ganglinie = m_GanglinieHU;
                    break;
                case GanglinienArt.Durchfluss :
                    ganglinie = m_GanglinieQ;
                    break;
                case GanglinienArt.Geschwindigkeit :
                    ganglinie = m_GanglinieV;
                    break;
                case GanglinienArt.WasserstandOben :
                    ganglinie = m_GanglinieX;
                    break;
                case GanglinienArt.WasserstandUnten :
                    ganglinie = m_GanglinieHU;
                    break;
            }
            List<KeyValuePair<DateTime, Double?>> liste = new List<KeyValuePair<DateTime, double?>>();
            // Copying under the queue's lock yields a snapshot, oldest entry first, that later Add
            // calls do not change.
            lock (ganglinie)
            {
                for (int x = 0; x < ganglinie.Count; x++)
                {
                    DateTime dt  = ganglinie.ElementAt(x).Key;
                    double? dVal = ganglinie.ElementAt(x).Value;
                    liste.Add(new KeyValuePair<DateTime, Double?>(dt, dVal));
                }

            }
            return liste;
        }

        /// <summary>
        /// Units come from the running-data classes by property name; an unmatched kind returns
        /// String.Empty.
        /// </summary>
        public static String GetUnit(GanglinienArt ga)
        {
            String str = String.Empty;
            switch (ga)
            {
                case GanglinienArt.Zufluss:
                    str = BaseEntity.GetUnit<KnotenLaufend>("Zufluss");
                    break;
                case GanglinienArt.Ueberstau:
                    str = BaseEntity.GetUnit<KnotenLaufend>("Ueberstauvolumen");
                    break;
                case GanglinienArt.Wasserstand:
                    str = BaseEntity.GetUnit<KnotenLaufend>("Wasserstand");
                    break;
                case GanglinienArt.Durchfluss:
                    str = BaseEntity.GetUnit<KanteLaufend>("Durchfluss");
                    break;
                case GanglinienArt.Geschwindigkeit:
                    str = BaseEntity.GetUnit<KanteLaufend>("Geschwindigkeit");
                    break;
                case GanglinienArt.WasserstandOben:
                    str = BaseEntity.GetUnit<KanteLaufend>("WasserstandUnten");
                    break;
                case GanglinienArt.WasserstandUnten:
                    str = BaseEntity.GetUnit<KanteLaufend>("WasserstandOben");
                    break;
            }
            return str;
        }
        /// <summary>
        /// Die Daten fuer einen Zeitpunkt speichern.
        /// Diese Methode wird vom GanglinienReporter aufgerufen.
        /// </summary>
        /// <param name="dt">Zeitpunkt</param>
        public void Add(DateTime dt, Double? dQValue, Double? dVValue, Double? dHOValue, Double? dHUValue)
        {
            // Each queue takes the new value and, once it exceeds the limit, drops its oldest
            // entry; with the default 200, the 201st call leaves entries 2 to 201. Locks are taken
            // one queue at a time, so a reader may briefly see one queue a step ahead of another.
            lock (m_GanglinieQ)
            {
                m_GanglinieQ.Enqueue(new KeyValuePair<DateTime, Double?>(dt, dQValue));
                if (m_GanglinieQ.Count > m_iMaxValues)
                    m_GanglinieQ.Dequeue();
            }
            lock (m_GanglinieV)
            {
                m_GanglinieV.Enqueue(new KeyValuePair<DateTime, Double?>(dt, dVValue));
                if (m_GanglinieV.Count > m_iMaxValues)
                    m_GanglinieV.Dequeue();
            }
            lock (m_GanglinieX)
            {
                m_GanglinieX.Enqueue(new KeyValuePair<DateTime, Double?>(dt, dHOValue));
                if (m_GanglinieX.Count > m_iMaxValues)
                    m_GanglinieX.Dequeue();
            }
            lock (m_GanglinieHU)
            {
                m_GanglinieHU.Enqueue(new KeyValuePair<DateTime, Double?>(dt, dHUValue));
                if (m_GanglinieHU.Count > m_iMaxValues)
                    m_GanglinieHU.Dequeue();
            }
        }
        public void Add(DateTime dt, Double? dQValue, Double? dHValue, Double? dUeberstauVolValue)
        {
            // Node overload: inflow goes to Q, water level to HU and surcharge volume to X, while
            // V is left untouched.
            lock (m_GanglinieQ)
            {
                m_GanglinieQ.Enqueue(new KeyValuePair<DateTime, Double?>(dt, dQValue));
                if (m_GanglinieQ.Count > m_iMaxValues)
                    m_GanglinieQ.Dequeue();
            }
            lock (m_GanglinieHU)
            {
                m_GanglinieHU.Enqueue(new KeyValuePair<DateTime, Double?>(dt, dHValue));
                if (m_GanglinieHU.Count > m_iMaxValues)
                    m_GanglinieHU.Dequeue();
            }
            lock (m_GanglinieX)
            {
                m_GanglinieX.Enqueue(new KeyValuePair<DateTime, Double?>(dt, dUeberstauVolValue));
                if (m_GanglinieX.Count > m_iMaxValues)
                    m_GanglinieX.Dequeue();
            }

        }
            
        /// <summary>
        /// Empties all queues; the store stays usable and Add can refill it.
        /// </summary>
        public void Dispose()
        {
            m_GanglinieQ.Clear();
            m_GanglinieV.Clear();
            m_GanglinieX.Clear();
            m_GanglinieHU.Clear();
        }

    } // class GanglinienStore
} // namespace
