using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Tests.P064;
using Xunit;

namespace Evdania.Tests.P031
{
    /// <summary>
    /// extran.exe from its start (its own bin folder, as the README starts it) on model databases the test makes.
    /// </summary>
    [Collection("P064")]
    public class ExtranProgrammTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p031-" + Guid.NewGuid().ToString("N"));

        private static string Exe => Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "..", "..", "..", "..", "031_EvdaniaExtran", "bin", "Debug", "extran.exe"));

        public ExtranProgrammTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private int Starte(string modell, out string ausgabe, string exe = null, string schalter = "-extpar:P1")
        {
            var psi = new ProcessStartInfo("mono", $"\"{exe ?? Exe}\" -idbf:\"{modell}\" {schalter}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = dir,
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                var lesen = p.StandardOutput.ReadToEndAsync();
                bool beendet = p.WaitForExit(120000);
                if (!beendet)
                {
                    p.Kill();
                }
                Assert.True(beendet, "extran.exe did not end");
                Assert.True(lesen.Wait(10000), "extran.exe's output did not close");
                ausgabe = lesen.Result;
                return p.ExitCode;
            }
        }

        /// <summary>Eine Warnung (Station "ST1" der Regenreihe) ist kein Datenfehler: der Lauf endet mit 0. Die
        /// Zeilen stehen je Berichtszeitschritt (5 min) ab einem Schritt nach dem Anfang.</summary>
        [Fact]
        public void Rechenlauf_endet_mit_0_und_schreibt_die_Ergebnisdatenbank()
        {
            string modell = ExtranRechenlaufTests.Modelldatenbank(dir, 0, null, s => s.GetByName<RegenreiheDO>("Modellregen").Station = "ST1");
            int code = Starte(modell, out string ausgabe);
            Assert.True(code == 0, code + ": " + ausgabe);
            var system = new ExtranSystem();
            system.OpenReportDatabase(Path.Combine(dir, "ergebnis.idbr"));
            var h2 = DatabaseEntity.FillFromDatabase<ResultOutputAttribute, KanteLaufend>(system.ReportDatabase)
                .Where(k => k.Kante == "H2").OrderBy(k => k.Zeitpunkt).Select(k => Math.Round(k.Durchfluss.Value, 4));
            Assert.Equal(new[] { 0.036, 0.06, 0.084, 0.108 }, h2);
            system.CloseReportDatabase();
        }

        /// <summary>Als hystem.exe (eine Kopie unter diesem Namen) rechnet das Programm den Flächenabfluss: 12 mm Regen
        /// auf 0,8 ha mit Abflussbeiwert 0,9 sind 86,4 m³.</summary>
        [Fact]
        public void Als_hystem_exe_rechnet_es_den_Flaechenabfluss()
        {
            string modell = ExtranRechenlaufTests.Modelldatenbank(dir, 0, null, s => s.GetByName<HystemParametersatzDO>("HY1").Bildschirmausgabe = true);
            string hystem = Path.Combine(Path.GetDirectoryName(Exe), "hystem.exe");
            File.Copy(Exe, hystem, true);
            File.Copy(Exe + ".config", hystem + ".config", true);
            try
            {
                int code = Starte(modell, out string ausgabe, hystem, "-hyspar:HY1");
                Assert.True(code == 0, code + ": " + ausgabe);
                Assert.Contains("HYSTEM", ausgabe);
                Assert.True(ausgabe.Contains("Regenschreiber R1: Regensumme [mm]: 12"), ausgabe);
            }
            finally
            {
                File.Delete(hystem);
                File.Delete(hystem + ".config");
            }
            var system = new ExtranSystem();
            system.OpenReportDatabase(Path.Combine(dir, "hystem.idbr"));
            HystemBilanz bilanz = DatabaseEntity.FillFromDatabase<ResultOutputAttribute, HystemBilanz>(system.ReportDatabase).Single();
            Assert.Equal(86.4, Math.Round(bilanz.Gesamtabfluss, 3));
            Assert.Equal(0.8, bilanz.Gesamtflaeche);
            Assert.Equal(0.8, bilanz.UndurchlaessigeFlaeche);
            Assert.Equal(86.4, Math.Round(bilanz.AbflussUndurchlaessigeFlaeche, 3));
            system.CloseReportDatabase();
        }

        /// <summary>
        /// Langzeitlauf (-lzpar: -lzevent:): jedes Ereignis der Serie wird über seine Zeitspanne mit den Parametersätzen
        /// der Serie gerechnet und schreibt seine Ergebnisdatenbank (Name der Extran-Ergebnisdatenbank mit der Nummer)
        /// mit Ganglinien und Bilanz;
        /// ein Ereignis, das die Serie nicht hat, endet mit 10 und seiner Meldung.
        /// </summary>
        [Fact]
        public void Langzeitlauf_schreibt_je_Ereignis_seine_Ergebnisdatenbank()
        {
            string modell = ExtranRechenlaufTests.Modelldatenbank(dir, 0, null, system =>
            {
                RegenreiheDO regen = system.GetByName<RegenreiheDO>("Modellregen");
                regen.PrepareAddDatensatz();
                regen.AddDatensatz(new DateTime(2024, 6, 2, 12, 0, 0), 3.0);
                regen.AddDatensatz(new DateTime(2024, 6, 2, 12, 5, 0), 1.0);
                regen.AktualisiereGrenzen();
                LangzeitParametersatzDO lz = system.CreateEntity<LangzeitParametersatzDO>();
                lz.Name = "LZ1";
                lz.Art = ELangzeitArt.HESerie;
                lz.ArtEreignisauswahl = EArtEreignisauswahl.Regenreihe;
                lz.Extran = "P1";
                lz.Hystem = "HY1";
                lz.Regenreihe = "Modellregen";
                foreach (var (nr, beginn, minuten) in new[] { (1, new DateTime(2024, 6, 1, 12, 0, 0), 20), (2, new DateTime(2024, 6, 2, 12, 0, 0), 10) })
                {
                    LangzeitEreignisseDO ereignis = system.CreateEntity<LangzeitEreignisseDO>();
                    ereignis.LangzeitParametersatz = "LZ1";
                    ereignis.Nr = nr;
                    ereignis.Beginn = beginn;
                    ereignis.Dauer = TimeSpan.FromMinutes(minuten);
                }
            });
            var erwartet = new[] { new[] { 0.036, 0.06, 0.084, 0.108 }, new[] { 0.072, 0.024 } };
            for (int nr = 1; nr <= 2; nr++)
            {
                int code = Starte(modell, out string ausgabe, null, "-lzpar:LZ1 -lzevent:" + nr);
                Assert.True(code == 0, code + ": " + ausgabe);
                var system = new ExtranSystem();
                system.OpenReportDatabase(Path.Combine(dir, $"ergebnis_000{nr}.idbr"));
                var h2 = DatabaseEntity.FillFromDatabase<ResultOutputAttribute, KanteLaufend>(system.ReportDatabase)
                    .Where(k => k.Kante == "H2").OrderBy(k => k.Zeitpunkt).Select(k => Math.Round(k.Durchfluss.Value, 4));
                Assert.Equal(erwartet[nr - 1], h2);
                // die Bilanz, die die Langzeitauswertung je Ereignis liest: der Regen des Ereignisses fließt ganz ab
                ExtranBilanz bilanz = DatabaseEntity.FillFromDatabase<ResultOutputAttribute, ExtranBilanz>(system.ReportDatabase).Single();
                Assert.True(bilanz.Oberflaechenzufluss > 0);
                Assert.Equal(bilanz.Oberflaechenzufluss, bilanz.Gesamtabfluss);
                system.CloseReportDatabase();
            }
            Assert.False(File.Exists(Path.Combine(dir, "ergebnis.idbr")));

            int fehler = Starte(modell, out string meldung, null, "-lzpar:LZ1 -lzevent:3");
            Assert.True(fehler == 10, fehler + ": " + meldung);
            Assert.Contains("Das Ereignis 3 ist im Parametersatz \"LZ1\" nicht vorhanden.", meldung);
        }

        /// <summary>Demo mit mehr als 80 Haltungen und eine fehlende Modelldatei: Rechenfehler, Exit-Code 10, mit Meldung.</summary>
        [Fact]
        public void Demolimit_und_fehlende_Modelldatei_enden_mit_10()
        {
            string gross = Path.Combine(dir, "gross");
            Directory.CreateDirectory(gross);
            int code = Starte(ExtranRechenlaufTests.Modelldatenbank(gross, 80), out string ausgabe);
            Assert.True(code == 10, code + ": " + ausgabe);
            Assert.Contains("Abbruch: Lizenzfehler beim Import!", ausgabe);
            Assert.Contains("In der Demoversion sind höchstens 80 Elemente erlaubt (vorhanden: 82).", ausgabe);

            string fehlt = Path.Combine(dir, "fehlt.idbm");
            code = Starte(fehlt, out ausgabe);
            Assert.True(code == 10, code + ": " + ausgabe);
            Assert.Contains($"Datei \"{fehlt}\" existiert nicht.", ausgabe);
        }

        /// <summary>-NoWave mit einem Extran-Parametersatz, den das Modell nicht hat: Rechenfehler, Exit-Code 10.</summary>
        [Fact]
        public void NoWave_mit_unbekanntem_Parametersatz_endet_mit_10()
        {
            int code = Starte(ExtranRechenlaufTests.Modelldatenbank(dir), out string ausgabe, null, "-extpar:P9 -NoWave");
            Assert.True(code == 10, code + ": " + ausgabe);
        }
    }
}
