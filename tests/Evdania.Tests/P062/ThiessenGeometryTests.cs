using System.Linq;
using NetTopologySuite.Geometries;
using Thiessen.CoreGeometry;
using ThiessenGeometry;
using Xunit;

namespace Evdania.Tests.P062
{
    public class ThiessenGeometryTests
    {
        private static readonly GeoApiGeometryFactory Factory = new GeoApiGeometryFactory();

        [Fact]
        public void DouglasPeuckerDropsSmallWigglesAndKeepsCorners()
        {
            var line = new[]
            {
                new Coordinate(0, 0), new Coordinate(5, 0.2), new Coordinate(10, -0.1), new Coordinate(10.1, 5),
                new Coordinate(9.9, 10)
            };

            var simplified = new DouglasPeucker().Simplify(line, 0.5);

            Assert.Equal(new[] { new Coordinate(0, 0), new Coordinate(10, -0.1), new Coordinate(9.9, 10) }, simplified);
        }

        [Fact]
        public void FactoryBuildsClosedClockwisePolygonFromEnginePoints()
        {
            var points = new[] { (0.0, 0.0), (10.0, 0.0), (10.0, 5.0), (0.0, 5.0), (0.0, 0.0) }
                .Select(p => Factory.CreatePoint(p.Item1, p.Item2, Factory.CreateSpatialReference()));

            var polygon = (GeoApiPolygon)Factory.CreatePolygon(points);

            Assert.Equal(50, polygon.InternalShape.Area, 9);
            Assert.False(((Polygon)polygon.InternalShape.GetGeometryN(0)).Shell.IsCCW);
        }

        [Fact]
        public void SegmentCrossingAConcavePolygonKeepsEveryInsidePiece()
        {
            // A U shape: the segment at y = 8 runs through both arms and over the gap between them.
            var shell = new LinearRing(new[]
            {
                new Coordinate(0, 0), new Coordinate(10, 0), new Coordinate(10, 10), new Coordinate(7, 10),
                new Coordinate(7, 3), new Coordinate(3, 3), new Coordinate(3, 10), new Coordinate(0, 10), new Coordinate(0, 0)
            });
            var polygon = Factory.CreateEngineShape(new MultiPolygon(new[] { new Polygon(shell) }));
            var segment = Factory.CreateLineSegment(Factory.CreateEnginePoint(-5, 8), Factory.CreateEnginePoint(15, 8));

            var inside = polygon.Intersect(segment);

            Assert.False(inside.IsEmpty);
            var pieces = inside.ToSegments().Select(s => (s.FromPoint.X, s.ToPoint.X)).OrderBy(p => p.Item1).ToList();
            Assert.Equal(new[] { (0.0, 3.0), (7.0, 10.0) }, pieces.Select(p => (System.Math.Min(p.Item1, p.Item2), System.Math.Max(p.Item1, p.Item2))));
        }
    }
}
