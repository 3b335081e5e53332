/*
 * Holds one structure's predecessor/successor links together with its KOSIM id, type and helper;
 * VerknuepfungsHelper builds transports from this input.
 */
using Evdania.Extran.Data.DataObjects;
using System.Collections.Generic;


namespace Evdania.Kosim.Export
{
    class KosimHeRelation
    {
        public List<BauwerkVorgaengerNachfolgerDO> VorgaengerNachfolger { get; set; }
        public int KosimID { get; set; }
        public KosimTypBw KosimTyp { get; set; }
        public BauwerkHelper BwH { get; set; }
    }
}
