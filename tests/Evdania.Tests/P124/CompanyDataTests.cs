using System;
using System.IO;
using Evdania.Util.CompanyData;
using Evdania.Util.CompanyData.Access;
using Xunit;

namespace Evdania.Tests.P124
{
    public class CompanyDataTests
    {
        [Fact]
        public void WrittenCompanyDataReadsBackUnchanged()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "Firmendaten", "Firmendaten.xml");
            var data = new CompanyData { Buero1 = "Ingenieurbüro Nord", Buero2 = "Abteilung Wasser", Strasse = "Hafenweg 3", Ort = "24103 Kiel", Telefon = "0431 1234", Email = "info@example.org", Firmenlogo = "logo.png" };

            new CompanyDataWriter().Write(path, data);
            CompanyData read = new CompanyDataReader().Read(path);

            Assert.Equal(data.Buero1, read.Buero1);
            Assert.Equal(data.Buero2, read.Buero2);
            Assert.Equal(data.Strasse, read.Strasse);
            Assert.Equal(data.Ort, read.Ort);
            Assert.Equal(data.Telefon, read.Telefon);
            Assert.Equal(data.Email, read.Email);
            Assert.Equal(data.Firmenlogo, read.Firmenlogo);
            Assert.Null(read.Fax);
        }

        [Fact]
        public void EmbeddedTemplateIsFound()
        {
            Assert.Equal("evdania GmbH", new CompanyDataReader().ReadEmbedded().Buero1);
        }

        [Fact]
        public void BlankPathAndMissingDataAreRejectedWithTheirMessages()
        {
            var ex = Assert.Throws<ArgumentException>(() => new CompanyDataReader().Read(" "));
            Assert.Contains("Pfad", ex.Message);
            var ex2 = Assert.Throws<ArgumentNullException>(() => new CompanyDataWriter().Write("x.xml", null));
            Assert.Contains("Firmendaten", ex2.Message);
        }

        [Fact]
        public void ReadingXmlWithDoctypeFails()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "<?xml version=\"1.0\"?><!DOCTYPE CompanyData [<!ENTITY e \"x\">]><CompanyData><Buero1>&e;</Buero1></CompanyData>");
            Assert.ThrowsAny<Exception>(() => new CompanyDataReader().Read(path));
        }
    }
}
