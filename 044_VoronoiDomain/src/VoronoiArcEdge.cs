/*
 * Edge subtype whose Add and Multiply translate or scale both endpoints and return a new
 * VoronoiArcEdge, so the arc kind survives transforms.
 */
namespace Voronoi.Domain;

public class VoronoiArcEdge : VoronoiEdge
{
    public VoronoiArcEdge(VoronoiPoint start, VoronoiPoint end) : base(start, end)
    {
    }

    public override VoronoiEdge Add(VoronoiPoint point)
    {
        return new VoronoiArcEdge(this.Start.Add(point), this.End.Add(point));
    }

    public override VoronoiEdge Multiply(double factor)
    {
        return new VoronoiArcEdge(this.Start.Multiply(factor), this.End.Multiply(factor));
    }
}
