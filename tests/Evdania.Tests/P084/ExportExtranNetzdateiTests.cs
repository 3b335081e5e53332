using System;
using System.IO;
using System.Linq;
using Evdania.Basestructures;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.ExtranIO;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Simulation;
using Xunit;

namespace Evdania.Tests.P084
{
    [Collection("P084")]
    public class ExportExtranNetzdateiTests
    {
        private static SchachtDO Schacht(ExtranSystem system, string name, double sohle, double gelaende, double x, double y)
        {
            var schacht = system.CreateEntity<SchachtDO>();
            schacht.Name = name;
            schacht.Sohlhoehe = sohle;
            schacht.Gelaendehoehe = gelaende;
            schacht.Deckelhoehe = gelaende;
            schacht.XKoordinate = x;
            schacht.YKoordinate = y;
            return schacht;
        }

        private static void Rohr(ExtranSystem system, string name, string oben, string unten, double sohleOben, double sohleUnten, double laenge, EProfiltyp profil, double hoehe, double breite)
        {
            var rohr = system.CreateEntity<RohrDO>();
            rohr.Name = name;
            rohr.SchachtOben = oben;
            rohr.SchachtUnten = unten;
            rohr.SohlhoeheOben = sohleOben;
            rohr.SohlhoeheUnten = sohleUnten;
            rohr.Laenge = laenge;
            rohr.Rauigkeitsbeiwert = 0.75;
            rohr.Profiltyp = profil;
            rohr.Geometrie1 = hoehe;
            rohr.Geometrie2 = breite;
        }

        /// <summary>
        /// Export the net as 064's manager does it (heights above 100 m and Gauss-Krueger coordinates need the fields
        /// without decimal point; the manholes' section keeps their mm) and read the file back; the outlet has a tide
        /// (written as a table: the coefficient flag 0 puts 48 points computed from seven coefficients in front of it).
        /// </summary>
        [Fact]
        public void NetzdateiExportiertUndWiederGelesen()
        {
            var system = new ExtranSystem();
            Schacht(system, "S1", 101.20, 104.50, 3512345.125, 5612345.5);
            Schacht(system, "S2", 100.60, 104.00, 3512395.125, 5612345.5);
            Schacht(system, "S3", 99.00, 103.25, 3512500.0, 5612400.0);
            var auslass = system.CreateEntity<AuslassDO>();
            auslass.Name = "A1";
            auslass.Sohlhoehe = 100.10;
            auslass.Gelaendehoehe = 103.00;
            auslass.XKoordinate = 3512515.625;
            auslass.YKoordinate = 5612345.5;
            auslass.Typ = EAuslasstyp.Tide;
            auslass.NameTabelle = "TT_A1";
            auslass.Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>
            {
                new EvdaniaKeyValuePair<double, double>(0.0, 100.2), new EvdaniaKeyValuePair<double, double>(6.0, 101.5), new EvdaniaKeyValuePair<double, double>(12.0, 100.2)
            };
            Rohr(system, "H1", "S1", "S2", 101.20, 100.70, 50.0, EProfiltyp.Kreis, 0.3, 0.3);
            Rohr(system, "H2", "S2", "A1", 100.60, 100.10, 120.5, EProfiltyp.Ei, 0.9, 0.6);

            string datei = Path.Combine(Path.GetTempPath(), "p084_" + Guid.NewGuid().ToString("N") + ".dat");
            var manager = new ExtranExportManager { ExtranSystem = system };
            try
            {
                manager.Netzdatei(datei);
                var gelesen = new ExtranSystem();
                new ImportExtranNetzdatei(datei, gelesen).Read();

                Assert.Equal(new[] { "S1:101.2:104.5:3512345.125:5612345.5", "S2:100.6:104:3512395.125:5612345.5", "S3:99:103.25:3512500:5612400" },
                    gelesen.GetList<SchachtDO>().OrderBy(s => s.Name)
                        .Select(s => s.Name + ":" + s.Sohlhoehe + ":" + s.Gelaendehoehe + ":" + s.XKoordinate + ":" + s.YKoordinate));
                Assert.Equal(new[] { "H1:S1-S2:101.2:100.7:50:0.75:1:0.3:0.3", "H2:S2-A1:100.6:100.1:120.5:0.75:3:0.9:0.6" },
                    gelesen.GetList<RohrDO>().OrderBy(r => r.Name)
                        .Select(r => r.Name + ":" + r.SchachtOben + "-" + r.SchachtUnten + ":" + r.SohlhoeheOben + ":" + r.SohlhoeheUnten + ":"
                            + r.Laenge + ":" + r.Rauigkeitsbeiwert + ":" + (int)r.Profiltyp + ":" + r.Geometrie1 + ":" + r.Geometrie2));
                var a1 = gelesen.GetByName<AuslassDO>("A1");
                Assert.NotNull(a1);
                Assert.Equal(new object[] { EAuslasstyp.Tide, "0:100.2 6:101.5 12:100.2", 100.1, 103.0, 3512515.625, 5612345.5 },
                    new object[] { a1.Typ, string.Join(" ", a1.Tabelle.Select(p => p.Key + ":" + p.Value)), a1.Sohlhoehe, a1.Gelaendehoehe, a1.XKoordinate, a1.YKoordinate });
            }
            finally
            {
                EvdaniaSystemStore<EvdaniaSystem>.Instance.UnRegisterEvdaniaSystem(manager.KeyExtranSystem);
                File.Delete(datei);
            }
        }

        /// <summary>A tide given by its seven coefficients (flag 0) gets 48 points over its period T: a0 + a1 sin(2 pi t / T) + ….</summary>
        [Fact]
        public void TideAusKoeffizientenWirdUeberDiePeriodeBerechnet()
        {
            var system = new ExtranSystem();
            Schacht(system, "S1", 101.20, 104.50, 0.0, 0.0);
            var auslass = system.CreateEntity<AuslassDO>();
            auslass.Name = "A1";
            auslass.Sohlhoehe = 100.10;
            auslass.Gelaendehoehe = 103.00;
            auslass.Typ = EAuslasstyp.Tide;
            auslass.NameTabelle = "TT_A1";
            auslass.Tabelle = new FullyObservableCollection<EvdaniaKeyValuePair<double, double>>
            {
                new EvdaniaKeyValuePair<double, double>(0.0, 100.2), new EvdaniaKeyValuePair<double, double>(12.0, 100.2)
            };
            Rohr(system, "H1", "S1", "A1", 101.20, 100.70, 50.0, EProfiltyp.Kreis, 0.3, 0.3);
            string datei = Path.Combine(Path.GetTempPath(), "p084_" + Guid.NewGuid().ToString("N") + ".dat");
            try
            {
                using (var export = new ExportExtranNetzdatei(datei, system))
                {
                    export.Write();
                }
                // the table tide's record becomes a coefficient record: flag 0, no pairs, a0 = 100, a1 = 1
                var zeilen = File.ReadAllLines(datei).ToList();
                int kopf = zeilen.FindIndex(z => z.StartsWith("C TIDEN")) + 1;
                zeilen[kopf] = zeilen[kopf].Substring(0, 10) + "    0    1    0  12.00";
                zeilen[kopf + 1] = "         0100.000000  1.000000  0.000000  0.000000  0.000000  0.000000  0.000000";
                zeilen.RemoveAt(kopf + 2);
                File.WriteAllLines(datei, zeilen);
                var gelesen = new ExtranSystem();
                new ImportExtranNetzdatei(datei, gelesen).Read();

                var tabelle = gelesen.GetByName<AuslassDO>("A1").Tabelle;
                Assert.Equal(48, tabelle.Count);
                Assert.Equal(101.0, tabelle.Single(p => p.Key == 3.0).Value, 6);
            }
            finally
            {
                File.Delete(datei);
            }
        }
            /// <summary>
        /// A gate stands among the weirs as type 20; the import turns the weir it reads into a gate (the copy of a
        /// property of the same name and another type, Typ, once ended the import).
        /// </summary>
        [Fact]
        public void SchieberKommtAlsSchieberZurueck()
        {
            var system = new ExtranSystem();
            Schacht(system, "S1", 10.0, 13.0, 0.0, 0.0);
            Schacht(system, "S2", 9.0, 13.0, 50.0, 0.0);
            Rohr(system, "H1", "S1", "S2", 10.0, 9.0, 50.0, EProfiltyp.Kreis, 0.5, 0.5);
            var schieber = system.CreateEntity<SchieberDO>();
            schieber.Name = "SC1";
            schieber.SchachtOben = "S1";
            schieber.SchachtUnten = "S2";
            schieber.Nulllage = 10.2;
            schieber.MaximaleHubhoehe = 0.8;
            schieber.Geometrie2 = 1.0;
            schieber.Auslassbeiwert = 0.6;
            string datei = Path.Combine(Path.GetTempPath(), "p084_" + Guid.NewGuid().ToString("N") + ".dat");
            try
            {
                using (var export = new ExportExtranNetzdatei(datei, system))
                {
                    export.Write();
                }
                var gelesen = new ExtranSystem();
                new ImportExtranNetzdatei(datei, gelesen).Read();

                var sc1 = gelesen.GetByName<SchieberDO>("SC1");
                Assert.Equal("S1-S2:10.2:0.8:1:0.6", sc1.SchachtOben + "-" + sc1.SchachtUnten + ":" + sc1.Nulllage + ":" + sc1.MaximaleHubhoehe + ":" + sc1.Geometrie2 + ":" + sc1.Auslassbeiwert);
            }
            finally
            {
                File.Delete(datei);
            }
        }
    }
}
