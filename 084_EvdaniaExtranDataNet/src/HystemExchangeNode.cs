using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.Net {
    public class HystemExchangeNode
    {
        public int rwindex;     // index of extran cell in risomesh.rexch
        public string name;       // name of extran cell

        public FlaecheDO flaecheDo;
        public double rainHeight;       // in m
        public double effectiveRainHeight;       // in m
        /// <summary>
        /// Converted from hectares by ×10000 when created.
        /// </summary>
        public double hystemArea;       // in m² (DB unit is ha)
    }
}
