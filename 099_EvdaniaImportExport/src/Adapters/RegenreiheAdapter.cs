using System;
using System.Collections.Generic;
using Evdania.Basestructures;

namespace Evdania.ImportExport.Adapters
{
    /// <summary>
    /// Regenreihe, wie sie die Import- und Exportkerne lesen und füllen (ohne Datenbankobjekt):
    /// die Kerne fügen Datensätze an, der Aufrufer übernimmt danach die Felder in sein Objekt.
    /// </summary>
    public class RegenreiheAdapter
    {
        private HashSet<DateTime> m_ZeitIndex;

        public int Intervallbreite { get; set; }

        public string Kommentar { get; set; }

        public string Station { get; set; }

        public List<EvdaniaKeyValuePair<DateTime, double?>> Niederschlag { get; set; } = new List<EvdaniaKeyValuePair<DateTime, double?>>();

        public DateTime Regenbeginn { get; set; }

        public DateTime Regenende { get; set; }

        /// <summary>
        /// Anzahl der Datensätze, die AddDatensatz übersprungen hat, weil der Zeitpunkt schon vorhanden war.
        /// </summary>
        public int Uebersprungen { get; set; }

        /// <summary>
        /// Muss vor dem wiederholten Aufruf von AddDatensatz aufgerufen werden.
        /// </summary>
        public void PrepareAddDatensatz()
        {
            if (Niederschlag == null)
            {
                Niederschlag = new List<EvdaniaKeyValuePair<DateTime, double?>>();
            }
            m_ZeitIndex = new HashSet<DateTime>();
            Uebersprungen = 0;
            foreach (EvdaniaKeyValuePair<DateTime, double?> dn in Niederschlag)
            {
                m_ZeitIndex.Add(dn.Key);
            }
        }

        public void AddDatensatz(DateTime zeit, double? wert)
        {
            if (m_ZeitIndex == null)
            {
                PrepareAddDatensatz();
            }
            if (m_ZeitIndex.Add(zeit))
            {
                Niederschlag.Add(new EvdaniaKeyValuePair<DateTime, double?>(zeit, wert));
            }
            else
            {
                Uebersprungen++;
            }
        }

        /// <summary>
        /// Erweitert Regenbeginn und Regenende so, dass der Zeitpunkt darin liegt.
        /// </summary>
        public void UpdateDateiBeginnAndEnd(DateTime zeit)
        {
            if (Regenbeginn == DateTime.MinValue || zeit < Regenbeginn)
            {
                Regenbeginn = zeit;
            }
            if (zeit > Regenende)
            {
                Regenende = zeit;
            }
        }

        public void SortNiederschlag()
        {
            Niederschlag.Sort((a, b) => a.Key.CompareTo(b.Key));
        }
    }
}
