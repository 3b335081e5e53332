using System;
using System.IO;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;
using Evdania.Tests.P064;
using Xunit;

namespace Evdania.Tests.P103
{
    /// <summary>
    /// The editor starts the programs beside it (ConfigurationLoadInfo.StartupPath is HE-Editor.exe's folder), as they
    /// stand in one folder once installed.
    /// </summary>
    [Collection("P064")]
    public class ProgrammordnerTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p103o-" + Guid.NewGuid().ToString("N"));

        private static string Editorordner => Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "..", "..", "..", "..", "103_EvdaniaHEEditor", "bin", "Debug"));

        public ProgrammordnerTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // A program the editor started may still write its log into the folder as the test ends: the temp
            // folder is then left behind.
            try { Directory.Delete(dir, true); } catch (IOException) { }
        }

        /// <summary>"Einzellauf" eines Langzeitereignisses (die Ereignisliste des Langzeitfensters) rechnet das Ereignis mit
        /// extran.exe aus dem Editorordner: die Ergebnisdatenbank des Ereignisses entsteht neben dem Modell.</summary>
        [Fact]
        public void Einzellauf_eines_Langzeitereignisses_rechnet_mit_extran_aus_dem_Editorordner()
        {
            DateTime anfang = new DateTime(2024, 6, 1, 12, 0, 0);
            string modell = ExtranRechenlaufTests.Modelldatenbank(dir, ergaenze: s =>
            {
                LangzeitParametersatzDO lz = s.CreateEntity<LangzeitParametersatzDO>();
                lz.Name = "LZ1";
                lz.Art = ELangzeitArt.HESerie;
                lz.Extran = "P1";
                lz.Hystem = "HY1";
                lz.RegenBeginn = anfang;
                lz.RegenEnde = anfang.AddDays(1);
                LangzeitEreignisseDO ereignis = s.CreateEntity<LangzeitEreignisseDO>();
                ereignis.Nr = 1;
                ereignis.Beginn = anfang;
                ereignis.Dauer = TimeSpan.FromMinutes(20);
                ereignis.Berechnen = true;
                ereignis.LangzeitParametersatz = "LZ1";
            });
            var system = new ExtranSystem();
            system.LoadModelDatabase(modell, false, false);
            string startupPath = ConfigurationLoadInfo.StartupPath;
            try
            {
                ConfigurationLoadInfo.StartupPath = Editorordner;
                system.GetList<LangzeitEreignisseDO>().Single().SimulationStarten();
            }
            finally
            {
                ConfigurationLoadInfo.StartupPath = startupPath;
                system.Close();
            }

            string ergebnis = Path.Combine(dir, "ergebnis_0001.idbr");
            for (int i = 0; i < 1200 && !File.Exists(ergebnis); i++)
            {
                System.Threading.Thread.Sleep(100);
            }
            Assert.True(File.Exists(ergebnis), string.Join(", ", Directory.GetFiles(dir).Select(Path.GetFileName)));
            // extran goes on writing after its result database appears: its end is awaited before the folder goes
            // (deleted under it, it ended with an unhandled SQLite error on the test process's error output).
            for (int i = 0; i < 1200 && LaeuftMitOrdner(dir); i++)
            {
                System.Threading.Thread.Sleep(100);
            }
        }

        /// <summary>Whether a process (extran) runs with <paramref name="ordner"/> in its command line.</summary>
        private static bool LaeuftMitOrdner(string ordner)
        {
            foreach (string prozess in Directory.GetDirectories("/proc"))
            {
                try
                {
                    if (File.ReadAllText(Path.Combine(prozess, "cmdline")).Contains(ordner))
                        return true;
                }
                catch (Exception)
                {
                    // the process ended (or is no process)
                }
            }
            return false;
        }
    }
}
