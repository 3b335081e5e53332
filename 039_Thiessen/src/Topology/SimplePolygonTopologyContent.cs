/*
 * Holds the rings, edges and vertices of a planar topology and turns them into result polygons
 * grouped by input element. Edges and vertices are kept in dictionaries that map each item to
 * itself, so an equal but separate instance can be swapped for the stored one.
 * ConstructUpdatedPolygons builds one polygon per external ring and tags it with the input id
 * recorded through AssociateInternalRingIdWithInputElementId. It then attaches internal rings by
 * their ExternalID and unions polygons that share an input id. RefreshPolygonRings rebuilds ring
 * geometry from edges, and only rings refreshed before construction carry edge changes into the
 * polygons.
 */
using System.Collections.Generic;
using System.Linq;
using Thiessen.Construction.Components;

namespace Thiessen.Topology
{
    public class SimplePolygonTopologyContent : ISimplePolygonTopologyContent
    {
        #region ctor

        public SimplePolygonTopologyContent()
        {
            TopologyRings = new List<ISimpleTopologyRing>();
            // Each edge maps to itself. Lookups rely on the edge's own Equals and GetHashCode, so
            // an edge with the same end vertices and matching coordinates finds the stored entry.
            TopologyEdges = new Dictionary<ISimpleTopologyEdge, ISimpleTopologyEdge>();
            TopologyVertices = new Dictionary<ISimpleTopologyVertex, ISimpleTopologyVertex>();
            InputIdByInternalId = new Dictionary<int, int>();
        }

        #endregion

        #region Properties

        public IList<ISimpleTopologyRing> TopologyRings { get; private set; }
        public IDictionary<ISimpleTopologyEdge, ISimpleTopologyEdge> TopologyEdges { get; private set; }
        public IDictionary<ISimpleTopologyVertex, ISimpleTopologyVertex> TopologyVertices { get; private set; }
        private IDictionary<int, int> InputIdByInternalId { get; set; } 

        #endregion

        #region public domain

        public bool ContainsEdge(ISimpleTopologyEdge edge)
        {
            return TopologyEdges.ContainsKey(edge);
        }

        public void AddEdge(ISimpleTopologyEdge edge)
        {
            // Indexer assignment does not throw on a duplicate. An equal edge added later replaces
            // the stored value, and GetEtalonEdgeEqualToCurrent then returns that later instance.
            TopologyEdges[edge] = edge;
        }

        public ISimpleTopologyEdge GetEtalonEdgeEqualToCurrent(ISimpleTopologyEdge edge)
        {
            // Returns the stored instance equal to the argument. Throws KeyNotFoundException when
            // no equal edge was added, so check ContainsEdge first.
            return TopologyEdges[edge];
        }

        public IEnumerable<ISimpleTopologyEdge> Edges { get { return TopologyEdges.Keys; } }

        public bool ContainsVertex(ISimpleTopologyVertex vertex)
        {
            return TopologyVertices.ContainsKey(vertex);
        }

        public void AddVertex(ISimpleTopologyVertex vertex)
        {
            TopologyVertices[vertex] = vertex;
        }

        public ISimpleTopologyVertex GetEtalonVertexEqualToCurrent(ISimpleTopologyVertex vertex)
        {
            // Same lookup as for edges: vertices are matched by coordinates, and a vertex never
            // added throws KeyNotFoundException.
            return TopologyVertices[vertex];
        }

        public IEnumerable<ISimpleTopologyVertex> Vertices { get { return TopologyVertices.Keys; } }

        public void AssociateInternalRingIdWithInputElementId(int internalRingId, int inputId)
        {
            InputIdByInternalId[internalRingId] = inputId;
        }

        public int GetInputElementIdByInternalRingId(int internalRingId)
        {
            // Throws KeyNotFoundException for a ring id that was never associated.
            // ConstructSingleExternalRingPolygons calls this for every external ring.
            return InputIdByInternalId[internalRingId];
        }

        public IThiessenResultPolygonsCollection ConstructUpdatedPolygons()
        {
            var singleExternalRingPolygons = JoinEachSingleExternalRingWithContainedInternalRings();
            var result = CreateResultantPolygonCollection();
            foreach (var polygon in singleExternalRingPolygons.Values)
            {
                // Empty polygons are skipped, so they neither create an entry nor take part in a
                // union.
                if (polygon.IsEmpty)
                    continue;

                // Several external rings may share one input id. The first non-empty one becomes
                // the result polygon and later ones are unioned into it; for example, rings 3 and
                // 8 both mapped to input 12 give one result for 12.
                var resultngThiessen = result[polygon.ParentId];
                if(resultngThiessen != null && !resultngThiessen.IsEmpty)
                    resultngThiessen.Union(polygon);
                else
                    resultngThiessen = polygon.ToResultantPolygon();
                result[polygon.ParentId] = resultngThiessen;
            }
            
            return result;
        }

        private IThiessenResultPolygonsCollection CreateResultantPolygonCollection()
        {
            return new CommonCore.Components.ThiessenResultPolygonsCollection();
        }

        public Dictionary<int, ISimpleTopologyPolygon> JoinEachSingleExternalRingWithContainedInternalRings()
        {
            var topologyPolygonsByExternalRing = ConstructSingleExternalRingPolygons();
            AddInternalRings(topologyPolygonsByExternalRing);
            return topologyPolygonsByExternalRing;
        }

        private void AddInternalRings(Dictionary<int, ISimpleTopologyPolygon> topologyPolygonsByExternalRing)
        {
            foreach (var ring in TopologyRings)
            {
                if(!ring.IsInternal)
                    continue;

                // An internal ring whose ExternalID is not the ID of an external ring raises
                // KeyNotFoundException. This is why the external-ring polygons are built before
                // this step runs.
                topologyPolygonsByExternalRing[ring.ExternalID].AddRing(ring);
            }
        }

        private Dictionary<int, ISimpleTopologyPolygon> ConstructSingleExternalRingPolygons()
        {
            var topologyPolygonsByExternalRing = new Dictionary<int, ISimpleTopologyPolygon>();
            foreach (var ring in TopologyRings)
            {
                if (ring.IsInternal)
                    continue;

                // ToTopologyPolygon leaves ParentId at -1, so the input id is set right after.
                var polygon = ring.ToTopologyPolygon();
                ((ISimpleTopologyPolygonEdit)polygon).SetParentId(GetInputElementIdByInternalRingId(ring.ID));
                topologyPolygonsByExternalRing[ring.ID] = polygon;
            }

            return topologyPolygonsByExternalRing;
        }

        public void RefreshPolygonRings()
        {
            foreach (var ring in TopologyRings)
            {
                // Rebuilds each ring's geometry from its current edges. Polygons take
                // ring.Geometry as it stands when they are built.
                ring.UpdateGeometry();
            }
        }
        #endregion
    }
}
