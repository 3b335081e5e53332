using System.Linq;
using NetTopologySuite.Geometries;
using Thiessen;
using Thiessen.CoreGeometry;
using Thiessen.Definition;
using ThiessenGeometry;
using Xunit;

namespace Evdania.Tests.P039
{
    public class ThiessenPointsTests
    {
        internal static IEnginePolygon Box(double size)
        {
            EngineGeometryFactory.Default = new GeoApiGeometryFactory();
            var ring = new LinearRing(new[] { new Coordinate(0, 0), new Coordinate(size, 0), new Coordinate(size, size), new Coordinate(0, size), new Coordinate(0, 0) });
            return GeoApiGeometryFactory.GeoApiDefault.CreateEngineShape(new MultiPolygon(new[] { new Polygon(ring) }));
        }

        [Fact]
        public void PolygonsHoldTheirPointsAndTileTheBoundary()
        {
            var boundary = Box(100);
            var sites = new[] { new Coordinate(20, 20), new Coordinate(80, 25), new Coordinate(50, 80), new Coordinate(15, 70) };
            var points = sites.Select((c, i) => new ThiessenPoint(GeoApiGeometryFactory.GeoApiDefault.CreateEnginePoint(c.X, c.Y), i + 1));

            var result = new BoostThiessenPolygonBuilderForPoints(boundary, points, 1000).BuildPolygons();

            Assert.Equal(new[] { 1, 2, 3, 4 }, result.Polygons.Select(p => p.Oid).OrderBy(o => o));
            var shapes = result.Polygons.ToDictionary(p => p.Oid, p => (Geometry)((GeoApiPolygon)p.Shape).InternalShape);
            for (var i = 0; i < sites.Length; i++)
            {
                Assert.True(shapes[i + 1].Contains(new Point(sites[i])));
            }
            Assert.Equal(10000, shapes.Values.Sum(s => s.Area), 3);
            Assert.Equal(10000, shapes.Values.Aggregate((a, b) => a.Union(b)).Area, 3);
            // A point of the boundary belongs to the polygon of its nearest site.
            var probe = new Point(60, 50);
            var nearest = Enumerable.Range(0, sites.Length).OrderBy(i => sites[i].Distance(probe.Coordinate)).First() + 1;
            Assert.True(shapes[nearest].Contains(probe));
        }
    }
}
