using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Xunit;

namespace Evdania.Tests.P084
{
    [Collection("P084")]
    public class RegenImportExportTests
    {
        private static readonly DateTime T0 = new DateTime(2020, 6, 1, 10, 0, 0);

        private static string Datei(string name, string text)
        {
            string pfad = Path.Combine(Path.GetTempPath(), "p084_" + Guid.NewGuid().ToString("N") + name);
            File.WriteAllText(pfad, text);
            return pfad;
        }

        /// <summary>
        /// The series goes out as CSV ("time;amount" per line) and is read back from that file.
        /// </summary>
        private static Dictionary<DateTime, double> UeberCsv(ExtranSystem system)
        {
            string csv = Datei(".csv", "");
            new ExportRegenCSV(system.GetByName<RegenreiheDO>("Reihe1"), csv, system).Write();
            return File.ReadAllLines(csv).Select(l => l.Split(';'))
                .ToDictionary(f => DateTime.Parse(f[0], CultureInfo.CurrentCulture), f => double.Parse(f[1], CultureInfo.CurrentCulture));
        }

        private static void PruefeWerte(Dictionary<DateTime, double> werte)
        {
            Assert.Equal(0.5, werte[T0]);
            Assert.Equal(1.25, werte[T0.AddMinutes(5)]);
            Assert.Equal(2.0, werte[T0.AddMinutes(10)]);
        }

        [Fact]
        public void MdDateiWirdImportiertUndAlsCsvExportiert()
        {
            string md = Datei(".md",
                "ST01  0 0   0 1 0 0 RS1                                             GKK         \n" +
                "ST01  0 0   0 2 0 0     5   -2 1 62020 0 0 0 1 62020 0 0 0    1N    mm/IB     \n" +
                "ST01  0 0   0 3 0 0 Test                                                        \n" +
                "ST01  1 6202010 0 0    50  125  200    0    0    0    0    0    0    0    0    0\n" +
                "ST01  0 09999 0 0 0E\n");
            var system = new ExtranSystem();
            new ImportRegenMD(md, system, "Reihe1", true).Read();

            Assert.Equal(5, system.GetByName<RegenreiheDO>("Reihe1").Intervallbreite);
            PruefeWerte(UeberCsv(system));
        }

        [Fact]
        public void UvfDateiWirdImportiertUndAlsCsvExportiert()
        {
            string uvf = Datei(".uvf",
                "*Z\n" +
                "niederschl     mm             2000 2000\n" +
                "RS1                                          \n" +
                "20060110002006011010\n" +
                "2006011000       0.5\n" +
                "2006011005      1.25\n" +
                "2006011010         2\n");
            var system = new ExtranSystem();
            new ImportRegenUVF(uvf, system, "Reihe1", true).Read();

            Assert.Equal(5, system.GetByName<RegenreiheDO>("Reihe1").Intervallbreite);
            PruefeWerte(UeberCsv(system));
        }
    }
}
