using System;
using System.IO;
using evdania.Hoetra;
using Xunit;

namespace Evdania.Tests.P034
{
    public class HoehenTransformationTests
    {
        private static HoehenTransformation Init()
        {
            // The runner shadow-copies assemblies; the grid file and the native library are
            // looked up beside evdania.Hoetra.dll, so they are put beside the copy.
            var dir = Path.GetDirectoryName(typeof(HoehenTransformation).Assembly.Location);
            foreach (var name in new[] { "Hoetra2016.gsb", "libhoetra2016_64.so" })
            {
                var target = Path.Combine(dir, name);
                if (!File.Exists(target))
                    File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name), target);
            }
            var ht = new HoehenTransformation();
            Assert.Equal(string.Empty, ht.IniGitter());
            Assert.Equal(string.Empty, ht.CreateBezSysteme());
            return ht;
        }

        [Fact]
        public void HeightIsTransformedToDhhn2016AndBack()
        {
            var ht = Init();
            Assert.Equal(47.0, ht.BrMin);
            Assert.Equal(15.5, ht.LeMax);

            double dh = 0;
            // A grid node (row 50°, column 10.5°) inside the spline area gives the node value.
            Assert.Equal(string.Empty, ht.BerechnePunkt(50.0, 10.5, ref dh));
            Assert.Equal(0.012, dh, 6);

            const double hoehe92 = 112.345;
            var hoehe2016 = hoehe92 + dh;
            double dhBack = 0;
            Assert.Equal(string.Empty, ht.BerechnePunkt(50.0, 10.5, ref dhBack));
            Assert.Equal(hoehe92, hoehe2016 - dhBack, 9);
        }

        [Fact]
        public void PointAtGridFrameFallsBackToLinearInterpolation()
        {
            var ht = Init();
            double dh = 0;
            // Half way between the two south-west nodes: no 4 x 4 neighbourhood for the spline.
            Assert.Equal(string.Empty, ht.BerechnePunkt(47.0, 6.0, ref dh));
            Assert.Equal((0.013 + 0.013) / 2, dh, 6);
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
