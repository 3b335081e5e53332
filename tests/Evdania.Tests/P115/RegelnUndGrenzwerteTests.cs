using System.IO;
using evdania.Control.Core.Calculation;
using evdania.Control.Core.Model;
using evdania.Control.Core.XML;
using Xunit;

namespace Evdania.Tests.P115
{
    public class RegelnUndGrenzwerteTests
    {
        private static string Datei => Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "P115", "Regeln.xml");

        private static OpenXmlFile Oeffnen(string datei)
        {
            var open = new OpenXmlFile();
            open.Open(datei, true, "", ControlParameter.ESimulationsprogramm.Extran);
            Assert.False(open.HasErrors, open.GetErrorString());
            return open;
        }

        /// <summary>A rule text with three conditions keeps all three, the middle one too.</summary>
        [Fact]
        public void RegeltextMitDreiBedingungen()
        {
            var regel = Oeffnen(Datei).ControlParameter.Regelinterpreter.RegelMap["R1"];

            regel.Regeltext = "WENN W1 = niedrig UND W2 = gross UND W1 = hoch DANN S1 = auf";

            Assert.Equal(3, regel.RegelbedingungListe.Count);
            Assert.Equal("WENN W1 = niedrig UND W2 = gross UND W1 = hoch DANN S1 = auf", regel.Regeltext);
        }
    }
}
