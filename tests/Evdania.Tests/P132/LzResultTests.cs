using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Extran.Database;
using Evdania.Tests.P064;
using Xunit;

namespace Evdania.Tests.P132
{
    /// <summary>
    /// lz-result.exe from its start (its own bin folder) on a long-term run the test makes: the model of P064 with a
    /// long-term parameter set LZ1 over two events, whose result databases are Extran runs of P1.
    /// </summary>
    [Collection("P064")]
    public class LzResultTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p132-" + Guid.NewGuid().ToString("N"));

        private static string Exe => Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "..", "..", "..", "..", "132_EvdaniaLangzeit", "bin", "Debug", "lz-result.exe"));

        private static readonly DateTime Anfang = new DateTime(2024, 6, 1, 12, 0, 0);

        public LzResultTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private static void Langzeitparametersatz(ExtranSystem system)
        {
            LangzeitParametersatzDO lz = system.CreateEntity<LangzeitParametersatzDO>();
            lz.Name = "LZ1";
            lz.Art = ELangzeitArt.HESerie;
            lz.Extran = "P1";
            lz.Hystem = "HY1";
            lz.ArtEreignisauswahl = EArtEreignisauswahl.Regenreihe;
            lz.Regenreihe = "Modellregen";
            lz.RegenBeginn = Anfang;
            lz.RegenEnde = Anfang.AddDays(1);
            for (int nr = 1; nr <= 2; nr++)
            {
                LangzeitEreignisseDO ereignis = system.CreateEntity<LangzeitEreignisseDO>();
                ereignis.Nr = nr;
                ereignis.Beginn = Anfang;
                ereignis.Dauer = TimeSpan.FromMinutes(20);
                ereignis.Berechnen = true;
                ereignis.LangzeitParametersatz = "LZ1";
            }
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
                Assert.True(p.WaitForExit(120000), "lz-result.exe did not end");
                return p.ExitCode;
            }
        }

        private static T[] Lies<T>(string datei) where T : DatabaseEntity, new()
        {
            var system = new ExtranSystem();
            system.OpenReportDatabase(datei);
            T[] zeilen = DatabaseEntity.FillFromDatabase<ResultOutputAttribute, T>(system.ReportDatabase).ToArray();
            system.CloseReportDatabase();
            return zeilen;
        }

        private static DataTable Tabelle(string datei, string tabelle)
        {
            var system = new ExtranSystem();
            system.OpenReportDatabase(datei);
            DataTable zeilen = system.ReportDatabase.GetTable(tabelle);
            system.CloseReportDatabase();
            return zeilen;
        }

        /// <summary>
        /// Die Auswertung liest die Bilanz jedes Ereignisergebnisses (EXTRANBILANZ) in die Ereignistabelle der
        /// Langzeitergebnisdatei und hält die Extran- und Hystem-Parametersätze der Serie, ohne Fehlermeldung; ein
        /// unbekannter Parametersatz endet mit 42.
        /// </summary>
        [Fact]
        public void Langzeitauswertung_schreibt_die_Bilanz_der_Ereignisse_in_die_Ergebnisdatei()
        {
            string modell = ExtranRechenlaufTests.Modelldatenbank(dir, ergaenze: Langzeitparametersatz);
            var programm = new ProgramManager { CreateReportDb = true, SuppressCSVOutput = true };
            programm.IoManager.Import.Modelldatenbank(modell, false);
            programm.Extran.RechenlaufMitIdbf("P1");
            programm.Close();
            string ereignis = Path.Combine(dir, "ergebnis.idbr");
            File.Copy(ereignis, Path.Combine(dir, "ergebnis_0001.idbr"));
            File.Copy(ereignis, Path.Combine(dir, "ergebnis_0002.idbr"));
            double zufluss = Lies<ExtranBilanz>(ereignis).Single().Oberflaechenzufluss.Value;
            Assert.True(zufluss > 0);

            int code = Starte($"-idbm:\"{modell}\" -result:lz.idbr -lzpar:LZ1 -fromservice", out string ausgabe);
            Assert.True(code == 0, code + ": " + ausgabe);
            LangzeitErgebnis[] ereignisse = Lies<LangzeitErgebnis>(Path.Combine(dir, "lz.idbr")).OrderBy(e => e.Ereignis).ToArray();
            Assert.Equal(new[] { 1, 2 }, ereignisse.Select(e => e.Ereignis));
            Assert.All(ereignisse, e => Assert.Equal(zufluss, e.Oberflaechenzufluss));
            string lz = Path.Combine(dir, "lz.idbr");
            Assert.Equal(1, Tabelle(lz, "ExtranParametersatz").Rows.Count);
            Assert.Equal(1, Tabelle(lz, "HystemParameter").Rows.Count);
            Assert.Empty(Tabelle(lz, "Meldungen").Select("Typ = 2"));

            code = Starte($"-idbm:\"{modell}\" -result:lz2.idbr -lzpar:LZ9 -fromservice", out ausgabe);
            Assert.True(code == 42, code + ": " + ausgabe);
            Assert.Contains("Der Langzeitparametersatz LZ9 ist in der Modelldatenbank nicht vorhanden.", ausgabe);
        }

        /// <summary>
        /// Eine ZEBEV-Serie, deren Haltungen eine Regenspendenhäufigkeit haben, die zu keiner Bebauungsklasse passt,
        /// besteht die Prüfung nicht (44).
        /// </summary>
        [Fact]
        public void Nicht_AHA_konforme_Regenspendenhaeufigkeit_endet_mit_44()
        {
            string modell = ExtranRechenlaufTests.Modelldatenbank(dir, ergaenze: system =>
            {
                Langzeitparametersatz(system);
                system.GetByName<LangzeitParametersatzDO>("LZ1").Art = ELangzeitArt.ZebevSerie;
                system.GetList<RohrDO>().ForEach(r => r.HaltungLangzeitExt_RegenspendeHaeufigkeit = 0.3);
            });

            int code = Starte($"-idbm:\"{modell}\" -result:lz.idbr -lzpar:LZ1", out string ausgabe);
            Assert.True(code == 44, code + ": " + ausgabe);
        }

        /// <summary>
        /// Die Schalter werden alle geprüft, der letzte Fehler bestimmt den Exit-Code; die Dateiprüfungen folgen erst,
        /// wenn alle Schalter da sind.
        /// </summary>
        [Fact]
        public void Fehlende_Schalter_und_falsche_Dateien_enden_mit_ihrem_Code()
        {
            Assert.Equal(23, Starte("-idbm:modell.idbm", out string ausgabe));
            Assert.Contains("Keine Ergebnisdatei angegeben (-result:).", ausgabe);

            Assert.Equal(24, Starte("-idbm:fehlt.idbm -result:lz.idbr -okpar:OK1", out ausgabe));

            File.WriteAllText(Path.Combine(dir, "modell.idbm"), "");
            Assert.Equal(25, Starte($"-idbm:\"{Path.Combine(dir, "modell.idbm")}\" -result:LZ.IDBM -lzpar:LZ1", out ausgabe));
        }
    }
}
