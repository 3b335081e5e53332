using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;
using Xunit;

namespace Evdania.Tests.P064
{
    /// <summary>
    /// The calculation runs use the kernel stand-in (one network per process) and the data model's process-wide
    /// tables: they run alone.
    /// </summary>
    [CollectionDefinition("P064", DisableParallelization = true)]
    public class P064Sammlung
    {
    }

    [Collection("P064")]
    public class ExtranRechenlaufTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p064-" + Guid.NewGuid().ToString("N"));

        public ExtranRechenlaufTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private static readonly DateTime Anfang = new DateTime(2024, 6, 1, 12, 0, 0);

        /// <summary>Das Modell aus P086 (S1, S2, Auslass A1, H1, H2, Fläche an H1, Regen) mit einem Extran-Parametersatz P1.</summary>
        internal static string Modelldatenbank(string dir, int weitereHaltungen = 0, string[] gruppe = null, Action<ExtranSystem> ergaenze = null)
        {
            ExtranSystem system = P086.ModellJobsTests.Modell();
            system.GetByName<AbflussParameterDO>("AP1").AbflussbeiwertEnde = 0.9;
            for (int i = 0; i < weitereHaltungen; i++)
            {
                RohrDO rohr = system.CreateEntity<RohrDO>();
                rohr.Name = "Z" + i;
                rohr.SchachtOben = "S1";
                rohr.SchachtUnten = "S2";
                rohr.SohlhoeheOben = 100;
                rohr.SohlhoeheUnten = 99.5;
                rohr.Laenge = 50;
                rohr.Profiltyp = EProfiltyp.Kreis;
                rohr.Geometrie1 = 0.3;
            }
            HystemParametersatzDO hystem = system.CreateEntity<HystemParametersatzDO>();
            hystem.Name = "HY1";
            hystem.SimulationAnfang = Anfang;
            hystem.SimulationEnde = Anfang.AddMinutes(20);
            hystem.Zeitschrittlaenge = 1;
            hystem.ErgebnisAusgabedatei = "hystem.idbr";
            RegenschreiberZuordnungDO zuordnung = system.CreateEntity<RegenschreiberZuordnungDO>();
            zuordnung.HystemParametersatz = "HY1";
            zuordnung.Regenschreiber = "R1";
            zuordnung.Regenreihe = "Modellregen";
            ExtranParametersatzDO par = system.CreateEntity<ExtranParametersatzDO>();
            par.HystemParametersatz = "HY1";
            par.Name = "P1";
            par.SimulationAnfang = Anfang;
            par.SimulationEnde = Anfang.AddMinutes(20);
            par.SimulationZeitschritt = 60;
            par.BerichtZeitschritt = TimeSpan.FromMinutes(5);
            par.BerichtAnfang = Anfang;
            par.BerichtEnde = Anfang.AddMinutes(20);
            par.ErgebnisAusgabedatei = "ergebnis.idbr";
            if (gruppe != null)
            {
                GruppeDO g = system.CreateEntity<GruppeDO>();
                g.Name = "G1";
                foreach (string name in gruppe)
                {
                    g.AddEntity(system.GetByName<ModellObjektDO>(name));
                }
                par.Gruppe = "G1";
            }
            ergaenze?.Invoke(system);
            string datei = Path.Combine(dir, "modell.idbm");
            system.CreateModelDatabase(datei, "");
            system.SetAllCreated();
            Assert.False(system.SaveModelDatabase());
            system.Close();
            return datei;
        }

        private static List<KanteLaufend> Zeitreihe(ProgramManager programm, string haltung)
        {
            return DatabaseEntity.FillFromDatabase<ResultOutputAttribute, KanteLaufend>(programm.ExtranSystem.ReportDatabase)
                .Where(k => k.Kante == haltung).OrderBy(k => k.Zeitpunkt).ToList();
        }

        /// <summary>
        /// Kombinierter Lauf: der Regen der Fläche an H1 (1,5 bis 4,5 mm je 5 min, 0,8 ha, Abflussbeiwert 0,9) fließt
        /// über S1 durch H1 und H2; die Ergebnisdatenbank hält die Abflüsse je Berichtszeitpunkt.
        /// </summary>
        [Fact]
        public void Rechenlauf_schreibt_die_Zeitreihen_der_Haltungen_in_die_Ergebnisdatenbank()
        {
            string modell = Modelldatenbank(dir);
            var programm = new ProgramManager { CreateReportDb = true, SuppressCSVOutput = true };
            programm.IoManager.Import.Modelldatenbank(modell, false);
            programm.Extran.RechenlaufMitIdbf("P1");

            // 1 mm auf 1 ha sind 10 m³: 1,5 mm in 5 min auf 0,8 ha mit 0,9 sind 0,036 m³/s; eine Zeile je 5 min.
            double[] erwartet = { 0.036, 0.06, 0.084, 0.108 };
            List<KanteLaufend> h1 = Zeitreihe(programm, "H1");
            Assert.Equal(erwartet, h1.Select(k => Math.Round(k.Durchfluss.Value, 4)));
            Assert.Equal(new[] { 5, 10, 15, 20 }, h1.Select(k => (int)(k.Zeitpunkt - Anfang).TotalMinutes));
            // H1 führt 20 min lang Wasser: die Ganglinien-Dauer in Minuten, wie die Ergebnis-Exporte sie ausweisen.
            KanteMax max = DatabaseEntity.FillFromDatabase<ResultOutputAttribute, KanteMax>(programm.ExtranSystem.ReportDatabase).Single(k => k.Kante == "H1");
            Assert.Equal(20.0, max.GanglinieDauer);
            Assert.Equal(erwartet, Zeitreihe(programm, "H2").Select(k => Math.Round(k.Durchfluss.Value, 4)));
            programm.Close();
            Assert.True(File.Exists(Path.Combine(dir, "ergebnis.idbr")));
        }

        /// <summary>
        /// Lauf einer Gruppe: nur ihre Haltung H1 (mit S1, S2) wird gerechnet; eine Gruppe ohne Haltung bricht den Lauf
        /// vor der Simulation ab.
        /// </summary>
        [Fact]
        public void Gruppenlauf_rechnet_nur_die_Gruppe_und_eine_Gruppe_ohne_Haltung_bricht_ab()
        {
            string modell = Modelldatenbank(dir, 0, new[] { "H1", "S1", "S2" });
            var programm = new ProgramManager { CreateReportDb = true, SuppressCSVOutput = true };
            programm.IoManager.Import.Modelldatenbank(modell, false);
            programm.Extran.RechenlaufMitIdbf("P1");
            Assert.Equal(4, Zeitreihe(programm, "H1").Count);
            Assert.Empty(Zeitreihe(programm, "H2"));
            programm.Close();

            Directory.CreateDirectory(Path.Combine(dir, "leer"));
            modell = Modelldatenbank(Path.Combine(dir, "leer"), 0, new[] { "S1" });
            programm = new ProgramManager { CreateReportDb = true, SuppressCSVOutput = true };
            var meldungen = new List<string>();
            programm.ReportEvent += e => meldungen.Add(e.abschnitt);
            programm.IoManager.Import.Modelldatenbank(modell, false);
            programm.Extran.RechenlaufMitIdbf("P1");
            Assert.Contains("Abbruch: Fehler beim Import!", meldungen);
            Assert.Empty(Zeitreihe(programm, "H1"));
            programm.Close();
        }

        /// <summary>Ohne Lizenz (Demo) rechnet das Programm höchstens 80 Haltungen: 82 werden abgewiesen.</summary>
        [Fact]
        public void Demo_weist_ein_Modell_mit_mehr_als_80_Haltungen_ab()
        {
            string modell = Modelldatenbank(dir, 80);
            var programm = new ProgramManager { CreateReportDb = true, SuppressCSVOutput = true };
            programm.IoManager.Import.Modelldatenbank(modell, false);

            Assert.Throws<Evdania.ProgramManagement.EvdaniaDemoException>(() => programm.Extran.RechenlaufMitIdbf("P1"));
            Assert.Empty(Zeitreihe(programm, "H1"));
            programm.Close();
        }
    }
}
