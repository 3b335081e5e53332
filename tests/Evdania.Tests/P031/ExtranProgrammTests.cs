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
                ausgabe = p.StandardOutput.ReadToEnd();
                Assert.True(p.WaitForExit(120000), "extran.exe did not end");
                return p.ExitCode;
            }
        }

        [Fact]
        public void Rechenlauf_endet_mit_0_und_schreibt_die_Ergebnisdatenbank()
        {
            string modell = ExtranRechenlaufTests.Modelldatenbank(dir);
            int code = Starte(modell, out string ausgabe);
            Assert.True(code == 0, code + ": " + ausgabe);
            var system = new ExtranSystem();
            system.OpenReportDatabase(Path.Combine(dir, "ergebnis.idbr"));
            var h2 = DatabaseEntity.FillFromDatabase<ResultOutputAttribute, KanteLaufend>(system.ReportDatabase)
                .Where(k => k.Kante == "H2").OrderBy(k => k.Zeitpunkt).Select(k => Math.Round(k.Durchfluss.Value, 4));
            Assert.Equal(new[] { 0.036, 0.036, 0.06, 0.084, 0.108 }, h2);
            system.CloseReportDatabase();
        }

        /// <summary>Als hystem.exe (eine Kopie unter diesem Namen) rechnet das Programm den Flächenabfluss: 12 mm Regen
        /// auf 0,8 ha mit Abflussbeiwert 0,9 sind 86,4 m³.</summary>
        [Fact]
        public void Als_hystem_exe_rechnet_es_den_Flaechenabfluss()
        {
            string modell = ExtranRechenlaufTests.Modelldatenbank(dir);
            string hystem = Path.Combine(Path.GetDirectoryName(Exe), "hystem.exe");
            File.Copy(Exe, hystem, true);
            File.Copy(Exe + ".config", hystem + ".config", true);
            try
            {
                int code = Starte(modell, out string ausgabe, hystem, "-hyspar:HY1");
                Assert.True(code == 0, code + ": " + ausgabe);
                Assert.Contains("HYSTEM", ausgabe);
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
            system.CloseReportDatabase();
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

            string fehlt = Path.Combine(dir, "fehlt.idbm");
            code = Starte(fehlt, out ausgabe);
            Assert.True(code == 10, code + ": " + ausgabe);
            Assert.Contains($"Datei \"{fehlt}\" existiert nicht.", ausgabe);
        }
    }
}
