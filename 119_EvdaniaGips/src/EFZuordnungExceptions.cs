/*
 * Declares two exceptions without arguments, one for empty input and one for wrong input. It also
 * declares a result that pairs a Haltung ID and a catchment area with a distance. Results compare
 * by distance, so sorting puts the nearest first.
 */
using System;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Gips
{
    class EFZuordnungEmptyInputException : Exception
    {
        public EFZuordnungEmptyInputException() { }
    }

    class EFZuordnungWrongInputException : Exception
    {
        public EFZuordnungWrongInputException() { }
    }

    class EFZuordnungResult : IComparable<EFZuordnungResult>
    {
        public int HaltungsID { get; private set; }
        public GipsEinzugsflaecheDO Einzugsflaeche { get; private set; }
        public double Entfernung { get; private set; }

        public EFZuordnungResult(int haltungsID, GipsEinzugsflaecheDO ezf, double entfernung)
        {
            this.HaltungsID = haltungsID;
            this.Einzugsflaeche = ezf;
            this.Entfernung = entfernung;
        }

        public int CompareTo(EFZuordnungResult other)
        {
            // Orders by Entfernung in ascending order: 2.0 against 5.0 gives -1. A null other
            // throws NullReferenceException.
            if (other.Entfernung > Entfernung)
            {
                return -1;
            }
            else if (other.Entfernung.Equals(Entfernung))
            {
                return 0;
            }
            else
            {
                return 1;
            }
        }
    }
}
