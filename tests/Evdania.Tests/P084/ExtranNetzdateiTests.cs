using System;
using System.IO;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Simulation;
using Xunit;

namespace Evdania.Tests.P084
{
    [Collection("P084")]
    public class ExtranNetzdateiTests
    {
        /// <summary>Two pipes (the second a double trapezoid), a catchment and an outlet with a fixed water level.</summary>
        internal const string Netzdatei =
            "EXTRAN-NETZDATEI\n" +
            "    1    4    1    4    1    2    1    1\n" +
            "\n" +
            "1Testnetz\n" +
            "C TEILEINZUGSGEBIETE\n" +
            "     T1    50.0150.0 14.0 0.10\n" +
            "**********\n" +
            "C HALTUNGEN\n" +
            "C\n" +
            "C\n" +
            "C\n" +
            "H1        S1        S2        100.0 99.5102.0101.5 50.0 1.50    1 0.30 0.30\n" +
            "          T1    0.00 0.50\n" +
            "\n" +
            "            1100.000  2000.000  1100.000  2050.000\n" +
            "H2        S2        S3         99.5 99.0101.5101.0 45.0 1.50  901 1.00 2.00\n" +
            "          T1    0.00 0.00\n" +
            "           1.00 1.00 0.04 0.5010.00 2.00 2.00\n" +
            "            1100.000  2050.000  1100.000  2095.000\n" +
            "**********\n" +
            "C GRUND-/SEITENAUSLAESSE\n" +
            "**********\n" +
            "C PUMPEN\n" +
            "C\n" +
            "C\n" +
            "C\n" +
            "**********\n" +
            "C TIDEN\n" +
            "**********\n" +
            "C WEHRE\n" +
            "**********\n" +
            "C SPEICHERSCHAECHTE\n" +
            "C\n" +
            "**********\n" +
            "C FREIE AUSLAESSE\n" +
            "S3            1 98.0\n" +
            "**********\n" +
            "C AUSLAESSE MIT TIDETOR\n" +
            "**********\n" +
            "C SCHAECHTE\n" +
            "**********\n";

        private static ExtranSystem Lesen(string datei)
        {
            var system = new ExtranSystem();
            new ImportExtranNetzdatei(datei, system).Read();
            return system;
        }

        private static string Netz(ExtranSystem system)
        {
            return string.Join(";", system.GetList<KnotenDO>().OrderBy(s => s.Name).Select(s => s.Name + ":" + s.GetType().Name + ":" + s.Sohlhoehe))
                + "|" + string.Join(";", system.GetList<RohrDO>().OrderBy(r => r.Name)
                    .Select(r => r.Name + ":" + r.SchachtOben + "-" + r.SchachtUnten + ":" + (int)r.Profiltyp + ":" + r.Geometrie1 + ":" + r.Laenge
                        + ":" + string.Join(" ", r.SonderprofilbezeichnungRef?.Tabelle?.Select(p => p.Key + "/" + p.Value) ?? new string[0])));
        }

        [Fact]
        public void NetzdateiWirdImportiertExportiertUndWiedergelesen()
        {
            string datei = Path.Combine(Path.GetTempPath(), "p084_" + Guid.NewGuid().ToString("N") + ".dat");
            File.WriteAllText(datei, Netzdatei);
            ExtranSystem modell = Lesen(datei);

            Assert.Equal("S1:SchachtDO:100;S2:SchachtDO:99.5;S3:AuslassDO:99|H1:S1-S2:1:0.3:50:;"
                + "H2:S2-S3:901:1:45:0/1.5 1/1 4/1 5/0 7/0 8/1 11/1 12/1.5", Netz(modell));
            // the double trapezoid's profile and the fixed-level outlet are taken without an error
            Assert.DoesNotContain(modell.Validator.GetList(), v => v.Typ == Evdania.Basestructures.Enums.ValidationType.Error);
            var auslass = modell.GetByName<AuslassDO>("S3");
            Assert.Equal(EAuslasstyp.Konstant, auslass.Typ);
            Assert.Equal(98.0, auslass.KonstanterWasserspiegel);
            Assert.Equal(150.0, modell.GetByName<TeileinzugsgebietDO>("T1").Wasserverbrauch);

            string export = Path.Combine(Path.GetTempPath(), "p084_" + Guid.NewGuid().ToString("N") + ".dat");
            var format = new ExportExtranNetzdatei(export, modell);
            format.Write();
            format.Dispose();

            ExtranSystem wieder = Lesen(export);
            Assert.Equal(Netz(modell), Netz(wieder));
            Assert.Equal(98.0, wieder.GetByName<AuslassDO>("S3").KonstanterWasserspiegel);
        }
    }
}
