    /*
     * Accumulates one polygon from a starting additional polygon and the main polygons merged into
     * it, and records the parent ids of those main polygons. The constructor clones the starting
     * polygon, so the ring list can grow without changing the original.
     */
    using Thiessen.Construction.Components;
using Thiessen.Core.Classic.Fortune;

namespace Thiessen.Topology
{
    public class ThiessenUnresolvedArea
    {
        public ThiessenUnresolvedArea(ISimpleTopologyPolygon startAdditionalPolygon)
        {
            IncludedParentIds = new FortuneHashSet<int>();
            ResultantPolygon = startAdditionalPolygon.Clone();
        }

        public ISimpleTopologyPolygon ResultantPolygon { get; set; }
        public FortuneHashSet<int> IncludedParentIds { get; private set; }

        public bool ContainsPolygon(ISimpleTopologyPolygon polygon)
        {
            // A polygon counts as contained when its first ring id is already among the resultant
            // polygon's ring ids.
            return ResultantPolygon.ContainedRingIDs.ContainsKey(polygon.GetFirstRingId());
        }

        public void AddMainPolygon(ISimpleTopologyPolygon mainPolygon)
        {
            if (!IncludedParentIds.Contains(mainPolygon.ParentId))
                IncludedParentIds.Add(mainPolygon.ParentId);
            ResultantPolygon.AddRings(mainPolygon);
        }

        public void AddAdditionalPolygon(ISimpleTopologyPolygon additionalPolygon)
        {
            // An additional polygon adds rings only; its parent id is not recorded.
            ResultantPolygon.AddRings(additionalPolygon);
        }
    }
}
