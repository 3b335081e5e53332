using System.Globalization;
using System.Linq;
using Evdania.HeTools.GerinneImport;
using Xunit;

namespace Evdania.Tests.P109
{
    /// <summary>Gerinne-Import: Höhen angleichen schneidet das höhere Ufer auf die Höhe des niedrigeren.</summary>
    public class GerinneTests
    {
        private static string Tabelle(params double[] yz)
        {
            var g = new Gerinne("G1");
            for (int i = 0; i < yz.Length; i += 2)
            {
                g.GerinnePunkte.Add(new GerinnePunkt { Y = yz[i], Z = yz[i + 1] });
            }
            g.Convert(true);
            return string.Join(" ", g.Tabelle.Select(p => p.Key.ToString("0.###", CultureInfo.InvariantCulture) + "/" + p.Value.ToString("0.###", CultureInfo.InvariantCulture)));
        }

        /// <summary>
        /// Rechtes Ufer (5) höher als das linke (2): die Punkte über 2 fallen weg, der letzte liegt auf dem Schnitt der
        /// Böschung (2/0)-(3/3) mit der Höhe 2.
        /// </summary>
        [Fact]
        public void Hoeheres_rechtes_Ufer_wird_auf_die_Hoehe_des_linken_geschnitten()
        {
            Assert.Equal("0/2 1/0 2/0 2.667/2", Tabelle(0, 2, 1, 0, 2, 0, 3, 3, 4, 4, 5, 5));
            Assert.Equal("0/2 1/0 1.667/2", Tabelle(0, 2, 1, 0, 2, 3, 3, 4));
        }

        /// <summary>Linkes Ufer (5) höher als das rechte (2): die beiden obersten Punkte links fallen weg.</summary>
        [Fact]
        public void Hoeheres_linkes_Ufer_verliert_alle_Punkte_ueber_dem_rechten()
        {
            Assert.Equal("0/2 0.667/0 1.667/0 2.667/2", Tabelle(0, 5, 1, 4, 2, 3, 3, 0, 4, 0, 5, 2));
        }
    }
}
