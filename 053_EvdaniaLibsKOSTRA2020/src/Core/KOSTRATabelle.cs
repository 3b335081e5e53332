using System.Collections.Generic;

namespace Evdania.Libs.KOSTRA2020.Core
{
    /// <summary>
    /// Niederschlagsmatrix: je Dauerstufe eine Zeile mit den Niederschlägen je Wiederkehrzeit.
    /// </summary>
    public class KOSTRATabelle : Dictionary<Dauer, Dictionary<Wiederkehrzeit, Niederschlag>>
    {
        public KOSTRATabelle(IEnumerable<Dauer> dauerstufen)
        {
            foreach (var dauer in dauerstufen)
                this[dauer] = new Dictionary<Wiederkehrzeit, Niederschlag>();
        }

        public void Add(Dauer dauer, Wiederkehrzeit wiederkehrzeit, Niederschlag niederschlag)
        {
            this[dauer][wiederkehrzeit] = niederschlag;
        }
    }
}
