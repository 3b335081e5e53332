/*
 * Extension methods on manholes that produce, for each connected pipe, the pipe's invert level at
 * that manhole as text. Haltungssohle gathers one entry per pipe name, and GetHaltungssohlen
 * formats those entries with two or three decimals. GetGipsProperties maps the content keys
 * "htgs2" and "htgs3" to that list and returns null for any other key.
 */
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;

namespace Evdania.Gips {
    internal static class SchachtExt {

        internal static object GetGipsProperties(this SchachtDO schacht, string content) {
            switch (content) {
                case "htgs2":
                case "htgs3":
                    return schacht.GetHaltungssohlen(content);
            }
            return null;

        }

        internal static List<string> GetHaltungssohlen(this SchachtDO schacht, string content) {
            List<string> retVal = new List<string>();
            // Only "htgs2" and "htgs3" choose 2 or 3 decimals; any other key gives an empty list.
            int nachkomma = content == "htgs2" ? 2 : content == "htgs3" ? 3 : 0;
            if (nachkomma == 0) {
                return retVal;
            }

            var htgs = schacht.Haltungssohle();
            if (null == htgs) {
                return retVal;
            }

            foreach (var sohle in htgs.Values) {
                retVal.Add(sohle.GetString(nachkomma));
            }
            return retVal;
        }

        internal static Dictionary<string, Haltungssohle> Haltungssohle(this SchachtDO schacht) {
            List<RohrDO> rohre = schacht.ListRefs.FindAllOfType<RohrDO>();
            if (rohre.Count == 0) {
                return null;
            }

            Dictionary<string, Haltungssohle> retVal = new Dictionary<string, Haltungssohle>();
            foreach (RohrDO rohr in rohre) {
                // A pipe whose upper manhole is this one leaves it (false, level at its upper
                // end). A pipe whose lower manhole is this one enters it (true, level at its lower
                // end). Pipes matching neither are skipped.
                bool? zuAb = (object)rohr.SchachtObenRef == schacht ? false : (object)rohr.SchachtUntenRef == schacht ? true : (bool?)null;
                // When pipe names repeat, only the first pipe found is kept.
                if (null != zuAb && !retVal.ContainsKey(rohr.Name)) {
                    double hoehe = (bool)zuAb ? rohr.SohlhoeheUntenOr0 : rohr.SohlhoeheObenOr0;
                    retVal.Add(rohr.Name, new Haltungssohle() { Name = rohr.Name, ZuAb = (bool)zuAb, Hoehe = hoehe });
                }
            }
            // No matching pipes yields null rather than an empty dictionary, which
            // GetHaltungssohlen turns into an empty list.
            return retVal.Count == 0 ? null : retVal;
        }
    }
}
