/*
 * Base for adapters that accept segments, delegating clipping tests and copying to an engine that
 * is linked back to the adapter. RegisterNewSegment first records the parent id and builds
 * representing points. It then lowers the stored distances on every distance-tracking boundary
 * edge, and only then adds the segment to the registry. Engine must be assigned before
 * intersection tests or cloning.
 */
using System.Linq;

namespace Thiessen.Construction.Components
{
    public abstract class ThiessenSegmentAdapter : ThiessenLineCollectionAdapter
    {
        private ThiessenSegmentAdapterEngine m_engine;

        public ThiessenSegmentAdapterEngine Engine
        {
            get { return m_engine; }
            // Assigning an engine points its Adapter back at this adapter; assigning null leaves
            // the old engine's link unchanged.
            set
            {
                m_engine = value;
                if (m_engine != null) m_engine.Adapter = this;
            }
        }


        protected ThiessenSegmentAdapter(double tolerance) : base(tolerance) { }


        public abstract bool AddSegment(IThiessenSegment newSegment);


        protected bool IntersectsBoundaryPolygon(IThiessenSegment newSegment)
        {
            // With no boundary, every segment counts as inside.
            if (Boundary.IsEmpty)
                return true;

            return Boundary.Any(boundingPolygon => Intersects(boundingPolygon, newSegment));
        }


        private bool Intersects(IThiessenRing boundingPolygon, IThiessenSegment newSegment)
        {
            return Engine.Intersects(boundingPolygon, newSegment);
        }


        protected void CloneAndRegisterSegment(IThiessenSegment newSegment)
        {
            IThiessenSegment s = Engine.CloneSegment(newSegment);
            RegisterNewSegment(s);
        }


        public void RegisterNewSegment(IThiessenSegment newSegment)
        {
            // do not lock registration process, we are single threaded
            m_segmentRegistry.RegisterParentIdIfRequired(newSegment.ParentID);
            newSegment.MakeSimpleRepresentingPoints();

            foreach (IThiessenRing ring in Boundary)
            {
                foreach (IThiessenPolygonEdge edge in ring.Lines)
                {
                    // Only DistancedPolygonEdge edges track distances; other edge types are
                    // skipped.
                    if (edge is DistancedPolygonEdge)
                    {
                        DistancedPolygonEdge borderigPolygonEdge = (DistancedPolygonEdge)edge;
                        borderigPolygonEdge.CalculateDistances(newSegment);
                    }
                }
            }

            m_segmentRegistry.RegisterSegment(newSegment);
        }


        public int RegisteredSegmentsCount
        {
            get
            {
                return m_segmentRegistry.RegisteredSegmentsCount;
            }
        }
    }
}
