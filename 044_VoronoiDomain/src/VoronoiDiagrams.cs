/*
 * Wraps a diagram array, stored without a null check, plus a settable overlap flag.
 */
namespace Voronoi.Domain;

public class VoronoiDiagrams
{
    public VoronoiDiagram[] Content { get; }
    public bool OriginalDataHadOverlaps { get; set; }

    public VoronoiDiagrams(VoronoiDiagram[] content)
    {
        Content = content;
    }
}
