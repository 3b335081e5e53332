/*
 * Pairs an origin, seen only through its OriginalOid, with an edge array; null origin or array
 * throws, null entries are accepted.
 */
namespace Voronoi.Domain;

public class VoronoiDiagram
{
    public IVoronoiOriginalOidProvider Origin { get; }

    public VoronoiEdge[] Edges { get; }

    public VoronoiDiagram(IVoronoiOriginalOidProvider origin, VoronoiEdge[] edges)
    {
        if (origin is null)
        {
            throw new ArgumentNullException(nameof(origin));
        }
        if (edges is null)
        {
            throw new ArgumentNullException(nameof(edges));
        }

        Origin = origin;
        Edges = edges;
    }
}
