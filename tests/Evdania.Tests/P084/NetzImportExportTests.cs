using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.IO;
using Xunit;

namespace Evdania.Tests.P084
{
    [Collection("P084")]
    public class NetzImportExportTests
    {
        private const string Isybau96K =
            "K 0196                                                        13.12.2026\n" +
            "K                                                                               \n" +
            "KS 1S1                     1100.000   2000.000   102.000                        \n" +
            "KS 2S1                                   1.00           100.000  1              \n" +
            "KS 3S1                                          \n" +
            "KS 1S2                     1099.500   2000.000   101.500                        \n" +
            "KS 2S2                                   1.00            99.500  2              \n" +
            "KS 3S2                                          \n" +
            "KS 1S3                     1099.000   2000.000   101.000                        \n" +
            "KS 2S3                                   1.00            99.000  1              \n" +
            "KS 3S3                                          \n" +
            "KH 1H1                  S1        S2         100.000  99.500   0 300 300   50.00\n" +
            "KH 2H1         KM                                              \n" +
            "KH 3H1              0.000 0.000      1         0.0                              \n" +
            "KH 1H2                  S2        S3          99.500  99.000   0 400 400   45.00\n" +
            "KH 2H2         KM                                              \n" +
            "KH 3H2              0.000 0.000      1         0.0                              \n";

        private const string Swmm =
            "[TITLE]\n" +
            "Testnetz\n" +
            "[OPTIONS]\n" +
            "FLOW_UNITS CMS\n" +
            "LINK_OFFSETS DEPTH\n" +
            "[JUNCTIONS]\n" +
            "S1 100 2\n" +
            "S2 99.5 2\n" +
            "S3 99 2\n" +
            "[CONDUITS]\n" +
            "H1 S1 S2 50 1.5 0 0 0 0\n" +
            "H2 S2 S3 45 1.5 0 0 0 0\n" +
            "[XSECTIONS]\n" +
            "H1 CIRCULAR 0.3 0 0 0\n" +
            "H2 CIRCULAR 0.4 0 0 0\n" +
            "[COORDINATES]\n" +
            "S1 1100 2000\n" +
            "S2 1099.5 2000\n" +
            "S3 1099 2000\n";

        private static string Datei(string endung, string text = null)
        {
            string pfad = Path.Combine(Path.GetTempPath(), "p084_" + Guid.NewGuid().ToString("N") + endung);
            if (text != null)
            {
                File.WriteAllText(pfad, text);
            }
            return pfad;
        }

        /// <summary>Manholes (name, invert) and pipes (name, upper and lower manhole, height) of a model.</summary>
        private static string Netz(ExtranSystem system)
        {
            return string.Join(";", system.GetList<SchachtDO>().OrderBy(s => s.Name).Select(s => s.Name + ":" + s.Sohlhoehe))
                + "|" + string.Join(";", system.GetList<RohrDO>().OrderBy(r => r.Name)
                    .Select(r => r.Name + ":" + r.SchachtOben + "-" + r.SchachtUnten + ":" + r.Geometrie1));
        }

        private static ExtranSystem Isybau96KLesen(string datei)
        {
            var system = new ExtranSystem();
            new ImportIsybau96K(datei, system).Read();
            return system;
        }

        private static ExtranSystem SwmmLesen(string datei)
        {
            var system = new ExtranSystem();
            new ImportSWMMDatei(datei, system).Read();
            return system;
        }

        [Fact]
        public void Isybau96KNetzWirdImportiertExportiertUndWiedergelesen()
        {
            ExtranSystem modell = Isybau96KLesen(Datei(".k96", Isybau96K));
            Assert.Equal("S1:100;S2:99.5;S3:99|H1:S1-S2:0.3;H2:S2-S3:0.4", Netz(modell));

            string export = Datei(".k96");
            new ExportIsybau96K(export, modell).Write();

            Assert.Equal(Netz(modell), Netz(Isybau96KLesen(export)));
        }

        [Fact]
        public void SwmmNetzWirdImportiertExportiertUndWiedergelesen()
        {
            ExtranSystem modell = SwmmLesen(Datei(".inp", Swmm));
            Assert.Equal("S1:100;S2:99.5;S3:99|H1:S1-S2:0.3;H2:S2-S3:0.4", Netz(modell));

            string export = Datei(".inp");
            var format = new ExportSWMMDatei(export, modell);
            format.Write();
            format.Dispose();

            Assert.Equal(Netz(modell), Netz(SwmmLesen(export)));
        }

        [Fact]
        public void DefekteZeileGibtDieMeldungDesImporters()
        {
            var swmm = Assert.Throws<EvdaniaImportException>(() => SwmmLesen(Datei(".inp", Swmm.Replace("S2 99.5 2", "S2 neun 2"))));
            Assert.Contains("in line 8", swmm.Message);
            Assert.Contains("S2 neun 2", swmm.Message);

            var isybau = Assert.Throws<EvdaniaIoException>(() => Isybau96KLesen(Datei(".k96", Isybau96K.Replace("1099.500", "10x9.500"))));
            Assert.Contains("\"   10x9.500\"", isybau.Message);
            Assert.Contains("Zeile 6", isybau.Message);
        }

        [Fact]
        public void GefuellterKreisKommtAlsGefuellterKreisZurueck()
        {
            ExtranSystem modell = SwmmLesen(Datei(".inp", Swmm.Replace("H1 CIRCULAR 0.3 0 0 0", "H1 FILLED_CIRCULAR 0.3 0.1 0 0")));
            string export = Datei(".inp");
            var format = new ExportSWMMDatei(export, modell);
            format.Write();
            format.Dispose();

            Assert.Equal(Evdania.Extran.Simulation.EProfiltyp.FilledCircular, SwmmLesen(export).GetByName<RohrDO>("H1").Profiltyp);
        }

        [Fact]
        public void SeitenauslassKommtAlsSeitenauslassZurueck()
        {
            ExtranSystem modell = SwmmLesen(Datei(".inp", Swmm.Replace("[XSECTIONS]", "[ORIFICES]\nO1 S2 S3 SIDE 0.2 0.65 NO\n[XSECTIONS]")));
            string export = Datei(".inp");
            var format = new ExportSWMMDatei(export, modell);
            format.Write();
            format.Dispose();

            Assert.Equal(Evdania.Extran.Simulation.EGrundSeitenauslass.Seitenauslass, SwmmLesen(export).GetByName<GrundSeitenauslassDO>("O1").Typ);
        }

        [Fact]
        public void RisursimSchachtHatDieSohleAlsInvert()
        {
            string export = Datei(".xml");
            new ExportRisursimCityFile(export, Isybau96KLesen(Datei(".k96", Isybau96K))).Write();

            var s1 = System.Xml.Linq.XDocument.Load(export).Descendants("manhole").Single(m => (string)m.Attribute("name") == "S1");
            Assert.Equal(100.0, (double)s1.Attribute("elevinvert"));
        }

        [Fact]
        public void M150WertMitDezimalkommaWirdGelesen()
        {
            var system = new ExtranSystem();
            new ImportDWAM150(Datei(".xml", "<M150><KG><KG001>S1</KG001><KG305>S</KG305><GO><GO002>G</GO002><GP><GP007>99,5</GP007></GP></GO></KG></M150>"), system).Read();

            Assert.Equal(99.5, system.GetByName<SchachtDO>("S1").Sohlhoehe);
        }
    }
}
