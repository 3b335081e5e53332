/*
 * Abstract edge with get-only endpoints; subclasses return a new edge of their own kind when
 * translated or scaled.
 */
namespace Voronoi.Domain;

public abstract class VoronoiEdge
{
    public abstract VoronoiEdge Multiply(double factor);

    public abstract VoronoiEdge Add(VoronoiPoint point);

    public VoronoiPoint Start { get; }

    public VoronoiPoint End { get; }

    protected VoronoiEdge(VoronoiPoint start, VoronoiPoint end)
    {
        Start = start;
        End = end;
    }
}
