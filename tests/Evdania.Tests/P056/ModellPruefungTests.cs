using System.Data;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core;
using Xunit;

namespace Evdania.Tests.P056
{
    /// <summary>
    /// The editor's model check (ModellPruefung) on the model of P086 (S1, S2, outlet A1, pipes H1, H2 of 50 m each)
    /// with a pipe whose stored length is off, a manhole without coordinates and one 0.2 m beside S1 (the model's rain
    /// gauge R1 has no coordinates either).
    /// </summary>
    [Collection("EvdaniaSystem.MessageReceiver")]
    public class ModellPruefungTests
    {
        private static DataSet Punkte()
        {
            var ds = new DataSet();
            ds.Tables.Add("Kante");
            ds.Tables.Add("Knoten");
            return ds;
        }

        [Fact]
        public void Modellpruefung_findet_Laengenabweichung_Nullkoordinate_und_doppelten_Schacht()
        {
            ExtranSystem system = P086.ModellJobsTests.Modell();
            system.GetByName<RohrDO>("H2").Laenge = 60;
            system.CreateEntity<SchachtDO>().Name = "S3";
            SchachtDO s4 = system.CreateEntity<SchachtDO>();
            s4.Name = "S4";
            s4.XKoordinate = 3500000.2;
            s4.YKoordinate = 5600000;

            var pruefung = new ModellPruefung(system)
            {
                DsTiefpunkte = Punkte(),
                DsHochpunkte = Punkte(),
                MitHaltungslaenge = true,
                AbweichungHaltungslaenge = 1,
                Mit0Koordinaten = true,
                MitDuplicateDistance = true,
                DuplicateDistance = 0.5,
            };
            pruefung.Start();

            Assert.Equal(new[] { "H2" }, pruefung.ListeHaltungslaengeAbweichung.Select(h => h.Name));
            Assert.Equal(new[] { "R1", "S3" }, pruefung.Liste0Koordinate.Select(n => n.Name).OrderBy(n => n));
            var paar = Assert.Single(pruefung.ListeDoppelteSchaechte);
            Assert.Equal(new[] { "S1", "S4" }, new[] { paar.Item1.Name, paar.Item2.Name }.OrderBy(n => n));
        }

        [Fact]
        public void Erneuter_Start_meldet_jede_Laengenabweichung_einmal()
        {
            ExtranSystem system = P086.ModellJobsTests.Modell();
            system.GetByName<RohrDO>("H2").Laenge = 60;
            var pruefung = new ModellPruefung(system)
            {
                DsTiefpunkte = Punkte(),
                DsHochpunkte = Punkte(),
                MitHaltungslaenge = true,
                AbweichungHaltungslaenge = 1,
            };
            pruefung.Start();
            pruefung.Start();

            Assert.Equal(new[] { "H2" }, pruefung.ListeHaltungslaengeAbweichung.Select(h => h.Name));
        }
    }
}
