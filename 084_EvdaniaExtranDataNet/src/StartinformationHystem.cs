using System;
using System.Collections.Generic;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.Net
{
    /// <summary>
    /// Carries the start and end times and the Hystem flag for a run. The node and substance lists
    /// start null until assigned.
    /// </summary>
    public class StartinformationHystem
    {
        public DateTime ZeitpunktAnfang;
        public DateTime ZeitpunktEnde;
        public Boolean Hystem;
        public List<KnotenDO> SchachtListe;
        public List<StoffgroesseDO> StoffListe;
    }
}
