/*
 * Holds one pipe's invert level at a manhole and formats it as "prefix name height", where the
 * prefix is the inflow or outflow abbreviation and the height is digit-grouped.
 */
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;

namespace Evdania.Gips {
    internal class Haltungssohle {
        internal bool ZuAb { get; set; }
        internal string Name { get; set; }
        internal double Hoehe { get; set; }

        internal string GetString(int nachkomma) {
            // For nachkomma 3 this builds "000", so the format becomes "#,0.000".
            string nach = string.Empty.PadRight(nachkomma, '0');
            string kuerzel = ZuAb ? Resources.AbkuerzungZulauf : Resources.AbkuerzungAuslauf;
            return $"{kuerzel} {Name} {Hoehe.ToString("#,0." + nach, EvdaniaObjektDO.nfiNetzplan)}";
        }
    }
}
