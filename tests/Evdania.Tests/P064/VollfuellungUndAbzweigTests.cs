using System;
using System.IO;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Simulation;
using Xunit;

namespace Evdania.Tests.P064
{
    /// <summary>Full-flow values of the pipes (Werkzeuge &gt; Vollfüllungsabfluss) and a run with a branch.</summary>
    [Collection("P064")]
    public class VollfuellungUndAbzweigTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p064v-" + Guid.NewGuid().ToString("N"));

        public VollfuellungUndAbzweigTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// The tool's step per pipe (CheckRohr) on DN 300 at 10 ‰: Prandtl-Colebrook with kb = 1,5 mm gives by hand
        /// v = 1,386 m/s, Q = 0,098 m³/s; Manning-Strickler with kSt = 80 gives v = 80 · 0,075^(2/3) · 0,1 = 1,423 m/s,
        /// Q = 0,101 m³/s.
        /// </summary>
        [Fact]
        public void Vollfuellungsabfluss_nach_Prandtl_Colebrook_und_Manning_Strickler()
        {
            ExtranSystem system = P086.ModellJobsTests.Modell();
            RohrDO h1 = system.GetByName<RohrDO>("H1"), h2 = system.GetByName<RohrDO>("H2");
            h1.Rauigkeitsansatz = true;
            h1.RauhigkeitAnzeige = 1.5;
            h2.Rauigkeitsansatz = false;
            h2.RauhigkeitAnzeige = 80;
            var werkzeug = new ExtranSimulationManager { ExtranSystem = system };
            foreach (RohrDO rohr in new[] { h1, h2 })
            {
                rohr.CalcBetrieblichRauheit();
                werkzeug.CheckRohr(rohr);
            }
            Assert.Equal(1.386, h1.GeschwindigkeitVollfuellung.Value, 2);
            Assert.Equal(0.098, h1.DurchflussVollfuellung.Value, 3);
            Assert.Equal(1.423, h2.GeschwindigkeitVollfuellung.Value, 2);
            Assert.Equal(0.101, h2.DurchflussVollfuellung.Value, 3);
        }

        /// <summary>
        /// ZEBEV order of the pipes for foul water: H1 carries 20 l/s below its full flow, so its dry-weather velocity
        /// is the part-fill velocity of that flow, the same as the pipe's ZEBEV velocity, and not reduced a second time.
        /// </summary>
        [Fact]
        public void Zebev_Trockenwettergeschwindigkeit_ist_die_Teilfuellungsgeschwindigkeit()
        {
            ExtranSystem system = P086.ModellJobsTests.Modell();
            var werkzeug = new ExtranSimulationManager { ExtranSystem = system };
            foreach (RohrDO rohr in system.GetList<RohrDO>())
            {
                rohr.MaxZebev = new KanteMaxZebev { Kante = rohr.Name, KanteRef = rohr };
                werkzeug.CheckRohr(rohr);
            }
            RohrDO h1 = system.GetByName<RohrDO>("H1");
            h1.MaxZebev.QSchmutz = 0.02;
            ZebevParametersatzDO zebpar = system.CreateEntity<ZebevParametersatzDO>();
            zebpar.Name = "Z1";
            zebpar.System = EKanalart.Schmutzwasser;
            zebpar.MinRegendauer = 15;
            zebpar.Bemessungshaeufigkeit = 1;

            new ZebevNetzverfolgung().Reihenfolge(zebpar, 100);

            Assert.True(h1.MaxZebev.Geschwindigkeit > 0 && h1.MaxZebev.Geschwindigkeit < h1.GeschwindigkeitVollfuellung.Value);
            Assert.Equal(h1.MaxZebev.Geschwindigkeit, h1.GeschwindigkeitTrocken, 3);
        }

        /// <summary>
        /// A branch AZ1 (its pipe Z1 to S2) in the model: the run hands the nodes' master data, the branch's among
        /// them, to a result reporter (the CSV output's "LAU_STAMM_S" lines).
        /// </summary>
        [Fact]
        public void Rechenlauf_mit_Abzweig_gibt_die_Stammdaten_der_Knoten_aus()
        {
            string modell = ExtranRechenlaufTests.Modelldatenbank(dir, 0, null, system =>
            {
                AbzweigDO abzweig = system.CreateEntity<AbzweigDO>();
                abzweig.Name = "AZ1";
                abzweig.XKoordinate = 3500025;
                abzweig.YKoordinate = 5600010;
                abzweig.Sohlhoehe = 100;
                abzweig.Gelaendehoehe = abzweig.Deckelhoehe = 103;
                RohrDO z1 = system.CreateEntity<RohrDO>();
                z1.Name = "Z1";
                z1.SchachtOben = "AZ1";
                z1.SchachtUnten = "S2";
                z1.SohlhoeheOben = 100;
                z1.SohlhoeheUnten = 99.5;
                z1.Laenge = 30;
                z1.Profiltyp = EProfiltyp.Kreis;
                z1.Geometrie1 = 0.3;
                abzweig.Typ = EAbzweig.Ueberfluss;
                abzweig.Abzweigrohr = "Z1";
            });
            var programm = new ProgramManager { CreateReportDb = true, SuppressCSVOutput = true };
            string csv = Path.Combine(dir, "lauf.csv");
            programm.ErgebnisReporter.Add(new ErgebnisCSV { Dateiname = csv });
            programm.IoManager.Import.Modelldatenbank(modell, false);
            programm.Extran.RechenlaufMitIdbf("P1");
            programm.Close();

            var knoten = File.ReadAllLines(csv).Where(z => z.StartsWith("\"LAU_STAMM_S\"") || z.StartsWith("LAU_STAMM_S")).ToList();
            Assert.Contains(knoten, z => z.Contains("AZ1"));
            Assert.Contains(knoten, z => z.Contains("S2"));
        }
    }
}
