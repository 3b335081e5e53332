using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using PelraRo;
using Xunit;

namespace Evdania.Tests.P130
{
    /// <summary>
    /// The statistics of a rain series (the statistics window itself holds FlexCharts, whose licence check
    /// refuses here): the sum, the maximum and the missing values.
    /// </summary>
    public class RegenStatistikTests
    {
        [Fact]
        public void StatisticsCountSumMaximumAndMissingValues()
        {
            var system = new ExtranSystem();
            RegenreiheDO regen = system.CreateEntity<RegenreiheDO>();
            regen.Name = "Reihe130";
            regen.Intervallbreite = 5;
            regen.Niederschlag = new List<EvdaniaKeyValuePair<DateTime, double?>>();
            double?[] werte = { 1.5, null, 3.5, 4.5 };
            for (int i = 0; i < werte.Length; i++)
                regen.Niederschlag.Add(new EvdaniaKeyValuePair<DateTime, double?>(new DateTime(2024, 6, 1, 12, 5 * i, 0), werte[i]));
            regen.AktualisiereGrenzen();

            var statistik = new RegenStatistik(regen);
            Assert.Equal(9.5, statistik.Gesamtsumme, 6);
            Assert.Equal(4.5, statistik.MaximumWert, 6);
            Assert.Equal(3, statistik.AnzahlWerte);
            Assert.Equal(1, statistik.AnzahlAusfaelle);
            // The year's other days lie outside the series: none of them counts as a day with 0 mm.
            DataRow tage0 = statistik.GetJahresliste(2024).Tables["Statistics"].Select("Inhalt = 'Tage mit 0 mm'").Single();
            Assert.Equal("0", tage0["Wert"]);
        }
    }
}
