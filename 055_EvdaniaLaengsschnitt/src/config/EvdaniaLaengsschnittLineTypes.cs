/*
 * Pairs a line type name with an EEvdaniaLaengsschnittLinientyp and a segment list, and provides
 * two shared static instances of that pairing.
 */
using Evdania.Extran.Data.DataObjects;
using System.Collections.Generic;

namespace Evdania.Laengsschnitt.config
{
    /// <summary>
    /// Evdania line types.
    /// </summary>
    internal class EvdaniaLaengsschnittLineType
    {
        public string Name;
        public EEvdaniaLaengsschnittLinientyp LaengsschnittLinientyp;
        public List<double> Segments;
    }

    internal static class EvdaniaLaengsschnittLineTypes
    {
        /// <summary>
        /// Punktiert uses segments 0, 1 and Strichlinie uses 1, 1. Both use Gestrichelt, so the two
        /// differ only in Name and Segments.
        /// </summary>
        public static EvdaniaLaengsschnittLineType Punktiert = new EvdaniaLaengsschnittLineType
        {
            Name = "ITWHLAEDOTTED",
            LaengsschnittLinientyp = EEvdaniaLaengsschnittLinientyp.Gestrichelt,
            Segments = new List<double> { 0, 1 }
        };
        public static EvdaniaLaengsschnittLineType Strichlinie = new EvdaniaLaengsschnittLineType
        {
            Name = "ITWHLAEULFDASHED",
            LaengsschnittLinientyp = EEvdaniaLaengsschnittLinientyp.Gestrichelt,
            Segments = new List<double> { 1, 1 }
        };
    }
}
