/*
 * Classifies element type names such as "RohrDO" as nodes, links or other element kinds, and
 * converts between type names and table names by dropping the two-character suffix. The node and
 * link table lists are built lazily from the type arrays in the same order. A table's position in
 * its list is therefore also its type's position in the array, which the reverse lookups rely on.
 * Tables that match nothing fall back to "SchachtDO" or "RohrDO".
 */
using System;
using System.Collections.Generic;

namespace Evdania.Extran.Database
{
    class ElementTypen
    {
        static string[] knotenTypen = new string[] { "SchachtDO", "SpeicherschachtDO", "AuslassDO", "VersickerungselementDO" };
        static string[] kantenTypen = new string[] { "RohrDO", "PumpeDO", "WehrDO", "SchieberDO", "QReglerDO", "HReglerDO", "DrosselDO", "GrundSeitenauslassDO" };
        static string[] eelTypen = new string[] { "EinzeleinleiterDO" };

        static List<string> knotenTabellen = null;
        static List<string> kantenTabellen = null;

        /// <summary>
        /// Drops the last two characters without checking them, e.g. "PumpeDO" gives "Pumpe"; a
        /// name shorter than two characters makes Substring throw ArgumentOutOfRangeException.
        /// </summary>
        public static string GetTabelleName(string typename)
        {
            return typename.Substring(0, typename.Length-2);
        }


        /// <summary>
        /// Exact, case-sensitive match against the node type array; null or unknown names give
        /// false.
        /// </summary>
        public static bool IstKnoten(string typ)
        {
            foreach (string s in knotenTypen)
            {
                if (s == typ)
                    return true;
            }
            return false;
        }

        public static bool IstKante(string typ)
        {
            foreach (string s in kantenTypen)
            {
                if (s == typ)
                    return true;
            }
            return false;
        }

        public static bool IstEinzeleinleiter(string typ)
        {
            foreach (string s in eelTypen)
            {
                if (s == typ)
                    return true;
            }
            return false;
        }

        public static bool IstAussengebiet(string typ)
        {
            return (typ == "AussengebietDO");
        }

        public static bool IstEinzelflaeche(string typ)
        {
            return (typ == "FlaecheDO");
        }

        public static bool IstEinzugsflaeche(string typ)
        {
            return (typ == "GipsEinzugsflaecheDO");
        }

        public static bool IstFlurstueck(string typ)
        {
            return (typ == "FlurstueckDO");
        }

        public static bool IstBauwerk(string typ)
        {
            return (typ == "BauwerkDO");
        }

        public static bool IstRegenwasserbehandlung(string typ)
        {
            return (typ == "RegenwasserbehandlungDO");
        }

        public static bool IstRegenschreiber(string typ)
        {
            return (typ == "RegenschreiberDO");
        }


        /// <summary>
        /// Built on the first call and then returned as the same list instance, so every later
        /// caller sees any change made to it. Entries are upper case without the suffix, e.g.
        /// "SpeicherschachtDO" becomes "SPEICHERSCHACHT".
        /// </summary>
        public static List<string> KnotenTabellen()
        {
            if (knotenTabellen == null)
            {
                knotenTabellen = new List<string>();
                foreach (string s in knotenTypen)
                {
                    knotenTabellen.Add(s.ToUpper().Substring(0, s.Length-2));
                }
            }

            return knotenTabellen;
        }

        public static List<string> KantenTabellen()
        {
            if (kantenTabellen == null)
            {
                kantenTabellen = new List<string>();
                foreach (string s in kantenTypen)
                {
                    kantenTabellen.Add(s.ToUpper().Substring(0, s.Length - 2));
                }
            }

            return kantenTabellen;
        }

        /// <summary>
        /// Compares against the upper-case table names, so "PUMPE" returns "PumpeDO". "Pumpe" does
        /// not match and, like every unknown name, yields "RohrDO".
        /// </summary>
        public static string TypFromKantenTabelle(string tabelle)
        {
            int i = 0;
            foreach (string s in KantenTabellen())
            {
                if (s == tabelle)
                {
                    return kantenTypen[i];
                }
                i++;
            }

            return "RohrDO";
        }

        public static string TypFromKnotenTabelle(string tabelle)
        {
            int i = 0;
            foreach (string s in KnotenTabellen())
            {
                if (s == tabelle)
                {
                    return knotenTypen[i];
                }
                i++;
            }

            // Ueberpruefen, ob es einen Schachttyp meint (z.B. Schacht_050 --> Schacht_)
            i = 0;
            // The counter restarts because the first loop advanced it. A prefix is tried only when
            // the underscore is at position 1 or later, e.g. "SCHACHT_050" is cut to "SCHACHT" and
            // returns "SchachtDO"; a leading underscore skips this step.
            int pos = tabelle.IndexOf("_");
            if (pos > 0)
            {
                tabelle = tabelle.Substring(0, pos);

                foreach (string s in KnotenTabellen())
                {
                    if (s == tabelle)
                    {
                        return knotenTypen[i];
                    }
                    i++;
                }
            }
            // Anything still unmatched ends here, including mixed-case prefixes, because all
            // comparisons are case-sensitive.
            return "SchachtDO";
        }

    }
}
