using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Extran.Simulation;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE2D.CouplingEngine;
using Evdania.HE2D.CouplingInterface;
using Xunit;

namespace Evdania.Tests.P029
{
    /// <summary>
    /// The coupled runs use the kernel stand-ins (one network per process) and work in the model's folder
    /// (the modules' paths are relative): they run alone, and the current folder is restored.
    /// </summary>
    [CollectionDefinition("P029", DisableParallelization = true)]
    public class P029Sammlung
    {
    }

    [Collection("P029")]
    public class CouplingEngineTests : IDisposable
    {
        private static readonly DateTime Anfang = new DateTime(2024, 6, 1, 12, 0, 0);
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p029-" + Guid.NewGuid().ToString("N"));
        private readonly string vorher = Environment.CurrentDirectory;

        public CouplingEngineTests()
        {
            Directory.CreateDirectory(dir);
            Environment.CurrentDirectory = dir;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = vorher;
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// S1 und S2, die Haltung H1 dazwischen, die Fläche F1 an H1 mit 20 min Regen; S2 ist der Austauschknoten
        /// zum 2D-Modell "Gelaende" (city.xml), der 2D-Parametersatz "Lauf" rechnet 20 min.
        /// </summary>
        internal string Modell(double zeitschritt = 60, int polygone = 2)
        {
            var system = new ExtranSystem();
            foreach (var (name, x, sohle) in new[] { ("S1", 3500000.0, 100.0), ("S2", 3500050.0, 99.5) })
            {
                SchachtDO schacht = system.CreateEntity<SchachtDO>();
                schacht.Name = name;
                schacht.XKoordinate = x;
                schacht.YKoordinate = 5600000;
                schacht.Sohlhoehe = sohle;
                schacht.Gelaendehoehe = schacht.Deckelhoehe = sohle + 3;
            }
            RohrDO rohr = system.CreateEntity<RohrDO>();
            rohr.Name = "H1";
            rohr.SchachtOben = "S1";
            rohr.SchachtUnten = "S2";
            rohr.SohlhoeheOben = 100;
            rohr.SohlhoeheUnten = 99.5;
            rohr.Laenge = 50;
            rohr.Profiltyp = EProfiltyp.Kreis;
            rohr.Geometrie1 = 0.3;
            system.CreateEntity<RegenschreiberDO>().Name = "R1";
            RegenreiheDO regen = system.CreateEntity<RegenreiheDO>();
            regen.Name = "Modellregen";
            regen.Station = "RS01";
            regen.Regenschreiber = "R1";
            regen.Intervallbreite = 5;
            regen.Niederschlag = new List<EvdaniaKeyValuePair<DateTime, double?>>();
            regen.PrepareAddDatensatz();
            for (int i = 0; i < 4; i++)
            {
                regen.AddDatensatz(Anfang.AddMinutes(5 * i), 1.5 + i);
            }
            regen.AktualisiereGrenzen();
            AbflussParameterDO ap = system.CreateEntity<AbflussParameterDO>();
            ap.Name = "AP1";
            ap.AbflussbeiwertEnde = 0.9;
            FlaecheDO flaeche = system.CreateEntity<FlaecheDO>();
            flaeche.Name = "F1";
            flaeche.Haltung = "H1";
            flaeche.Groesse = 0.8;
            flaeche.Regenschreiber = "R1";
            flaeche.Parametersatz = "AP1";
            flaeche.Neigungsklasse = ENeigungsklasse.eins;
            HystemParametersatzDO hystem = system.CreateEntity<HystemParametersatzDO>();
            hystem.Name = "HY1";
            hystem.SimulationAnfang = Anfang;
            hystem.SimulationEnde = Anfang.AddMinutes(20);
            hystem.Zeitschrittlaenge = 1;
            RegenschreiberZuordnungDO zuordnung = system.CreateEntity<RegenschreiberZuordnungDO>();
            zuordnung.HystemParametersatz = "HY1";
            zuordnung.Regenschreiber = "R1";
            zuordnung.Regenreihe = "Modellregen";
            ExtranParametersatzDO par = system.CreateEntity<ExtranParametersatzDO>();
            par.Name = "P1";
            par.HystemParametersatz = "HY1";
            par.SimulationAnfang = Anfang;
            par.SimulationEnde = Anfang.AddMinutes(20);
            par.SimulationZeitschritt = zeitschritt;
            par.BerichtZeitschritt = TimeSpan.FromMinutes(5);
            par.BerichtAnfang = Anfang;
            par.BerichtEnde = Anfang.AddMinutes(20);
            Extran2DParametersatzDO par2D = system.CreateEntity<Extran2DParametersatzDO>();
            par2D.Name = "Lauf";
            par2D.ExtranParametersatz = "P1";
            par2D.ModelName = "Gelaende";
            par2D.ResultName = "Lauf2D";
            par2D.SimulationAnfang = Anfang;
            par2D.Mindestwasserstand = 5;
            par2D.Ausgabezeitschritt = TimeSpan.FromMinutes(5);
            string datei = Path.Combine(dir, "modell.idbm");
            system.CreateModelDatabase(datei, "");
            system.SetAllCreated();
            Assert.False(system.SaveModelDatabase());
            system.Close();

            Directory.CreateDirectory("Gelaende.model");
            File.WriteAllText(Path.Combine("Gelaende.model", "city.xml"),
                "<City><Manhole name=\"S2\" xloc=\"3500050\" yloc=\"5600000\" elevinvert=\"99.5\" elevsurface=\"102.5\" size=\"1\" qmaxtosewer=\"1\" /></City>");
            File.WriteAllText(Path.Combine("Gelaende.model", "polyg.xml"),
                "<Polygons>" + string.Concat(Enumerable.Repeat("<Polygon />", polygone)) + "</Polygons>");
            return datei;
        }

        private static int Index(CouplingEngine engine, string spalte)
        {
            return engine.ExchangeTable.RegisterColumn(new ExchangeColumnDefinition(spalte, EColumnType.Other));
        }

        private static double Bilanz(CouplingEngine engine, string modul, string kommentar)
        {
            return engine.TotalBalance.Single(b => b.ModuleName == modul && b.Comment == kommentar).Value;
        }

        /// <summary>
        /// Die Engine führt beide Module in Schritten von 10 s bis zum Ende (1200 s); der Abfluss von H1 tritt an S2
        /// auf die Oberfläche über, die ihn im nächsten Schritt zurückgibt; die Bilanz beider Module wird geschrieben.
        /// </summary>
        [Fact]
        public void Gekoppelter_Lauf_tauscht_an_jedem_Austauschzeitpunkt_und_schreibt_die_Bilanz()
        {
            CouplingEngine engine = CouplingEngine.Create(Modell(), "Lauf");
            var zeiten = new List<double>();
            var volumen = new List<double>();
            engine.ExchangeTimeReached += (s, t) =>
            {
                zeiten.Add(t);
                volumen.Add(engine.ExchangeTable.GetValue(engine.ExchangeTable.RegisterRow("S2"), Index(engine, "VExchange_1_backup")));
            };

            Assert.True(engine.Run(), string.Join(Environment.NewLine, engine.Messages.Select(m => m.Message)));

            Assert.Equal(Enumerable.Range(1, 120).Select(i => i * 10.0), zeiten);
            int s2 = engine.ExchangeTable.RegisterRow("S2");
            Assert.Equal(3.0, engine.ExchangeTable.GetValue(s2, Index(engine, "ModuleCheck")));
            Assert.Contains(volumen, v => v > 0);
            double anOberflaeche = Bilanz(engine, "Extran", "Outflow to other modules");
            Assert.True(anOberflaeche > 0);
            Assert.Equal(anOberflaeche, Bilanz(engine, "RisoSurf", "input from other modules"), 6);
            // Das zurückgegebene Wasser ist Zufluss aus dem anderen Modul, nicht Flächenabfluss (12 mm, 0,8 ha, 0,9).
            Assert.InRange(Bilanz(engine, "Extran", "Inflow from surfaces(hystem)"), 80, 86.4);
            string html = File.ReadAllText(Path.Combine("Lauf2D.result", CouplingEngine.BalanceFileName));
            Assert.Contains("RisoSurf", html);
            Assert.Contains("Extran", html);
            Assert.Equal("2D-PMC/SHYPE simulation successfully finished", engine.Messages.Last().Message);
        }

        /// <summary>
        /// Der Leser der 2D-Parametersätze gibt den Fehler einer fehlenden Modelldatenbank weiter.
        /// </summary>
        [Fact]
        public void Parametersatzleser_meldet_eine_fehlende_Modelldatenbank()
        {
            Type leser = typeof(CouplingEngine).Assembly.GetType("Evdania.HE2D.CouplingEngine.ParameterSetReader");
            Assert.Throws<System.Reflection.TargetInvocationException>(() => Activator.CreateInstance(leser, Path.Combine(dir, "fehlt.idbm")));
        }
    }
}
