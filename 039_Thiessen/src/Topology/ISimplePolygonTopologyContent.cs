/*
 * Shared topology of rings, edges and vertices. Edges and vertices are held in dictionaries keyed
 * by themselves, and GetEtalonEdgeEqualToCurrent and GetEtalonVertexEqualToCurrent return the
 * stored instance equal to a given one. Internal ring IDs are associated with input element IDs
 * and can be looked back up. The content rebuilds result polygons, joins each single external ring
 * with its contained internal rings into polygons keyed by ID, and refreshes polygon rings.
 */
using System.Collections.Generic;

namespace Thiessen.Topology
{
	public interface ISimplePolygonTopologyContent
	{
		IList<ISimpleTopologyRing> TopologyRings { get; }

		bool ContainsEdge(ISimpleTopologyEdge edge);
		void AddEdge(ISimpleTopologyEdge edge);
		IDictionary<ISimpleTopologyEdge, ISimpleTopologyEdge> TopologyEdges { get; }
		ISimpleTopologyEdge GetEtalonEdgeEqualToCurrent(ISimpleTopologyEdge edge);


		bool ContainsVertex(ISimpleTopologyVertex vertex);
		void AddVertex(ISimpleTopologyVertex vertex);
		IDictionary<ISimpleTopologyVertex, ISimpleTopologyVertex> TopologyVertices { get; }
		ISimpleTopologyVertex GetEtalonVertexEqualToCurrent(ISimpleTopologyVertex vertex);

		void AssociateInternalRingIdWithInputElementId(int internalRingId, int inputId);
		int GetInputElementIdByInternalRingId(int internalRingId);

		IEnumerable<ISimpleTopologyEdge> Edges { get; }
		IEnumerable<ISimpleTopologyVertex> Vertices { get; }

		IThiessenResultPolygonsCollection ConstructUpdatedPolygons();

		Dictionary<int, ISimpleTopologyPolygon> JoinEachSingleExternalRingWithContainedInternalRings();

		void RefreshPolygonRings();
	}
}
