using System;
using System.Collections.Generic;
using Evdania.Extran.Simulation;
using Xunit;

namespace Evdania.Tests.P076
{
    /// <summary>
    /// A conduit between two junctions, set up through ExtranFabrik and the simulation classes of 076,
    /// run against the kernel's stand-in (stubs/ExtranSim).
    /// </summary>
    [Collection("ExtranSim")] // the kernel holds one network per process
    public class ExtranSimulationTests
    {
        private class Schacht : ISchacht
        {
            public string Name { get; set; }
            public double Sohlhoehe { get; set; }
            public double Gelaendehoehe { get; set; }
            public double Deckelhoehe { get; set; }
            public EPlanungsstatus Planungsstatus { get; set; }
            public bool DruckdichterDeckel { get; set; }
            public double? Ueberstauflaeche { get; set; }
            public double? Oberflaeche { get; set; }
            public double? Anfangswasserstand { get; set; }
        }

        private class Rohr : IRohr
        {
            public string Name { get; set; }
            public string SchachtOben { get; set; }
            public double SohlhoeheOben { get; set; }
            public string SchachtUnten { get; set; }
            public double SohlhoeheUnten { get; set; }
            public bool Rauigkeitsansatz { get; set; }
            public double Rauigkeitsbeiwert { get; set; }
            public double Laenge { get; set; }
            public double? Anfangsdurchfluss { get; set; }
            public double? MaximalerDurchfluss { get; set; }
            public EProfiltyp Profiltyp { get; set; }
            public string Sonderprofilbezeichnung { get; set; }
            public double Geometrie1 { get; set; }
            public double? Geometrie2 { get; set; }
            public double? Geometrie3 { get; set; }
            public double? Geometrie4 { get; set; }
            public int? Anzahl { get; set; }
            public double? EintrittsverlustBer => null;
            public double? AustrittsverlustBer => null;
            public bool Individualkonzept => false;
            public double? WandreibungsverlustBer => null;
            public bool Rueckschlagklappe { get; set; }
            public double FaktorTauMin => 1;
        }

        private class Basis : IParametersatzBasis
        {
            public DateTime SimulationAnfang { get; set; }
            public DateTime SimulationEnde { get; set; }
            public double SimulationZeitschritt { get; set; }
            public TimeSpan BerichtZeitschritt { get; set; }
        }

        private class Extran : IParametersatzExtran
        {
            public ERoutingModell RoutingModell { get; set; }
            public ESchachtoberflaechenberechnung Schachtoberflaechenberechnung { get; set; }
            public ESchachtueberstauflaeche Schachtueberstauflaeche { get; set; }
            public double? GlobaleSchachtueberstauflaeche { get; set; }
            public double? GlobaleSchachtoberflaeche { get; set; }
            public bool Wasserrueckfuehrung { get; set; }
            public int MaxEinstauiterationen { get; set; }
            public double HoehendifferenzEinstauiteration { get; set; }
            public bool TrockenwetterzuflussJa { get; set; }
            public bool NurTrockenwetterzufluss { get; set; }
            public bool NurTrockenwetterInit { get; set; }
            public bool UeberspringeStabilenZustand { get; set; }
            public bool VariablerZeitschritt { get; set; }
            public double? CourantFaktor { get; set; }
            public double? MinimalerZeitschritt { get; set; }
            public double? ZeitschrittRohrverlaengerung { get; set; }
            public EAbflussGrenzkriterium GrenzabflussKriterium { get; set; }
            public bool HotStart { get; set; }
            public double? Verdunstungsrate { get; set; }
            public double TWMinDurchflussaenderung { get; set; }
            public TimeSpan TWZeitschritt { get; set; }
            public ERoutingModell TWRoutingModell { get; set; }
            public TimeSpan TWVorlauf { get; set; }
            public int TWKonstanteZeitschritte { get; set; }
            public bool TWMitAbbruchkriterien { get; set; }
            public bool TWIdealePumpen { get; set; }
            public bool AnsatzDoppeltrapezSWMM { get; set; }
            public double? Mindesthaltungslaenge { get; set; }
            public bool PreissmannSlot { get; set; }
            public bool DaempfungBeschleunigung { get; set; }
            public bool Wandschubspannung { get; set; }
            public double Verdunstungshoehe => 0;
            public double[] VerdunstungMonat { get; } = new double[12];
            public double[] VerdunstungStunde { get; } = new double[24];
            public bool OnlineAnpassung { get; set; }
            public int? OnlineAnpassungDauer { get; set; }
            public double OnlineAnpassungMaxMessdatenAge { get; set; } = 60;
            public double OnlineAnpassungAbsenkungZiel { get; set; } = 50;
        }

        private class Fracht : ISchmutzfracht
        {
            public string Name { get; set; }
            public double Abklingfaktor { get; set; }
            public double Grundwasserkonzentration { get; set; }
            public double Trockenwetterkonzentration { get; set; }
        }

        private static readonly DateTime Anfang = new DateTime(2026, 6, 1, 12, 0, 0);

        private static IExtranSimulation Netz(string schachtUnten, out ISchachtDTO oben, out ISchachtDTO unten, out IRohrDTO rohr)
        {
            IExtranSimulation sim = ExtranFabrik.GetFactory().Simulation;
            sim.Init(new Basis { SimulationAnfang = Anfang, SimulationEnde = Anfang.AddMinutes(10), SimulationZeitschritt = 60, BerichtZeitschritt = TimeSpan.FromMinutes(5) },
                     new Extran());
            oben = sim.Add(new Schacht { Name = "S1", Sohlhoehe = 100, Gelaendehoehe = 103, Deckelhoehe = 103 });
            unten = sim.Add(new Schacht { Name = "S2", Sohlhoehe = 99.5, Gelaendehoehe = 102.5, Deckelhoehe = 102.5, Anfangswasserstand = 99.8 });
            rohr = sim.Add(new Rohr { Name = "H1", SchachtOben = "S1", SchachtUnten = schachtUnten, SohlhoeheOben = 100, SohlhoeheUnten = 99.5,
                                      Laenge = 50, Geometrie1 = 0.3, Rauigkeitsbeiwert = 1.5 });
            return sim;
        }

        [Fact]
        public void Run_InflowAtUpperJunction_ReachesLowerJunctionThroughConduit()
        {
            using (IExtranSimulation sim = Netz("S2", out ISchachtDTO oben, out ISchachtDTO unten, out IRohrDTO rohr))
            {
                Assert.True(sim.PruefeNetztopologie());
                var zeiten = new List<DateTime>();
                sim.GetInflowEvent += args => { oben.ExternerZufluss = 0.05; args.DatenGesetzt = true; };
                sim.TimeStepEvent += args => zeiten.Add(args.Zeit);
                bool fertig = false;
                sim.FinishEvent += args => fertig = true;

                sim.Start();

                Assert.Equal(10, zeiten.Count);
                Assert.Equal(Anfang.AddMinutes(10), zeiten[9], TimeSpan.FromSeconds(1));
                Assert.True(fertig);
                rohr.GetCurrentData();
                unten.GetCurrentData();
                Assert.Equal(0.05, rohr.Durchfluss, 6);
                Assert.Equal(0.05, unten.Zufluss, 6);
                Assert.Equal(99.8, unten.Wasserstand, 6);
                Assert.Equal(0.05 * 600, unten.SummeZufluss, 6);
                Assert.Equal(0.05, rohr.MaximalerDurchfluss, 6);
            }
        }

        [Fact]
        public void Init_OnlineAdjustmentFromParameterSet_TargetAbove100Percent_Rejected()
        {
            var extran = new Extran { OnlineAnpassung = true };
            new OnlineAdjustmentOptions { MinimumMeasurementWeight = 0.4 }.ApplyTo(extran);
            Assert.Equal(40, extran.OnlineAnpassungAbsenkungZiel, 9);
            var basis = new Basis { SimulationAnfang = Anfang, SimulationEnde = Anfang.AddMinutes(10), SimulationZeitschritt = 60 };
            using (IExtranSimulation sim = Netz("S2", out _, out _, out _))
            {
                sim.Init(basis, extran);

                extran.OnlineAnpassungAbsenkungZiel = 120;
                var ex = Assert.Throws<ArgumentOutOfRangeException>(() => sim.Init(basis, extran));
                Assert.Equal(nameof(OnlineAdjustmentOptions.MinimumMeasurementWeight), ex.ParamName);
            }
        }

        [Fact]
        public void Schmutzfracht_Wasserstand_gesetzt_wird_gelesen()
        {
            using (IExtranSimulation sim = Netz("S2", out _, out _, out _))
            {
                ISchmutzfrachtDTO fracht = sim.Add(new Fracht { Name = "CSB" });

                fracht.Wasserstand = 1.25;

                Assert.Equal(1.25, fracht.Wasserstand, 6);
            }
        }

        [Fact]
        public void PruefeNetztopologie_ConduitToMissingJunction_ReportsErrorWithName()
        {
            using (IExtranSimulation sim = Netz("S9", out _, out _, out _))
            {
                Assert.False(sim.PruefeNetztopologie());
                Assert.Equal(ErrorLevel.Fehler, sim.Error.Level);
                Assert.Contains("H1", sim.Error.Message);
            }
        }
    }
}
