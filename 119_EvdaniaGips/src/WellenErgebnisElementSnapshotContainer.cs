using System;
using System.Collections.Generic;
using System.Linq;

namespace Evdania.Gips
{
    /// <summary>
    /// Container für Ergebnissätze von Kantenelementen aus dem Rechenlauf
    /// individuelle Zugriffe auf die Reihenfolge möglich
    /// </summary>
    class WellenErgebnisElementSnapshotContainer
    {
        private readonly SortedDictionary<DateTime, List<WellenErgebnisElementSnapshot>> _resultGanglinien;

        public WellenErgebnisElementSnapshotContainer()
        {
            _resultGanglinien = new SortedDictionary<DateTime, List<WellenErgebnisElementSnapshot>>();
        }

        /// <summary>
        /// Several pipes share one time step, and each one is appended to that step's list.
        /// </summary>
        public void Add(WellenErgebnisElementSnapshot snap)
        {
            if (_resultGanglinien.ContainsKey(snap.Zeitpunkt))
            {
                _resultGanglinien[snap.Zeitpunkt].Add(snap);
            }
            else
            {
                _resultGanglinien.Add(snap.Zeitpunkt, new List<WellenErgebnisElementSnapshot> { snap });
            }
        }

        public int EreignisAnzahl => _resultGanglinien.Keys.Count;

        /// <summary>
        /// Copies all the keys on every call, so a lookup costs O(n) in the number of steps. eventNum
        /// must lie between 0 and EreignisAnzahl minus 1, or the call throws
        /// IndexOutOfRangeException.
        /// </summary>
        private DateTime EventNumToDateTime(int eventNum)
        {
            return _resultGanglinien.Keys.ToArray()[eventNum];
        }

        public List<WellenErgebnisElementSnapshot> GetWasserstaendeForEventId(int num)
        {
            return _resultGanglinien[EventNumToDateTime(num)];
        }
    }
}
