using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Evdania.HeTools;
using Xunit;

namespace Evdania.Tests.P109
{
    /// <summary>Protokolle zusammenfassen, zweimal im selben Programmlauf (die Weiterleitungen liegen in einer statischen Liste).</summary>
    [Collection("P064")]
    public class LogfileMergerTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p109m-" + Guid.NewGuid().ToString("N"));

        public LogfileMergerTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            LogfileMerger.ListeNachMerge.Clear();
            Directory.Delete(dir, true);
        }

        private string Zusammenfassen(string name, LogItem[] erstes, LogItem[] zweites)
        {
            string[] dateien = { Path.Combine(dir, name + "1.csv"), Path.Combine(dir, name + "2.csv") };
            for (int i = 0; i < 2; i++)
            {
                LoggerCSV.Instance.Open(dateien[i]);
                foreach (LogItem zeile in i == 0 ? erstes : zweites)
                {
                    LoggerCSV.Instance.Write(zeile);
                }
                LoggerCSV.Instance.Close();
            }
            string ziel = Path.Combine(dir, name + "-ziel.csv");
            var merger = new LogfileMerger(dateien.ToList(), ziel);
            Assert.True(merger.Merge());
            Assert.True(merger.WriteResultFile());
            return string.Join(" ", new LogFile(ziel).ListLogItems.Select(z => z.Name + ">" + z.MergeName));
        }

        /// <summary>
        /// Der erste Lauf leitet H6 nach H7 weiter; ein zweiter Lauf mit anderen Protokollen, in dem H1 in H6 aufgeht,
        /// behält H6 als Ziel.
        /// </summary>
        [Fact]
        public void Zweiter_Lauf_nimmt_keine_Weiterleitung_des_ersten_mit()
        {
            Zusammenfassen("a", new[] { new LogItem { Name = "H6" } }, new[] { new LogItem { Name = "H6", Daten = false, MergeName = "H7" } });
            Assert.Equal("H1>H6 H2>", Zusammenfassen("b", new[] { new LogItem { Name = "H1", Daten = false, MergeName = "H6" }, new LogItem { Name = "H2" } },
                new[] { new LogItem { Name = "H2" } }));
        }
    }
}
