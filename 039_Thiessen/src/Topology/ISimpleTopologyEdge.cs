/*
 * Declares an edge of a planar topology: a path geometry with its coordinate list, Left and Right
 * integer values, start and end vertices, and methods that join another edge's geometry to either
 * end, forward or reversed.
 */
using System.Collections.Generic;

namespace Thiessen.Topology
{
    using System.Collections.Generic;

    using Thiessen.CoreGeometry;

    public interface ISimpleTopologyEdge
    {
		/// <summary>
		/// The toBeginning flag picks which end the added segments join.
		/// </summary>
		void AddSegmentsToEdge(IList<IEngineSegment> additionalSegments, bool toBeginning);
	    IEnginePath Geometry { get; set; }

        IList<ITopologyCoordinate> SegmentCoordinates { get; }
        void UpdateSegmentCoordinatesByGeometry();

        int Left { get; set; }
        int Right { get; set; }

        ISimpleTopologyVertex FromVertex { get; set; }
        ISimpleTopologyVertex ToVertex { get; set; }

        bool IsRemoved { get; }

        ISimpleTopologyEdge Replacement { get; set; }

        void AppendEdgeGeometry(ISimpleTopologyEdge otherEdge);
        void AppendRevertedEdgeGeometry(ISimpleTopologyEdge otherEdge);
        void InsertEdgeGeometryToBeginning(ISimpleTopologyEdge otherEdge);
        void InsertRevertedEdgeGeometryToBeginning(ISimpleTopologyEdge otherEdge);

        ISimpleTopologyEdge CloneAsReplacementEdge();
    }
}
