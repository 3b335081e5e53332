using System;
using System.Linq;
using NetTopologySuite.Geometries;
using Thiessen;
using Thiessen.Construction.Components;
using Thiessen.Core.Classic.Fortune;
using Thiessen.Definition;
using Thiessen.Utilities;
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

        private class CancelledProgress : DummyThiessenProgressBar, IThiessenProgressBar
        {
            public new void ValidateCanceled() { throw new OperationCanceledException(); }
        }

        [Fact]
        public void CancelledBuildThrowsInsteadOfReturningAPartialResult()
        {
            var boundary = ThiessenPointsTests.Box(100);
            var lines = new[] { Line(1, 10, 10, 40, 10), Line(2, 20, 60, 80, 80) };
            var options = new ExtendedThiessenForLineConstructionOptions { ProgressTemplateMessage = "step {0} of {1}", Tolerance = 0.25, ProgressDialogManager = new CancelledProgress() };

            var builder = new ThiessenPolygonBuilderForLines(boundary, lines, options);

            Assert.Throws<OperationCanceledException>(() => builder.BuildPolygons());
        }

        [Fact]
        public void UnionOfTwoCellsSharingTwoEdgesAcrossTheRingStartGivesOneClosedRing()
        {
            Func<double[], ThiessenRing> ring = xy =>
            {
                var r = new ThiessenRing();
                var n = xy.Length / 2;
                for (var i = 0; i < n; i++)
                {
                    var j = (i + 1) % n;
                    r.AddEdge(new ThiessenPolygonEdge { Start = new FortuneVector(xy[2 * i], xy[2 * i + 1]), End = new FortuneVector(xy[2 * j], xy[2 * j + 1]) });
                }
                return r;
            };
            // Both cells run counter-clockwise; they share (2,0)-(2,1)-(2,2), which is the last and
            // first edge of the left cell.
            var left = ring(new double[] { 2, 1, 2, 2, 0, 2, 0, 0, 2, 0 });
            var right = ring(new double[] { 2, 0, 4, 0, 4, 2, 2, 2, 2, 1 });

            left.UnionByIntersection(right, left.Intersection(right).Single());

            Assert.Equal(6, left.LinesCount);
            for (var i = 0; i < left.LinesCount; i++)
            {
                Assert.Equal(left[i].End, left.GetEdgeCyclic(i + 1).Start);
            }
            Assert.DoesNotContain(left.Lines, e => e.Start.X == 2 && e.End.X == 2);
        }
    }
}
