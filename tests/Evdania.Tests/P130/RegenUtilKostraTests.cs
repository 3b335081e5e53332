using Evdania.Libs.KOSTRA2020;
using Evdania.Libs.KOSTRA2020.Core;
using Evdania.Libs.KOSTRA2020.Core.Enums;
using PelraRo;
using Xunit;

namespace Evdania.Tests.P130
{
    /// <summary>
    /// The KOSTRA 2020 heights of the design rain (zebev, model rain) from a cell of 053's shipped data
    /// (cell column 45, row 120: 11.2 mm for 60 minutes, once a year).
    /// </summary>
    public class RegenUtilKostraTests
    {
        [Fact]
        public void DesignRainHeightsComeFromTheCell()
        {
            KOSTRA2020.IsDemo = false;
            var util = new RegenUtilKostra();

            double[] werte = util.GetWerteKostra2020(new DIN1986Params(1.0, EDIN1986Zuschlag.ohneZuschlag), 1, 12, 5, 45, 120);

            Assert.Equal(12, werte.Length);
            Assert.Equal(11.2, werte[11], 3);
            for (int i = 1; i < werte.Length; i++)
                Assert.True(werte[i] >= werte[i - 1]);
            Assert.Equal(11.2, util.GetRegenKostra2020(1, 60, 45, 120), 3);
            Assert.Equal(31.1, util.GetSpendeKostra2020(1, 60, 45, 120), 3);
        }

        [Fact]
        public void DurationsOutsideTheTablesAreClampedAndCellsChecked()
        {
            KOSTRA2020.IsDemo = false;
            var util = new RegenUtilKostra();

            Assert.Equal(util.GetRegenKostra2020(1, 720, 45, 120), util.GetRegenKostra2020(1, 1440, 45, 120));
            Assert.Equal(util.GetRegenKostra2020(1, 5, 45, 120), util.GetRegenKostra2020(1, 3, 45, 120));
            Assert.True(util.IsValidRastefeld(Evdania.Extran.Data.DataObjects.EKostraTyp.Kostra2020, 120, 45));
            Assert.False(util.IsValidRastefeld(Evdania.Extran.Data.DataObjects.EKostraTyp.Kostra2020, 120, 47));
            Assert.True(util.IsValidRastefeld(Evdania.Extran.Data.DataObjects.EKostraTyp.KOS2010, 120, 47));
        }

        [Fact]
        public void CellOutsideTheGridFailsInsteadOfGivingNoHeights()
        {
            KOSTRA2020.IsDemo = false;

            Assert.Throws<System.ArgumentException>(() => new RegenUtilKostra().GetWerteKostra2020(new DIN1986Params(1.0, EDIN1986Zuschlag.ohneZuschlag), 1, 12, 5, 47, 120));
            Assert.Throws<System.ArgumentException>(() => Evdania.Langzeit.RegenUtil.GetWerteKostra2020(1, 12, 5, 47, 120));
        }
    }
}
