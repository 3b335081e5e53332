using System.Linq;
using NetTopologySuite.Geometries;
using Thiessen;
using Thiessen.Definition;
using ThiessenGeometry;
using Xunit;

namespace Evdania.Tests.P039
{
    public class ThiessenLinesTests
    {
        private static InputLine Line(int oid, double x1, double y1, double x2, double y2)
        {
            var shape = new LineString(new[] { new Coordinate(x1, y1), new Coordinate(x2, y2) });
            return new InputLine(oid, new GeoApiPolyline { InternalShape = shape });
        }

        [Fact]
        public void EachLineGetsThePolygonAroundIt()
        {
            var boundary = ThiessenPointsTests.Box(100);
            var lines = new[] { Line(1, 10, 10, 40, 10), Line(2, 60, 10, 90, 40), Line(3, 20, 60, 80, 80) };
            var options = new ExtendedThiessenForLineConstructionOptions { ProgressTemplateMessage = "step {0} of {1}", Tolerance = 0.25 };

            var builder = new ThiessenPolygonBuilderForLines(boundary, lines, options);
            var result = builder.BuildPolygons();

            Assert.Empty(builder.ExcludedOids);
            Assert.Equal(new[] { 1, 2, 3 }, result.Polygons.Select(p => p.Oid).OrderBy(o => o));
            var shapes = result.Polygons.ToDictionary(p => p.Oid, p => (Geometry)((GeoApiPolygon)p.Shape).InternalShape);
            foreach (var line in lines)
            {
                var midpoint = ((GeoApiPolyline)line.Shape).InternalShape.Centroid;
                Assert.True(shapes[line.Oid].Contains(midpoint));
            }
            Assert.Equal(10000, shapes.Values.Aggregate((a, b) => a.Union(b)).Area, 0);
            Assert.Equal(10000, shapes.Values.Sum(s => s.Area), 0);
        }

        [Fact]
        public void TooShortLineIsExcludedAndASingleLineGetsTheWholeBoundary()
        {
            var boundary = ThiessenPointsTests.Box(100);
            // Line 2 lies outside the boundary; line 3 is not longer than twice the tolerance.
            var lines = new[] { Line(1, 10, 10, 40, 10), Line(2, 150, 10, 180, 40), Line(3, 60, 60, 60.3, 60) };
            var options = new ExtendedThiessenForLineConstructionOptions { ProgressTemplateMessage = "step {0} of {1}", Tolerance = 0.25 };

            var builder = new ThiessenPolygonBuilderForLines(boundary, lines, options);
            var result = builder.BuildPolygons();

            Assert.Equal(new[] { 3 }, builder.ExcludedOids);
            var polygon = Assert.Single(result.Polygons);
            Assert.Equal(1, polygon.Oid);
            Assert.Equal(10000, ((GeoApiPolygon)polygon.Shape).InternalShape.Area, 6);
        }
    }
}
