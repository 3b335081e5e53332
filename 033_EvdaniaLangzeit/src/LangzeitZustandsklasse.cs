/*
 * Holds two frequency tables with 5 columns each, a ZEBEV table with 7 rows and a hydrodynamic
 * table with 8. Column 0 of each row is that row's base frequency. The MassgeblicheZeile functions
 * find the row whose base lies within 0.005 of a value. ZustandsklasseHydrodynamisch then grades a
 * value against that row's columns into a class from 0 to 5.
 */
using System;

namespace Evdania.Langzeit
{
    public static class LangzeitZustandsklasse
    {

        private static readonly double[,] tabelle_Zebev = new double[7,5]  {{1.0, 1.026, 1.052, 1.162, 1.547},
                                                                    {0.5, 0.52, 0.539, 0.621, 0.910},
                                                                    {0.200, 0.213, 0.226, 0.281, 0.473},
                                                                    {0.100, 0.113, 0.126, 0.181, 0.373},
                                                                    {0.050, 0.063, 0.076, 0.131, 0.323},
                                                                    {0.033, 0.046, 0.059, 0.114, 0.307},
                                                                    {0.020, 0.033, 0.046, 0.101, 0.293}};
        /// <summary>
        /// There is no range check, so an index outside 0–7 or 0–4 throws IndexOutOfRangeException.
        /// </summary>
        public static double HaeufigkeitHydrodynamisch(int zeile, int spalte)
        {
            return tabelle_hydrodynamisch[zeile, spalte];
        }
        

        /// <summary>
        /// Same lookup on the ZEBEV table, with rows 0–6 and no range check.
        /// </summary>
        public static double HaeufigkeitZebev(int zeile, int spalte)
        {
            return tabelle_Zebev[zeile, spalte];
        }

        private static readonly double[,] tabelle_hydrodynamisch = new double[8, 5] {{1.0, 1.013, 1.026, 1.081, 1.273},
                                                                                                {0.5, 0.513, 0.526, 0.581, 0.773},
                                                                                                {0.333, 0.346, 0.359, 0.414, 0.607},
                                                                                                {0.200, 0.213, 0.226, 0.281, 0.473},
                                                                                                {0.100, 0.113, 0.126, 0.181, 0.373},
                                                                                                {0.050, 0.063, 0.076, 0.131, 0.323},
                                                                                                {0.033, 0.046, 0.059, 0.114, 0.307},
                                                                                                {0.020, 0.033, 0.046, 0.101, 0.293}};

        /// <summary>
        /// Returns the first column whose value is at least wert, or 5 if wert exceeds them all.
        /// For example, row 1 with wert 0.55 passes 0.5, 0.513 and 0.526 and stops at 0.581, giving
        /// class 3. A negative row, such as the -1 for no match, gives 0.
        /// </summary>
        public static int ZustandsklasseHydrodynamisch(double wert, int zeile)
        {
            if (zeile < 0)
                return 0;
            for (int i = 0; i < 5; i++)
            {
                if (wert <= tabelle_hydrodynamisch[zeile, i])
                    return i;
            }
            return 5;
        }

        /// <summary>
        /// For example, 0.335 lies 0.002 from 0.333 and yields row 2; null or no match yields -1.
        /// </summary>
        public static int MassgeblicheZeile(double? wert)
        {
            if (wert.HasValue)
            {
                for (int i = 0; i < 8; i++)
                {
                    if (Math.Abs(wert.Value - (tabelle_hydrodynamisch[i, 0])) <= 0.005)
                        return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// The ZEBEV table has no 0.333 row, so 0.333 gives -1 here while it gives row 2 in the
        /// hydrodynamic lookup.
        /// </summary>
        public static int MassgeblicheZeileZebev(double? wert)
        {
            if (wert.HasValue)
            {
                for (int i = 0; i < 7; i++)
                {
                    if (Math.Abs(wert.Value - (tabelle_Zebev[i, 0])) <= 0.005)
                        return i;
                }
            }
            return -1;
        }
    }
}
