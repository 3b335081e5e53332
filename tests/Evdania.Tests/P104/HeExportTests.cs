using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Tests.P064;
using HE_Export;
using Xunit;

namespace Evdania.Tests.P104
{
    /// <summary>
    /// HE-Export.exe from its start (the licence check ends it in demo mode) and its jobs behind that check, through
    /// Export as Main hands the switches on. The data model's state is process-wide: the tests run alone.
    /// </summary>
    [Collection("P064")]
    public class HeExportTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p104-" + Guid.NewGuid().ToString("N"));

        private static string Exe => Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
            "..", "..", "..", "..", "104_HEExport", "bin", "Debug", "HE-Export.exe"));

        public HeExportTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private int Starte(string argumente, out string ausgabe)
        {
            var psi = new ProcessStartInfo("mono", $"\"{Exe}\" {argumente}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                WorkingDirectory = dir,
            };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                ausgabe = p.StandardOutput.ReadToEnd();
                Assert.True(p.WaitForExit(120000), "HE-Export.exe did not end");
                return p.ExitCode;
            }
        }

        /// <summary>Runs the export and returns what it printed.</summary>
        private static string Exportiere(Export export)
        {
            TextWriter alt = Console.Out;
            var ausgabe = new StringWriter();
            Console.SetOut(ausgabe);
            try
            {
                using (export)
                {
                    export.Start();
                }
            }
            finally
            {
                Console.SetOut(alt);
            }
            return ausgabe.ToString();
        }

        /// <summary>The result of a run of the model H1 (S1 to S2), H2 (S2 to A1): maxima with their times, two report
        /// times, the balance.</summary>
        private string Ergebnisdatenbank()
        {
            string datei = Path.Combine(dir, "ergebnis.idbr");
            ExtranSystem system = P086.ModellJobsTests.Modell();
            system.CreateReportDatabase(datei, "");
            system.DoReportDatabase();
            system.WriteProgrammInfo("EXTRAN");
            var anfang = new DateTime(2024, 6, 1, 12, 0, 0);
            foreach (var (kante, q) in new[] { ("H1", 0.04), ("H2", 0.05) })
            {
                new KanteMax { Kante = kante, Durchfluss = q, GanglinieVolumen = q * 600, GanglinieDauer = 10, ZeitpunktGeschwindigkeit = anfang.AddMinutes(5) }
                    .ExportToResultDB(system.ReportDatabase);
                for (int i = 0; i < 2; i++)
                {
                    new KanteLaufend { Kante = kante, Zeitpunkt = anfang.AddMinutes(5 * i), Durchfluss = q * i, Geschwindigkeit = 0.5 }
                        .ExportToResultDB(system.ReportDatabase);
                }
            }
            new KnotenMax { Knoten = "S1", Wasserstand = 100.2, Ueberstauvolumen = 0, ZeitpunktWasserstand = anfang.AddMinutes(5) }
                .ExportToResultDB(system.ReportDatabase);
            new ExtranBilanz { Anfangsvolumen = 0, Trockenwetterzufluss = 0, Oberflaechenzufluss = 21.6, ExternerZufluss = 0, Gesamtabfluss = 21.6, Restvolumen = 0 }
                .ExportToResultDB(system.ReportDatabase);
            system.CloseReportDatabase();
            return datei;
        }

        [Fact]
        public void Ohne_Argumente_die_Hilfe_mit_Schaltern_die_Demoversion()
        {
            Assert.Equal(0, Starte("", out string ausgabe));
            Assert.Contains("-datenbank:<Datei>", ausgabe);

            string modell = ExtranRechenlaufTests.Modelldatenbank(dir);
            string csv = Path.Combine(dir, "rohre.csv");
            int code = Starte($"-datenbank:\"{modell}\" -sql:\"SELECT NAME FROM ROHR\" -sqlcsv:\"{csv}\"", out ausgabe);
            Assert.True(code == 12, code + ": " + ausgabe);
            Assert.Contains("Demoversion", ausgabe);
            Assert.False(File.Exists(csv));
        }

        /// <summary>-sql with two statements (a line comment between them) on a model database: the pipes, then their count.</summary>
        [Fact]
        public void Schreibt_die_Haltungen_eines_Modells_in_eine_CSV_Datei()
        {
            string modell = ExtranRechenlaufTests.Modelldatenbank(dir);
            string csv = Path.Combine(dir, "rohre.csv");
            Exportiere(new Export
            {
                Database = modell,
                SQL = "SELECT NAME, SCHACHTOBEN, SCHACHTUNTEN FROM ROHR ORDER BY NAME; -- Anzahl\r\nSELECT COUNT(*) AS ANZAHL FROM ROHR",
                SqlCsv = csv,
                WithHeader = true
            });

            string[] zeilen = File.ReadAllLines(csv);
            Assert.Equal(new[] { "NAME,SCHACHTOBEN,SCHACHTUNTEN", "H1,S1,S2", "H2,S2,A1", "ANZAHL", "2" },
                zeilen.Select(z => z.Replace("\"", "").ToUpper()));
        }

        /// <summary>-sql saved with LF line ends: the line comment ends at the LF, the statement after it runs.</summary>
        [Fact]
        public void Zeilenkommentar_endet_auch_an_einem_LF()
        {
            string csv = Path.Combine(dir, "anzahl.csv");
            Exportiere(new Export
            {
                Database = ExtranRechenlaufTests.Modelldatenbank(dir),
                SQL = "-- Anzahl\nSELECT COUNT(*) AS ANZAHL FROM ROHR",
                SqlCsv = csv,
                WithHeader = true
            });
            Assert.Equal(new[] { "ANZAHL", "2" }, File.ReadAllLines(csv).Select(z => z.Replace("\"", "").ToUpper()));
        }

        /// <summary>-csv on a result database: master data, the time series and the maxima; -ohnestammdaten keeps only the time series.</summary>
        [Fact]
        public void Schreibt_die_Ergebnisse_einer_Ergebnisdatenbank_in_eine_CSV_Datei()
        {
            string ergebnis = Ergebnisdatenbank();
            string csv = Path.Combine(dir, "ergebnis.csv");
            Exportiere(new Export { Database = ergebnis, CsvResult = csv });

            string[] zeilen = File.ReadAllLines(csv).Select(z => z.Replace("\"", "")).ToArray();
            Assert.Contains(zeilen, z => z.StartsWith("LAU_STAMM_EL,H1,S1,S2,"));
            Assert.Contains(zeilen, z => z.StartsWith("LAU_STAMM_EL,H2,S2,A1,"));
            Assert.Equal(4, zeilen.Count(z => z.StartsWith("LAU_GL_EL,")));
            Assert.Contains(zeilen, z => z.StartsWith("LAU_MAX_EL,H2,0.05,") && z.EndsWith(",01.06.2024 12:05:00,,"));
            Assert.Contains(zeilen, z => z.StartsWith("LAU_MAX_S,S1,100.2,0.0,") && z.EndsWith(",01.06.2024 12:05:00"));
            Assert.Contains(zeilen, z => z.StartsWith("LAU_BILANZ,0.0,0.0,21.6,21.6,21.6,0.0,21.6,"));

            string nurGanglinien = Path.Combine(dir, "ganglinien.csv");
            Exportiere(new Export { Database = ergebnis, CsvResult = nurGanglinien, OhneStammdaten = true });
            zeilen = File.ReadAllLines(nurGanglinien).Select(z => z.Replace("\"", "")).ToArray();
            Assert.Equal(4, zeilen.Count(z => z.StartsWith("LAU_GL_EL,")));
            Assert.DoesNotContain(zeilen, z => z.StartsWith("LAU_STAMM_EL,") || z.StartsWith("LAU_BILANZ,"));
        }

        /// <summary>-regenreihe -regenmd: the series of the model, here from 12:05 on (5 min), as an MD file, which HE-Import
        /// reads back into a new model with its values at their times.</summary>
        [Fact]
        public void Regenreihe_als_MD_Datei_die_HE_Import_wieder_liest()
        {
            string modell = ExtranRechenlaufTests.Modelldatenbank(dir, ergaenze: s =>
            {
                RegenreiheDO reihe = s.GetByName<RegenreiheDO>("Modellregen");
                reihe.Niederschlag.RemoveAt(0);
                reihe.AktualisiereGrenzen();
            });
            Exportiere(new Export { Database = modell, Regenreihe = "Modellregen", RegenMD = Path.Combine(dir, "regen.md") });

            string neu = Path.Combine(dir, "neu.idbm");
            string alt = Environment.CurrentDirectory;
            Environment.CurrentDirectory = dir; // HE-Import looks for the rain files in the working folder
            try
            {
                new HE_Import.Import { Idbm = neu, RegenMD = "regen.md", RainName = "Zurueck" }.Start();
            }
            finally
            {
                Environment.CurrentDirectory = alt;
            }
            var system = new ExtranSystem();
            system.LoadModelDatabase(neu, false, false);
            Assert.Equal(new[] { "12:05 2.5", "12:10 3.5", "12:15 4.5" }, system.GetByName<RegenreiheDO>("Zurueck").Niederschlag
                .Select(n => $"{n.Key:HH:mm} {n.Value?.ToString(System.Globalization.CultureInfo.InvariantCulture)}"));
            system.Close();
        }

        /// <summary>Without -datenbank the run stops with the usage message; a result export of a model database only says so.</summary>
        [Fact]
        public void Fehlende_Datenbank_und_Ergebnisexport_aus_einem_Modell()
        {
            var fehler = Assert.Throws<Exception>(() => Exportiere(new Export { CsvResult = Path.Combine(dir, "x.csv") }));
            Assert.Contains("-datenbank:", fehler.Message);

            string modell = ExtranRechenlaufTests.Modelldatenbank(dir);
            string ausgabe = Exportiere(new Export { Database = modell, CsvResult = Path.Combine(dir, "x.csv") });
            Assert.Contains("nur für EXTRAN- und ZEBEV-Ergebnisse", ausgabe);
            Assert.False(File.Exists(Path.Combine(dir, "x.csv")));
        }
    }
}
