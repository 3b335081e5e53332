/*
 * Shared tolerances; VoronoiSegment uses EPSILON and ABSOLUTE_EPSILON when splitting and comparing
 * coordinates.
 */
namespace Voronoi.Domain;

public class VoronoiGeometry
{
    public const double EPSILON = 0.01;

    public const double ABSOLUTE_EPSILON = 0.0001;

    public const double SCALED_EPSILON = 1;

    public const double HALF_SCALED_EPSILON = SCALED_EPSILON / 2;

}
