/*
 * Edge subtype whose Add and Multiply translate or scale both endpoints into a new
 * VoronoiLinearEdge, leaving this edge unchanged and keeping the linear kind.
 */
namespace Voronoi.Domain;

public class VoronoiLinearEdge : VoronoiEdge
{
    public VoronoiLinearEdge(VoronoiPoint start, VoronoiPoint end) : base(start, end)
    {
    }

    public override VoronoiEdge Add(VoronoiPoint point)
    {
        return new VoronoiLinearEdge(this.Start.Add(point), this.End.Add(point));
    }

    public override VoronoiEdge Multiply(double factor)
    {
        return new VoronoiLinearEdge(this.Start.Multiply(factor), this.End.Multiply(factor));
    }
}
