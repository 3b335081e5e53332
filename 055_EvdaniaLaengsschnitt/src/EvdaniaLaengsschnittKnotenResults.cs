/*
 * Holds the per-node results of one longitudinal section in list order and hands them out either
 * as a name lookup or as one column of values, with one array entry per node in the same order.
 */
using System.Collections.Generic;
using System.Linq;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Laengsschnitt
{
    internal class EvdaniaLaengsschnittKnotenResults : List<EvdaniaLaengsschnittKnotenResult>
    {
        public bool HasKnoten(string knotenname)
        {
            if (this.Any(knoten => knoten.Name == knotenname))
                return true;
            return false;
        }

        /// <summary>
        /// Returns null for any column other than the four water-level columns.
        /// </summary>
        public double[] GetColValues(EEvdaniaLaengsschnittColumns col) 
        {
            switch (col)
            {
				case EEvdaniaLaengsschnittColumns.WasserstandAbsolut: return this.Select(ws => ws.WasserstandAbsolut).ToArray();
				case EEvdaniaLaengsschnittColumns.WasserstandRelativ: return this.Select(ws => ws.WasserstandRelativ).ToArray();
				case EEvdaniaLaengsschnittColumns.WasserstandTrockenAbsolut: return this.Select(ws => ws.WasserstandTrockenAbsolut).ToArray();
				case EEvdaniaLaengsschnittColumns.WasserstandTrockenRelativ: return this.Select(ws => ws.WasserstandTrockenRelativ).ToArray();
            }
            return null;
        }
	}
}
