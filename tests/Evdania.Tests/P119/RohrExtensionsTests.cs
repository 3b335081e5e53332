using Autodesk.AutoCAD.Geometry;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips;
using NetTopologySuite.Geometries;
using Xunit;

namespace Evdania.Tests.P119
{
    /// <summary>
    /// Where the GIPS plug-in places a pipe's label and its geometric middle (RohrExtensions), on a bent pipe.
    /// </summary>
    public class RohrExtensionsTests
    {
        [Fact]
        public void Beschriftung_am_laengsten_Segment_Mitte_nach_halber_Laenge()
        {
            // Segments of 3 and 5: half the length (4) lies 1 along the second segment.
            var rohr = new RohrDO
            {
                Geometry = new LineString(new[] { new Coordinate(0, 0), new Coordinate(3, 0), new Coordinate(3, 5) })
            };

            Point2d mitte = rohr.GetGeometrischerMittelpunkt();
            Assert.Equal(3, mitte.X, 9);
            Assert.Equal(1, mitte.Y, 9);

            Point2d beschriftung = rohr.GetDarstellungsMittelpunkt();
            Assert.Equal(3, beschriftung.X, 9);
            Assert.Equal(2.5, beschriftung.Y, 9);

            Vector2d richtung = rohr.GetRohrVector();
            Assert.Equal(0, richtung.X, 9);
            Assert.Equal(5, richtung.Y, 9);

            rohr.GetMainSegmentPoints(out Point2d start, out Point2d ende);
            Assert.Equal(new Point2d(3, 0), start);
            Assert.Equal(new Point2d(3, 5), ende);

            // A pipe with no geometry has no middle.
            Assert.True(double.IsNaN(new RohrDO().GetGeometrischerMittelpunkt().X));
        }
    }
}
