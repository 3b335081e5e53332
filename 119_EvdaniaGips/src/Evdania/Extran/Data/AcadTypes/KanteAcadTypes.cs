using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.AcadTypes
{
    /// <summary>
    /// Written from its callers (the namespace was in no part): the segment helpers of 086's KanteDO
    /// as extension methods, as RohrExtensions and ColoringParts call them on a pipe.
    /// </summary>
    public static class KanteAcadTypes
    {
        public static int LongestSegmentIndex(this KanteDO kante) => KanteDO.LongestSegmentIndex(kante);

        public static double[] LongestSegmentMid(this KanteDO kante) => KanteDO.LongestSegmentMid(kante);

        public static double[] LongestSegmentVector(this KanteDO kante) => KanteDO.LongestSegmentVector(kante);
    }
}
