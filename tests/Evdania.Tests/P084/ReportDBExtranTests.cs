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
    }
}
