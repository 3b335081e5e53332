using System.Linq;
using NetTopologySuite.Geometries;
using Voronoi.Business;
using Voronoi.Domain;
using Voronoi.Domain.Lines;
using Xunit;

namespace Evdania.Tests.P058
{
    public class VoronoiDiagramConstructorTests
    {
        private static Polygon ToPolygon(VoronoiDiagram diagram)
        {
            var ring = diagram.Edges.Select(e => new Coordinate(e.Start.X, e.Start.Y)).ToList();
            ring.Add(ring[0]);
            return new Polygon(new LinearRing(ring.ToArray()));
        }

        [Fact]
        public void SegmentsGetOneClosedCellEach()
        {
            var segments = new VoronoiSegments();
            segments.Add(new VoronoiSegment(new VoronoiPoint(10, 10), new VoronoiPoint(40, 10)) { OriginalOid = 1 },
                         new VoronoiSegment(new VoronoiPoint(60, 10), new VoronoiPoint(90, 40)) { OriginalOid = 2 },
                         new VoronoiSegment(new VoronoiPoint(20, 60), new VoronoiPoint(80, 80)) { OriginalOid = 3 });
            var extent = VoronoiExtent.FromPoints(new[] { new VoronoiPoint(0, 0), new VoronoiPoint(100, 100) }).Scale(4).MakeSquareExtentByMaxDirection();

            var diagrams = new VoronoiDiagramConstructor(100).Create(segments, extent);

            var cells = diagrams.Content.Where(d => d.Origin.OriginalOid > 0).ToList();
            Assert.Equal(new[] { 1, 2, 3 }, cells.Select(d => d.Origin.OriginalOid).OrderBy(o => o));
            var polygons = cells.ToDictionary(d => d.Origin.OriginalOid, ToPolygon);
            Assert.All(polygons.Values, p => Assert.True(p.IsValid));
            Assert.True(polygons[1].Contains(new Point(25, 10)));
            Assert.True(polygons[2].Contains(new Point(75, 25)));
            Assert.True(polygons[3].Contains(new Point(50, 70)));
            // The point (50, 35) is 26.9 from the first segment, 24.7 from the second and 33.2 from the third.
            Assert.True(polygons[2].Contains(new Point(50, 35)));
            Assert.False(diagrams.OriginalDataHadOverlaps);
        }
    }
}
