using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Front;
using Evdania.Tests.P064;
using Xunit;

namespace Evdania.Tests.P106
{
    /// <summary>
    /// HE-Simulation.exe from its start (its own bin folder, as the README starts it) on a model database the test makes.
    /// </summary>
    [Collection("P064")]
    public class HeSimulationTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p106-" + Guid.NewGuid().ToString("N"));

        private static string Exe => Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "..", "..", "..", "..", "106_EvdaniaFront", "bin", "Debug", "HE-Simulation.exe"));

        public HeSimulationTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Drei Schächte, zwei Haltungen, Extran-Parametersatz P1 mit seinem Hystem-Satz HY1, gestartet wie 086 und 056
        /// ihn starten (-hys HY1 -ext P1): P1 ist ein kombinierter Lauf, der wie im Startdialog allein rechnet; mit -close
        /// endet das Programm nach dem Lauf mit 0, die Ergebnisdatenbank von P1 liegt neben dem Modell.
        /// </summary>
        [Fact]
        public void Extran_Lauf_endet_mit_der_Ergebnisdatenbank()
        {
            string modell = ExtranRechenlaufTests.Modelldatenbank(dir);
            var psi = new ProcessStartInfo("mono", $"\"{Exe}\" -modeldb \"{modell}\" -hys \"HY1\" -ext \"P1\" -close")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = dir,
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                var fehler = p.StandardError.ReadToEndAsync();
                var ausgabe = p.StandardOutput.ReadToEndAsync();
                bool beendet = p.WaitForExit(180000);
                if (!beendet)
                {
                    p.Kill();
                }
                Assert.True(beendet, "HE-Simulation.exe did not end");
                Assert.True(Task.WaitAll(new Task[] { ausgabe, fehler }, 10000), "HE-Simulation.exe's output did not close");
                Assert.True(p.ExitCode == 0, p.ExitCode + ": " + ausgabe.Result + fehler.Result);
            }

            var system = new ExtranSystem();
            system.OpenReportDatabase(Path.Combine(dir, "ergebnis.idbr"));
            var h2 = DatabaseEntity.FillFromDatabase<ResultOutputAttribute, KanteLaufend>(system.ReportDatabase)
                .Where(k => k.Kante == "H2").OrderBy(k => k.Zeitpunkt).Select(k => Math.Round(k.Durchfluss.Value, 4));
            Assert.Equal(new[] { 0.036, 0.06, 0.084, 0.108 }, h2);
            system.CloseReportDatabase();
        }

        /// <summary>
        /// Die Befehlszeile: HYSTEM- und EXTRAN-Satz zusammen sind ein Rechenlauf, ohne Satz öffnet der Startdialog;
        /// ein Schalter ohne Wert, ein Satz ohne Modell, ein fehlendes Modell und ein unbekannter Schalter geben ihre Meldung.
        /// </summary>
        [Fact]
        public void Argumente_und_ihre_Meldungen()
        {
            string modell = Path.Combine(dir, "m.idbm");
            File.WriteAllText(modell, "");

            SimParameter par = Program.Argumente(new[] { "-modeldb", modell, "-hys", "HY1", "-ext", "P1", "-close" }, out string meldung);
            Assert.True(par.Rechenlauf && par.Close && !par.Interaktiv && !par.RunExt, meldung);
            Assert.True(Program.Argumente(new string[0], out meldung).Interaktiv);

            Assert.Null(Program.Argumente(new[] { "-modeldb", modell, "-ext" }, out meldung));
            Assert.StartsWith("Dem Parameter -ext fehlt sein Wert.", meldung);
            Assert.Null(Program.Argumente(new[] { "-ext", "P1" }, out meldung));
            Assert.StartsWith("Es ist keine Modelldatenbank angegeben (-modeldb).", meldung);
            string fehlt = Path.Combine(dir, "fehlt.idbm");
            Assert.Null(Program.Argumente(new[] { "-modeldb", fehlt, "-ext", "P1" }, out meldung));
            Assert.Equal($"Die Datei \"{fehlt}\" existiert nicht.", meldung);
            Assert.Null(Program.Argumente(new[] { "-modeldb", modell, "-extpar", "P1" }, out meldung));
            Assert.StartsWith("Unbekannter Parameter: -extpar", meldung);
        }
    }
}
