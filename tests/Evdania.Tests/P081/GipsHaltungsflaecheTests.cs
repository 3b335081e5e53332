using System;
using System.Collections.Generic;
using ClipperLib;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips;
using Xunit;

namespace Evdania.Tests.P081
{
    /// <summary>
    /// A pipe's catchment intersected with the areas on it (the area operations of the GIPS plug-in). Coordinates
    /// are scaled so that the square of side 100000 is one unit of the results.
    /// </summary>
    public class GipsHaltungsflaecheTests
    {
        private static List<IntPoint> Rechteck(long x0, long x1) =>
            new List<IntPoint> { new IntPoint(x0, 0), new IntPoint(x1, 0), new IntPoint(x1, 100000), new IntPoint(x0, 100000) };

        /// <summary>
        /// Paved areas weigh by their degree; where two overlap only the first counts. Assigned single areas count
        /// inside the catchment, the part also covered by unassigned ones apart.
        /// </summary>
        [Fact]
        public void Verschneidung_ergibt_befestigte_und_zugeordnete_Anteile()
        {
            GipsHaltungsflaeche flaeche = new GipsHaltungsflaeche(Rechteck(0, 100000), new RohrDO());

            Tuple<double, double> befestigt = flaeche.VerschneideMitBefFlaechen(new List<Tuple<List<IntPoint>, double>>
            {
                Tuple.Create(Rechteck(0, 50000), 0.4),
                Tuple.Create(Rechteck(0, 75000), 1.0),
            });
            Assert.Equal(0.45, befestigt.Item1, 6);
            Assert.Equal(0.55, befestigt.Item2, 6);

            Tuple<double, double> zugeordnet = new GipsHaltungsflaeche(Rechteck(0, 100000), new RohrDO()).VerschneideMitEinzelflaechen(
                new List<List<IntPoint>> { Rechteck(-50000, 60000) },
                new List<List<IntPoint>> { Rechteck(40000, 200000) });
            Assert.Equal(0.4, zugeordnet.Item1, 6);
            Assert.Equal(0.2, zugeordnet.Item2, 6);
        }
    }
}
