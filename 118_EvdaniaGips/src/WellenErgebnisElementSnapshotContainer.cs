using System;
using System.Collections.Generic;
using System.Linq;

namespace Evdania.Gips
{
    /// <summary>
    /// Groups snapshots by time point. The sorted keys make the event number the chronological
    /// frame index.
    /// </summary>
    internal class WellenErgebnisElementSnapshotContainer
    {
        public WellenErgebnisElementSnapshotContainer()
        {
            _resultGanglinien = new SortedDictionary<DateTime, List<WellenErgebnisElementSnapshot>>();
        }

        readonly SortedDictionary<DateTime, List<WellenErgebnisElementSnapshot>> _resultGanglinien;

        public void Add(WellenErgebnisElementSnapshot snap)
        {
            if (_resultGanglinien.ContainsKey(snap.Zeitpunkt))
            {
                _resultGanglinien[snap.Zeitpunkt].Add(snap);
            }
            else
            {
                _resultGanglinien.Add(snap.Zeitpunkt, new List<WellenErgebnisElementSnapshot>() { snap });
            }
        }

        public int EreignisAnzahl => _resultGanglinien.Keys.Count;

        /// <summary>
        /// This copies every key on each call, so a lookup costs time in proportion to the number
        /// of events. eventNum must be in the range 0 to EreignisAnzahl - 1.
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
