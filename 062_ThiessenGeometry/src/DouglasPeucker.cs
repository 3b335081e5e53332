/*
 * Wraps the NTS Douglas-Peucker line simplifier: Simplify drops vertices as long as the line stays
 * within the given distance tolerance.
 */
using NetTopologySuite.Geometries;
using NetTopologySuite.Simplify;

namespace ThiessenGeometry
{
    public class DouglasPeucker
    {
        public Coordinate[] Simplify(Coordinate[] coordinates, double tolerance)
        {
            DouglasPeuckerLineSimplifier simplifier = new DouglasPeuckerLineSimplifier(coordinates);
            simplifier.DistanceTolerance = tolerance;
            return simplifier.Simplify();
        }
    }
}
