using System;
using Evdania.Libs.KOSTRA2020;
using Evdania.Libs.KOSTRA2020.Core;
using Evdania.Libs.KOSTRA2020.Core.Location;
using Xunit;

namespace Evdania.Tests.P053
{
    /// <summary>
    /// Runs against the shipped Content/kostra2020.db (cells: columns 45-46, rows 120-121, and column 100 of row 120; column 47 of
    /// row 120 is in the raster table but outside the valid area).
    /// </summary>
    public class KOSTRA2020Tests
    {
        private static readonly RasterIndexLocation Zelle = new RasterIndexLocation(45, 120);

        [Fact]
        public void StandardValuesComeFromTheDataFile()
        {
            KOSTRA2020.IsDemo = false;
            Niederschlag n = new KOSTRA2020().GetNiederschlagEinzel(Dauer.Create(60), Wiederkehrzeit.Create(1), Zelle);

            Assert.Equal(11.2, n.Hoehe);
            Assert.Equal(31.1, n.Spende);
            Assert.Equal(15, n.ToleranzwertUC);
            Assert.False(n.Berechnet);
            Assert.Equal(Zelle, n.Location);
        }

        [Fact]
        public void LocationOutsideTheRasterGivesTheError()
        {
            var kostra = new KOSTRA2020();
            var ex = Assert.Throws<ArgumentException>(() => kostra.GetNiederschlagEinzel(Dauer.Create(60), Wiederkehrzeit.Create(1), new RasterIndexLocation(47, 120)));
            Assert.Equal("Das Rasterfeld liegt nicht im KOSTRA-2020-Raster.", ex.Message);
            Assert.Throws<ArgumentException>(() => kostra.GetNiederschlagEinzelDIN(Dauer.Create(25), Wiederkehrzeit.Create(1), Zelle, null));
        }

        [Fact]
        public void LaeaCoordinateFindsItsCell()
        {
            var raster = new KOSTRA2020().Raster;
            // Cell (45, 120) spans x 4225000..4230000, y 2995000..3000000.
            Assert.Equal(Zelle, raster.GetKOSTRALocationFromLAEACoord(4227500, 2997500));
            Assert.Null(raster.GetKOSTRALocationFromLAEACoord(4237500, 2997500));
        }

        [Fact]
        public void OtherDurationsAreCalculatedFromTheParameters()
        {
            KOSTRA2020.IsDemo = false;
            var kostra = new KOSTRA2020();
            Niederschlag n25 = kostra.GetNiederschlagEinzel(Dauer.Create(25), Wiederkehrzeit.Create(1), Zelle);
            double h20 = kostra.GetNiederschlagEinzel(Dauer.Create(20), Wiederkehrzeit.Create(1), Zelle).Hoehe;
            double h30 = kostra.GetNiederschlagEinzel(Dauer.Create(30), Wiederkehrzeit.Create(1), Zelle).Hoehe;

            Assert.True(n25.Berechnet);
            Assert.InRange(n25.Hoehe, h20, h30);
            // The tolerance is the larger one of the neighbouring tables (20 and 30 minutes).
            Assert.Equal(16, n25.ToleranzwertUC);
            Assert.Equal(Math.Round(n25.Hoehe / (25 * 60) * 10000, 1), n25.Spende);
        }

        [Fact]
        public void ReturnPeriodOfATableDepthIsFoundAgain()
        {
            var kostra = new KOSTRA2020();
            double h = kostra.GetNiederschlagsMatrixStandard(Zelle)[Dauer.Create(60)][Wiederkehrzeit.Create(10)].Hoehe;
            Assert.Equal(10, kostra.GetWiederkehrzeit(Zelle, Dauer.Create(60), h).Jahre, 0);
            Assert.Equal(100, kostra.GetWiederkehrzeit(Zelle, Dauer.Create(60), 500).Jahre);
        }

        [Fact]
        public void DemoModeGives99()
        {
            try
            {
                KOSTRA2020.IsDemo = true;
                var kostra = new KOSTRA2020();
                Assert.Equal(99, kostra.GetNiederschlagEinzel(Dauer.Create(60), Wiederkehrzeit.Create(1), Zelle).Hoehe);
                var alle = kostra.GetAlleNiederschlaege(Dauer.Create(60), Wiederkehrzeit.Create(1));
                Assert.Equal(5, alle.Count);
                Assert.All(alle.Values, n => Assert.Equal(99, n.Hoehe));
            }
            finally
            {
                KOSTRA2020.IsDemo = false;
            }
        }
    }
}
