/*
 * Declares a ring of the topology: lists of its edges and vertices, a ring geometry, and an extent
 * through IThiessenExtentProvider. Vertex indices drive its traversal and splitting methods.
 * MakeReplacementEdge takes an edge-to-edge registry from the caller, which the caller can share
 * across calls.
 */
using System.Collections.Generic;
using Thiessen.CoreGeometry;
using Thiessen.Utilities;

namespace Thiessen.Topology
{
    public interface ISimpleTopologyRing: IThiessenExtentProvider
    {
        int ID { get; }
        UniqueValueList<ISimpleTopologyEdge> Edges { get; }
        UniqueValueList<ISimpleTopologyVertex> Vertices { get; }

        bool IsInternal { get; }
        int ExternalID { get; set; }

        bool IsAutonomousRing { get; }

        IEngineRing Geometry { get; set; }

        void AnalyseIfRingIsAutonomous();

        int GetFirstRealVertexIndex();
        bool IsNoIntermediateVertexBetween(int firstVertexIndex, int secondVertexIndex);
        int GetNextVertexIndex(int currentVertexIndex);
        /// <summary>
        /// GetNextVertext returns the vertex itself, while GetNextVertexIndex returns only its
        /// index.
        /// </summary>
        ISimpleTopologyVertex GetNextVertext(int currentVertexIndex);

        void SplitAtDistance(double distance, ISimpleTopologyVertex splitingVertex);
        void TrySplitWithVertext(ISimpleTopologyVertex vertex, double proximityPrecision);
        void AddEdgeWithBindingToPolygon(ISimpleTopologyEdge edge);

        ISimpleTopologyEdge MakeReplacementEdge(int fromIndex, int toIndex, IDictionary<ISimpleTopologyEdge, ISimpleTopologyEdge> edgesRegistry);

        bool HasCommonVertex(ISimpleTopologyRing ring);
        bool SegmentBelongsToTheSameEdge(int segmentIndex, int nextVertexIndex);

        ISimpleTopologyPolygon ToTopologyPolygon();

        void UpdateGeometry();
    }
}
