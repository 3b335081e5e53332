/*
 * Holds one fixed pairing of a pipe ID, an inlet ID and their distance, ordered by distance so
 * that sorting puts the nearest pairing first.
 */
using System;

namespace Evdania.HE_Editor.Core
{
    /// <summary>
    /// Ergebnis einer Einleiterzuordnung.
    /// CompareTo vergleicht nach der Entfernung.
    /// </summary>
    class EelZuordnungResult : IComparable<EelZuordnungResult>
    {
        public int HaltungsID { get; private set; }
        public int EelID { get; private set; }
        public double Entfernung { get; private set; }


        public EelZuordnungResult(int haltungsID, int eelId, double entfernung)
        {
            HaltungsID = haltungsID;
            EelID = eelId;
            Entfernung = entfernung;
        }

        /// <summary>
        /// Example: this result at 5.0 against another at 7.0 returns -1, and equal distances
        /// return 0.
        /// </summary>
        public int CompareTo(EelZuordnungResult other)
        {
            if (other.Entfernung > Entfernung) return -1;
            if (other.Entfernung.Equals(Entfernung)) return 0;
            return 1;
        }
    }
}
