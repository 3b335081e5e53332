using System;
using System.IO;
using System.Linq;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Xunit;

namespace Evdania.Tests.P084
{
    [Collection("P084")]
    public class NetzerweiterungTests
    {
        private const string Erweiterung =
            "<Netzerweiterung>\n" +
            "  <Stoff Name=\"CSB\"><Regenwasserkonzentration>70</Regenwasserkonzentration><Trockenwetterkonzentration>600</Trockenwetterkonzentration></Stoff>\n" +
            "  <Steuerelement Name=\"H1\"><HRegler><Aenderungsmass>0.1</Aenderungsmass><Maximum>0.5</Maximum></HRegler></Steuerelement>\n" +
            "  <Steuerelement Name=\"H9\"><QRegler><Maximum>1</Maximum></QRegler></Steuerelement>\n" +
            "  <Kurve Name=\"K1\"><Wert X=\"0\" Y=\"0\" /><Wert X=\"1\" Y=\"0.2\" /></Kurve>\n" +
            "</Netzerweiterung>\n";

        /// <summary>
        /// The extension file adds a pollutant and a curve, turns pipe H1 into a water level controller and reports the
        /// controller for a pipe the model lacks.
        /// </summary>
        [Fact]
        public void NetzerweiterungWirdInsModellUebernommen()
        {
            string datei = Path.Combine(Path.GetTempPath(), "p084_" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(datei, Erweiterung);
            var system = new ExtranSystem();
            var rohr = system.CreateEntity<RohrDO>();
            rohr.Name = "H1";

            new ImportNetExtension(datei, system).Read();

            var stoff = system.GetByName<StoffgroesseDO>("CSB");
            Assert.Equal(70.0, stoff.Regenwasserkonzentration);
            Assert.Equal(600.0, stoff.Trockenwetterkonzentration);
            var regler = system.GetByName<HReglerDO>("H1");
            Assert.Equal(0.5, regler.Maximum);
            Assert.Equal(0.1, regler.Aenderungsmass);
            Assert.Equal(new[] { 0.0, 0.2 }, system.GetByName<KurveDO>("K1").Tabelle.Select(p => p.Value));
            Assert.Contains(system.Validator.GetList(), r => r.Message.Contains("\"H9\""));
        }
    }
}
