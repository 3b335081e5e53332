using evdania.Hoetra;
using Xunit;

namespace Evdania.Tests.P034
{
    public class HoehenTransformationTests
    {
        private static HoehenTransformation Init()
        {
            // The grid file and the native library are found beside evdania.Hoetra.dll.
            var ht = new HoehenTransformation();
            Assert.Equal(string.Empty, ht.IniGitter());
            Assert.Equal(string.Empty, ht.CreateBezSysteme());
            return ht;
        }

        [Fact]
        public void HeightIsTransformedToDhhn2016()
        {
            var ht = Init();
            Assert.Equal(47.0, ht.BrMin);
            Assert.Equal(15.5, ht.LeMax);

            double dh = 0;
            // A grid node (row 50°, column 10.5°) inside the spline area gives the node value.
            Assert.Equal(string.Empty, ht.BerechnePunkt(50.0, 10.5, ref dh));
            Assert.Equal(0.012, dh, 6);
        }

        [Fact]
        public void PointOutsideGridReportsError()
        {
            var ht = Init();
            double dh = 0;
            Assert.Equal("Punkt liegt nicht im Definitionsbereich.", ht.BerechnePunkt(40.0, 10.0, ref dh));
        }
    }
}
