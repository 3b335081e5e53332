/*
 * Holds four independent error flags for a Voronoi diagram area; the copy constructor clones them,
 * and Merge ORs another set in, so merging never clears a raised flag.
 */
namespace Thiessen.Core.Classic.Diagrams
{
    public class VoronoiDiagramAreaErrors
    {
        public VoronoiDiagramAreaErrors()
        {
        }

        /// <summary>
        /// A null prototype throws NullReferenceException on the first property read.
        /// </summary>
        public VoronoiDiagramAreaErrors(VoronoiDiagramAreaErrors prototype)
        {
            IsConstructedWithError = prototype.IsConstructedWithError;
            SomePolygonsWereFlattened = prototype.SomePolygonsWereFlattened;
            SomePolygonsHadNoIntersections = prototype.SomePolygonsHadNoIntersections;
            SomePolygonsHadSeveralIntersections = prototype.SomePolygonsHadSeveralIntersections;
        }

        public bool IsConstructedWithError { get; set; }

        public bool SomePolygonsWereFlattened { get; set; }

        public bool SomePolygonsHadSeveralIntersections { get; set; }

        public bool SomePolygonsHadNoIntersections { get; set; }

        public void Merge(VoronoiDiagramAreaErrors errors)
        {
            // Per-flag OR: false merged with true gives true, and true merged with false stays
            // true.
            IsConstructedWithError |= errors.IsConstructedWithError;
            SomePolygonsWereFlattened |= errors.SomePolygonsWereFlattened;
            SomePolygonsHadNoIntersections |= errors.SomePolygonsHadNoIntersections;
            SomePolygonsHadSeveralIntersections |= errors.SomePolygonsHadSeveralIntersections;
        }
    }
}
