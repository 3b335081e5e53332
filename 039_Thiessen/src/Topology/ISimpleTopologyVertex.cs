/*
 * Declares a topology vertex with coordinates, a point geometry, and the list of edges linked to
 * it.
 */
using Thiessen.CoreGeometry;
using System.Collections.Generic;

namespace Thiessen.Topology
{
    public interface ISimpleTopologyVertex
    {
        double X { get; }
        double Y { get; }

        IList<ISimpleTopologyEdge> Edges { get; }
        bool IsQuasy { get; }

        IEnginePoint Geometry { get; }

    }
}
