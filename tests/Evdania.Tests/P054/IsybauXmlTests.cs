using System;
using System.IO;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.IsybauXML;
using Evdania.Extran.IsybauXML.ExportStamm;
using Evdania.Extran.IsybauXML.ImportStamm2013;
using Evdania.Extran.Simulation;
using Evdania.Gui.Controls;
using Xunit;

namespace Evdania.Tests.P054
{
    [Collection("EvdaniaSystem.MessageReceiver")]
    public class IsybauXmlTests : IDisposable
    {
        private static readonly string Daten = Path.Combine(Path.GetDirectoryName(typeof(IsybauXmlTests).Assembly.Location), "P054", "zwei_schaechte_eine_haltung.xml");
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p054-" + Guid.NewGuid().ToString("N"));

        public IsybauXmlTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private static ExtranSystem Importiere(string datei)
        {
            IsyBauNorm? norm = null;
            Assert.True(StammImporterBase.TryReadIsybauVersion(datei, ref norm, out _, out string version));
            Assert.Equal(IsyBauNorm.Isybau2013, norm);

            var importer = new StammImporter2013();
            importer.Validate(datei);
            Assert.True(importer.IsValid, importer.ValidationError);
            importer.Open(datei, norm.Value);
            var kollektive = new Kollektive();
            Assert.True(importer.PreRead(ref kollektive));
            string stamm = Assert.Single(kollektive.StammdatenKollektive).Name;
            string hydraulik = Assert.Single(kollektive.HydraulikKollektive).Name;

            var system = new ExtranSystem();
            importer.Start(system, string.Empty, datei, stamm, hydraulik, true, false, false, false, false, false, false, false, false, false, norm.Value);
            return system;
        }

        private static void PruefeNetz(ExtranSystem system)
        {
            Assert.Equal(new[] { "S1", "S2" }, system.GetList<SchachtDO>().Select(s => s.Name).OrderBy(n => n));
            Assert.Equal(99.5, system.GetByName<SchachtDO>("S2").Sohlhoehe);
            Assert.Equal(3500050, system.GetByName<SchachtDO>("S2").XKoordinate);
            RohrDO h1 = Assert.Single(system.GetList<RohrDO>());
            Assert.Equal("H1", h1.Name);
            Assert.Same(system.GetByName<SchachtDO>("S1"), h1.SchachtObenRef);
            Assert.Same(system.GetByName<SchachtDO>("S2"), h1.SchachtUntenRef);
            Assert.Equal(50, h1.Laenge);
            Assert.Equal(EProfiltyp.Kreis, h1.Profiltyp);
            Assert.Equal(0.3, h1.Geometrie1);
        }

        [Fact]
        public void Isybau_Datei_mit_zwei_Schaechten_und_einer_Haltung_wird_importiert_und_wieder_exportiert()
        {
            ExtranSystem system = Importiere(Daten);
            PruefeNetz(system);
            system.GetList<RohrDO>().Single().Materialart = EMaterialart.B;

            string export = Path.Combine(dir, "export.xml");
            new ExportStammdaten(export, system, true, IsyBauNorm.Isybau2013).Write();
            Assert.Contains("Material>B</", File.ReadAllText(export));

            PruefeNetz(Importiere(export));
        }

        [Fact]
        public void Seitenauslass_behaelt_nach_Export_und_Import_seinen_Abstand_zur_Schachtsohle()
        {
            ExtranSystem system = Importiere(Daten);
            GrundSeitenauslassDO auslass = system.CreateEntity<GrundSeitenauslassDO>();
            auslass.Name = "GS1";
            auslass.SchachtOben = "S1";
            auslass.SchachtUnten = "S2";
            auslass.Typ = EGrundSeitenauslass.Seitenauslass;
            auslass.Profiltyp = EProfiltyp.Kreis;
            auslass.Geometrie1 = 0.2;
            auslass.HoeheUnterkante = 100.5;

            string export = Path.Combine(dir, "export.xml");
            new ExportStammdaten(export, system, true, IsyBauNorm.Isybau2013).Write();

            // S1 hat die Sohle 100,00: der Auslass liegt 0,50 darüber.
            Assert.Equal(100.5, Importiere(export).GetByName<GrundSeitenauslassDO>("GS1").HoeheUnterkante, 6);
        }

        [Fact]
        public void Auslass_ohne_Querschnittsflaeche_wird_nach_Export_wieder_eingelesen()
        {
            ExtranSystem system = Importiere(Daten);
            GrundSeitenauslassDO auslass = system.CreateEntity<GrundSeitenauslassDO>();
            auslass.Name = "GS1";
            auslass.SchachtOben = "S1";
            auslass.SchachtUnten = "S2";
            auslass.Profiltyp = EProfiltyp.Rechteck;
            auslass.Geometrie1 = 0.2;

            // Ohne Breite schreibt der Export eine leere Querschnittsfläche.
            string export = Path.Combine(dir, "export.xml");
            new ExportStammdaten(export, system, true, IsyBauNorm.Isybau2013).Write();

            Assert.NotNull(Importiere(export).GetByName<GrundSeitenauslassDO>("GS1"));
        }

        [Fact]
        public void Importoptionen_bieten_nach_Dateiwahl_Stamm_und_Hydraulikdatenkollektiv_der_Datei_an()
        {
            using (var optionen = new UcIsybauImportOptionen())
            {
                optionen.PreReadFile(Daten);

                Assert.Equal("STA01", optionen.StammdatenKollektiv);
                Assert.Equal("HYD01", optionen.HydraulikdatenKollektiv);
                Assert.Equal(IsyBauNorm.Isybau2013, optionen.Norm);
            }
        }

        [Fact]
        public void Datei_gegen_das_falsche_Schema_gibt_die_Schemameldung()
        {
            // Datei der Ausgabe 2017 (anderer Namensraum) mit dem Import der Ausgabe 2013 geprüft
            string datei = Path.Combine(dir, "isybau2017.xml");
            File.WriteAllText(datei, File.ReadAllText(Daten).Replace("http://www.ofd-hannover.la/Identifikation", "http://www.bfr-abwasser.de"));

            var importer = new StammImporter2013();
            importer.Validate(datei);

            Assert.False(importer.IsValid);
            Assert.Contains("Identifikation", importer.ValidationError);
        }
    }
}
