using Voronoi.Domain;
using Xunit;

namespace Evdania.Tests.P044
{
    public class VoronoiExtentTests
    {
        [Fact]
        public void FlatExtentIsGrownThenScaledAroundItsCentre()
        {
            // All points on one horizontal line, as the point builder may see them.
            var extent = VoronoiExtent.FromPoints(new[] { new VoronoiPoint(10, 5), new VoronoiPoint(30, 5) });
            Assert.True(extent.IsFlatY);

            var prepared = extent.MaybeUnflat(100.0).Scale(4.0);

            Assert.Equal(-20, prepared.MinPoint.X, 9);
            Assert.Equal(60, prepared.MaxPoint.X, 9);
            Assert.Equal(-195, prepared.MinPoint.Y, 9);
            Assert.Equal(205, prepared.MaxPoint.Y, 9);
            Assert.Equal(20, prepared.CenterPoint.X, 9);
        }

        [Fact]
        public void SinglePointBecomesSquareAndSquaringKeepsTheLongerSide()
        {
            var point = VoronoiExtent.FromPoints(new[] { new VoronoiPoint(7, 3) }).MaybeUnflat(100.0);
            Assert.Equal(-43, point.MinPoint.X, 9);
            Assert.Equal(53, point.MaxPoint.Y, 9);

            var square = new VoronoiExtent(new VoronoiPoint(0, 0), new VoronoiPoint(10, 4)).MakeSquareExtentByMaxDirection();
            Assert.Equal(-3, square.MinPoint.Y, 9);
            Assert.Equal(7, square.MaxPoint.Y, 9);
            Assert.Equal(0, square.MinPoint.X, 9);
        }
    }
}
