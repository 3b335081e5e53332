/*
 * Lets an item expose its VoronoiExtent, as VoronoiSegment does.
 */
namespace Voronoi.Domain;

public interface IVoronoiExtentProvider
{
    VoronoiExtent Extent { get; }
}
