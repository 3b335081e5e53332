using System.Collections;
using System.Collections.Generic;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.CoreGeometry;

namespace Thiessen.Construction.Components
{
    /// <summary>
    /// A boundary built from rings; IsEmpty depends on the rings only, while extent, intersection
    /// and raw data use BoundaryAsPolygon, which must be set separately.
    /// </summary>
    public class ThiessenBoundary : IThiessenBoundary, IThiessenBoundaryImpl
    {
        private readonly IThiessenPolygon m_constitutingPolygon = new ThiessenPolygon();

        public void Add(IThiessenRing ring)
        {
            m_constitutingPolygon.AddRing(ring);
        }

        /// <summary>
        /// True when the instance does not represents any boundary.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                // An empty boundary is a valid state; a line collection uses one until SetBoundary
                // is called.
                return m_constitutingPolygon.RingCount == 0;
            }
        }

        public IEnumerator<IThiessenRing> GetEnumerator()
        {
            return m_constitutingPolygon.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        int IThiessenBoundaryImpl.RingCount
        {
            get
            {
                return m_constitutingPolygon.RingCount;
            }
        }

        /// <summary>
        /// Engine Polygon representing the boundary.
        /// </summary>
        public IEnginePolygon BoundaryAsPolygon { get; set; }

        IThiessenRing IThiessenBoundaryImpl.this[int i]
        {
            get
            {
                return m_constitutingPolygon[i];
            }
        }

        /// <summary>
        /// Creates a new boundary from polygon
        /// </summary>
        public static IThiessenBoundary FromPolygon(IEnginePolygon polygon)
        {   
            // Construction is delegated to the constructor object, so the result may be any
            // IThiessenBoundary, not necessarily this class.
            return new SimpleThiessenBoundaryConstructor()
            {
                BoundaryPolygon = polygon
            }.Construct();
        }

        /// <summary>
        /// To retrieve geometry envelope of the boundary shape.
        /// </summary>    
        public Extent CalculateExtent()
        {
            // Throws if BoundaryAsPolygon was never set; adding rings does not set it.
            return BoundaryAsPolygon.ShapeExtent;
        }

        /// <summary>
        /// Checks what part of passed segment intersects the boundary.
        /// </summary>
        /// <returns>Engine Polyline that represents intersection as multi-polyline.</returns>
        public IEnginePolyline Intersect(IThiessenSegment newSegment)
        {
            // Also needs BoundaryAsPolygon to be set, and the segment must carry its engine
            // geometry in Segment.
            return BoundaryAsPolygon.Intersect(newSegment.Segment);
        }

        public virtual IThiessenResultPolygonRawData ToRawData()
        {
            return new ThiessenResultPredefinedPolygonRawData() { Polygon = this.BoundaryAsPolygon };
        }
    }
}
