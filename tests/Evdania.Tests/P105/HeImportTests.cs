using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using HE_Import;
using Xunit;

namespace Evdania.Tests.P105
{
    /// <summary>
    /// HE-Import.exe from its start (help; demo mode: the licence engine refuses) and its import behind the licence
    /// check (Import.Start, filled as Main fills it) into model databases the test makes.
    /// </summary>
    [Collection("P064")]
    public class HeImportTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p105-" + Guid.NewGuid().ToString("N"));

        /// <summary>The ISYBAU 2013 file of P054: manholes S1, S2 and the pipe H1 between them.</summary>
        private static readonly string Isybau = Path.Combine(Path.GetDirectoryName(typeof(HeImportTests).Assembly.Location),
            "P054", "zwei_schaechte_eine_haltung.xml");

        private static string Exe => Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "..", "..", "..", "..", "105_HEImport", "bin", "Debug", "HE-Import.exe"));

        public HeImportTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private int Starte(string schalter, out string ausgabe)
        {
            var psi = new ProcessStartInfo("mono", $"\"{Exe}\" {schalter}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = dir,
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                ausgabe = p.StandardOutput.ReadToEnd();
                Assert.True(p.WaitForExit(120000), "HE-Import.exe did not end");
                return p.ExitCode;
            }
        }

        private static string Ausgabe(Action aktion)
        {
            TextWriter alt = Console.Out;
            var writer = new StringWriter();
            Console.SetOut(writer);
            try
            {
                aktion();
            }
            finally
            {
                Console.SetOut(alt);
            }
            return writer.ToString();
        }

        [Fact]
        public void Start_zeigt_die_Hilfe_und_endet_im_Demomodus_mit_12()
        {
            int code = Starte("-?", out string ausgabe);
            Assert.True(code == 0, code + ": " + ausgabe);
            Assert.Contains("/idbm:<Modelldatenbank>", ausgabe);

            string modell = Path.Combine(dir, "neu.idbm");
            code = Starte($"/idbm:\"{modell}\" /isybau2013:\"{Isybau}\"", out ausgabe);
            Assert.True(code == 12, code + ": " + ausgabe);
            Assert.Contains("Demoversion", ausgabe);
            Assert.False(File.Exists(modell));
        }

        [Fact]
        public void Isybau_Datei_wird_in_eine_neue_Modelldatenbank_importiert()
        {
            string modell = Path.Combine(dir, "neu.idbm");
            string ausgabe = Ausgabe(() => new Import { Idbm = modell, Isybau2013 = Isybau }.Start());

            var system = new ExtranSystem();
            system.LoadModelDatabase(modell, false, false);
            Assert.True(new[] { "S1", "S2" }.SequenceEqual(system.GetList<SchachtDO>().Select(s => s.Name).OrderBy(n => n)), ausgabe);
            RohrDO h1 = Assert.Single(system.GetList<RohrDO>());
            Assert.Equal("H1", h1.Name);
            Assert.Equal("S1", h1.SchachtOben);
            Assert.Equal("S2", h1.SchachtUnten);
            Assert.Equal(50, h1.Laenge);
            system.Close();
        }

        /// <summary>-regenmd with an absolute path outside the working folder: the rain series is read.</summary>
        [Fact]
        public void Regendatei_mit_absolutem_Pfad_wird_gelesen()
        {
            string md = Path.Combine(dir, "regen.md");
            using (var export = new HE_Export.Export { Database = P064.ExtranRechenlaufTests.Modelldatenbank(dir), Regenreihe = "Modellregen", RegenMD = md })
            {
                Ausgabe(export.Start);
            }
            string modell = Path.Combine(dir, "neu.idbm");
            string ausgabe = Ausgabe(() => new Import { Idbm = modell, RegenMD = md, RainName = "Zurueck" }.Start());

            var system = new ExtranSystem();
            system.LoadModelDatabase(modell, false, false);
            Assert.True(system.GetByName<RegenreiheDO>("Zurueck")?.Niederschlag.Count > 0, ausgabe);
            system.Close();
        }

        [Fact]
        public void Ohne_Modelldatenbank_oder_Import_meldet_es_die_fehlende_Angabe()
        {
            Assert.Contains("Keine Modelldatenbank angegeben", Ausgabe(() => new Import { Isybau2013 = Isybau }.Start()));

            string modell = Path.Combine(dir, "leer.idbm");
            Assert.Contains("Es wurde kein Import angegeben", Ausgabe(() => new Import { Idbm = modell }.Start()));
        }
    }
}
