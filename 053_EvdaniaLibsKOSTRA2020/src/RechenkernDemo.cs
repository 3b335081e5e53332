/*
 * Overrides the calculation core so that every height, rate and tolerance it returns is 99. Single
 * lookups never touch the database and set no Location. GetAlleNiederschlaege still queries all
 * cells and overwrites only the heights. GetWiederkehrzeit is not virtual, so it still computes
 * real values.
 */
using Evdania.Libs.KOSTRA2020.Core;
using Evdania.Libs.KOSTRA2020.Core.Location;
using System.Collections.Generic;

namespace Evdania.Libs.KOSTRA2020
{
    internal class RechenkernDemo : Rechenkern
    {
        internal override Niederschlag GetNiederschlag(KOSTRALocationProvider location, Dauer dauer, Wiederkehrzeit wiederkehrzeit)
        {
            return new Niederschlag(dauer, wiederkehrzeit, 99d, 99d, 99L)
            {
                HoeheFuerModellregen = 99d,
            };
        }

        internal override Niederschlag GetNiederschlagDIN(KOSTRALocationProvider location, Dauer dauer, Wiederkehrzeit wiederkehrzeit)
        {
            return GetNiederschlag(location, dauer, wiederkehrzeit);
        }

        internal override int GetToleranz(KOSTRALocationProvider location, Dauer dauer, Wiederkehrzeit wiederkehrzeit)
        {
            return 99;
        }

        internal override Dictionary<string, Niederschlag> GetAlleNiederschlaege(Dauer dauer, Wiederkehrzeit wiederkehrzeit)
        {
            // Keys and stored UC tolerances stay as read. Only Hoehe and HoeheFuerModellregen are
            // replaced.
            var niederschlaege = base.GetAlleNiederschlaege(dauer, wiederkehrzeit);
            foreach (var niederschlagEntry in niederschlaege)
            {
                niederschlagEntry.Value.Hoehe = 99d;
                niederschlagEntry.Value.HoeheFuerModellregen = 99d;
            }
            return niederschlaege;
        }
    }
}
