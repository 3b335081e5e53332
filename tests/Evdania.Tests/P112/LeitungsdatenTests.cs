using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Evdania.Extran.Data.DataObjects;
using Evdania.ISYLtg;
using Xunit;

namespace Evdania.Tests.P112
{
    [Collection("EvdaniaSystem.MessageReceiver")]
    public class LeitungsdatenTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p112-" + Guid.NewGuid().ToString("N"));

        public LeitungsdatenTests()
        {
            Directory.CreateDirectory(dir);
            CGlobal.LogFile = new CLogFile();
            CGlobal.LogFile.OpenLog(Path.Combine(dir, "protokoll.txt"));
            CGlobal.Progress = new ProgressBar();
        }

        public void Dispose()
        {
            CGlobal.LogFile.Close();
            Directory.Delete(dir, true);
        }

        /// <summary>Zwei Anschlusspunkte als ISYBAU-Leitungsdaten exportieren und in ein leeres Modell wieder einlesen.</summary>
        [Fact]
        public void ExportUndImportLeitungsdaten()
        {
            var system = new ExtranSystem();
            foreach (var (name, x) in new[] { ("AP1", 3500000.0), ("AP2", 3500020.0) })
            {
                IsyAnschlusspunktDO punkt = system.CreateEntity<IsyAnschlusspunktDO>();
                punkt.Name = name;
                punkt.SetStandardValues();
                punkt.SetCoordinates(x, 5600000, 100);
            }
            string datei = Path.Combine(dir, "leitungen.xml");
            Assert.True(new CIsyXMLLtg(system, EIsybauFormat.Isybau2013).ExportLeitungsdaten(datei, DatenUmfang.Alles));

            var neu = new ExtranSystem();
            var isyXml = new CIsyXMLLtg(neu, EIsybauFormat.Isybau2013);
            Assert.True(isyXml.PreRead(datei));
            Assert.Equal(new[] { "STA01" }, isyXml.Datenkollektive.Kennungen);
            var objekte = new List<IsyAbwassertechnischeAnlageDO>();
            Assert.True(isyXml.ImportLeitungsdaten("STA01", false, ref objekte));
            Assert.Equal(2, neu.GetCount<IsyAnschlusspunktDO>());
            Assert.NotNull(neu.GetByName("AP2", typeof(IsyAnschlusspunktDO)));
        }

        /// <summary>Eine Leitung mit gesetztem, aber nicht aufgeloestem Zulaufknoten behaelt beim Export ihren Knotennamen.</summary>
        [Fact]
        public void ExportBehaeltNichtAufgeloestenZulaufknoten()
        {
            var system = new ExtranSystem();
            IsyLeitungDO leitung = system.CreateEntity<IsyLeitungDO>();
            leitung.Name = "L1";
            leitung.Geometry = new NetTopologySuite.Geometries.LineString(new[] { new NetTopologySuite.Geometries.Coordinate(0, 0), new NetTopologySuite.Geometries.Coordinate(10, 0) });
            leitung.KnotenZulaufTyp = 1;
            leitung.KnotenAblaufTyp = 1;
            leitung.KnotenZulauf = "AP1";
            leitung.KnotenAblauf = "AP2";
            Assert.Null(leitung.KnotenZulaufRef);
            using (var writer = System.Xml.XmlWriter.Create(new StringWriter()))
            {
                writer.WriteStartElement("Identifikation");
                new CStammdatenType(system).ExportLeitungsdaten(writer, DatenUmfang.Alles);
            }
            Assert.Equal("AP1", leitung.KnotenZulauf);
        }
    }
}
