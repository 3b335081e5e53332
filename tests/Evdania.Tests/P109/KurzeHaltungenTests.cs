using System;
using System.IO;
using System.Threading.Tasks;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Simulation;
using Evdania.HeTools;
using Xunit;

namespace Evdania.Tests.P109
{
    /// <summary>Kurze Haltungen zusammenfassen im Modell von P086 (S1 -H1-> S2 -H2-> A1).</summary>
    [Collection("P064")]
    public class KurzeHaltungenTests
    {
        /// <summary>
        /// Eine dritte kurze Haltung H9 läuft von S2 zurück nach S1: die Suche nach der obersten Haltung des Strangs
        /// wechselt nicht endlos zwischen H1 und H9, die Zusammenfassung endet.
        /// </summary>
        [Fact]
        public void Gegenlaeufige_kurze_Haltungen_halten_die_Zusammenfassung_nicht_an()
        {
            ExtranSystem system = P086.ModellJobsTests.Modell();
            RohrDO h9 = system.CreateEntity<RohrDO>();
            h9.Name = "H9";
            h9.SchachtOben = "S2";
            h9.SchachtUnten = "S1";
            h9.SohlhoeheOben = 99.5;
            h9.SohlhoeheUnten = 100;
            h9.Laenge = 50;
            h9.Profiltyp = EProfiltyp.Kreis;
            h9.Geometrie1 = 0.3;
            string protokoll = Path.Combine(Path.GetTempPath(), "p109k-" + Guid.NewGuid().ToString("N") + ".csv");
            LoggerCSV.Instance.Open(protokoll);
            try
            {
                // KurzeHaltungen is internal to the tool; it is called as UcGrobnetz calls it.
                object kurze = Activator.CreateInstance(typeof(FrmMain).Assembly.GetType("Evdania.HeTools.KurzeHaltungen"), system);
                Task lauf = Task.Run(() => kurze.GetType().GetMethod("DoWork").Invoke(kurze, new object[] { 10.0, false, 60.0, 60.0, false, 30, false, false, true, false }));
                Assert.True(lauf.Wait(30000), "KurzeHaltungen.DoWork did not end");
            }
            finally
            {
                LoggerCSV.Instance.Close();
                File.Delete(protokoll);
            }
        }
    }
}
