using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Database;
using Xunit;

namespace Evdania.Tests.P084
{
    /// <summary>
    /// The P084 jobs work on the data model's process-wide tables (row counts of the databases): they run alone, not
    /// beside other test classes.
    /// </summary>
    [CollectionDefinition("P084", DisableParallelization = true)]
    public class P084Sammlung
    {
    }

    [Collection("P084")]
    public class ReportDBExtranTests
    {
        /// <summary>
        /// The result database is written as the simulation does (open, a running value per time step, the balance
        /// with the maxima) and read back: the flow series of the pipe and its maximum.
        /// </summary>
        [Fact]
        public void ZeitreiheUndMaximumAusDerErgebnisdatenbank()
        {
            string datei = Path.Combine(Path.GetTempPath(), "p084_" + Guid.NewGuid().ToString("N") + ".idbr");
            var system = new ExtranSystem();
            system.CreateReportDatabase(datei, "");
            var report = new ReportDBExtran { ExtranSystem = system };
            report.Open();

            var t0 = new DateTime(2020, 6, 1, 10, 0, 0);
            double[] durchfluss = { 0.1, 0.4, 0.25 };
            for (int i = 0; i < durchfluss.Length; i++)
            {
                report.LaufendeDatenKante(t0.AddMinutes(5 * i), new List<LaufendeDatenKante>
                {
                    new LaufendeDatenKante { id = 1, bezeichnung = "H1", durchfluss = durchfluss[i] }
                });
            }
            report.Bilanz(new Bilanzdaten
            {
                listeKanten = new Dictionary<int, MaxDatenKante>
                {
                    { 1, new MaxDatenKante { id = 1, bezeichnung = "H1", durchfluss = 0.4, zeitpunktDurchfluss = t0.AddMinutes(5) } }
                },
                listeKnoten = new Dictionary<int, MaxDatenKnoten>()
            });
            report.Close();

            DirectDatabase db = system.ReportDatabase;
            List<KanteLaufend> reihe = DatabaseEntity.FillFromDatabase<ResultOutputAttribute, KanteLaufend>(db)
                .Where(k => k.Kante == "H1").OrderBy(k => k.Zeitpunkt).ToList();
            Assert.Equal(durchfluss, reihe.Select(k => k.Durchfluss.Value));
            Assert.Equal(t0.AddMinutes(10), reihe.Last().Zeitpunkt);

            KanteMax max = DatabaseEntity.FillFromDatabase<ResultOutputAttribute, KanteMax>(db).Single(k => k.Kante == "H1");
            Assert.Equal(0.4, max.Durchfluss);
            Assert.Equal(t0.AddMinutes(5), max.ZeitpunktDurchfluss);
            system.CloseReportDatabase();
        }

        /// <summary>
        /// A result CSV file whose series are not followed by a balance record: its last time step still reaches the
        /// result database.
        /// </summary>
        [Fact]
        public void CsvErgebnisOhneBilanzBehaeltDenLetztenZeitschritt()
        {
            string csv = Path.Combine(Path.GetTempPath(), "p084_" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(csv,
                "EVDANIA LAU 6.3\n" +
                "LAU_GL_EL,H1,0.1,0.5,100.1,99.6,01.06.2020 10:00:00\n" +
                "LAU_GL_EL,H1,0.4,0.6,100.2,99.7,01.06.2020 10:05:00\n");
            string datei = Path.Combine(Path.GetTempPath(), "p084_" + Guid.NewGuid().ToString("N") + ".idbr");
            var system = new ExtranSystem();
            system.CreateReportDatabase(datei, "");
            var import = new ImportErgebnisCSV { Dateiname = csv, ExtranSystem = system };
            import.Read();
            import.Dispose();

            List<KanteLaufend> reihe = DatabaseEntity.FillFromDatabase<ResultOutputAttribute, KanteLaufend>(system.ReportDatabase)
                .Where(k => k.Kante == "H1").OrderBy(k => k.Zeitpunkt).ToList();
            Assert.Equal(new[] { 0.1, 0.4 }, reihe.Select(k => k.Durchfluss.Value));
            system.CloseReportDatabase();
        }

        /// <summary>
        /// Measured data of two pipes imported from a CSV file: the maxima of both reach the result database.
        /// </summary>
        [Fact]
        public void MessdatenZweierHaltungenGebenZweiMaxima()
        {
            string csv = Path.Combine(Path.GetTempPath(), "p084_" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(csv,
                "H1;2020-06-01 10:00:00;0.1\n" +
                "H2;2020-06-01 10:00:00;0.2\n" +
                "H1;2020-06-01 10:05:00;0.4\n" +
                "H2;2020-06-01 10:05:00;0.1\n");
            string datei = Path.Combine(Path.GetTempPath(), "p084_" + Guid.NewGuid().ToString("N") + ".idbr");
            var system = new ExtranSystem();
            system.CreateReportDatabase(datei, "");
            var import = new ImportMessdatenCSV("LAU_GL_EL", new[] { "KANTE", "ZEITPUNKT", "DURCHFLUSS" }, new[] { "", "", "" },
                "", ".", ";", false, false, null) { Dateiname = csv, ExtranSystem = system };
            import.Read();

            List<KanteMax> maxima = DatabaseEntity.FillFromDatabase<ResultOutputAttribute, KanteMax>(system.ReportDatabase)
                .OrderBy(k => k.Kante).ToList();
            Assert.Equal(new[] { "H1", "H2" }, maxima.Select(k => k.Kante));
            Assert.Equal(new[] { 0.4, 0.2 }, maxima.Select(k => k.Durchfluss));
            system.CloseReportDatabase();
        }
    }
}
