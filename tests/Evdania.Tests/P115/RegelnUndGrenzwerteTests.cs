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

        /// <summary>
        /// Sum of S1 (standard value 10) and the overridden S2 (10) below the minimum 30,
        /// proportional: only the free S1 is scaled, by (30 - 10) / 10, so S1 goes to 20 and S2
        /// keeps its value.
        /// </summary>
        [Fact]
        public void SummeUnterMinimumSkaliertNurNichtUebersteuerte()
        {
            var datei = Path.Combine(Path.GetTempPath(), "p115_grenzwert.xml");
            File.WriteAllText(datei, File.ReadAllText(Datei)
                .Replace("</Elementgruppe>", "  <Element Name=\"S2\">\n          <Steuerelement Maximum=\"100\" Standardwert=\"10\" />\n        </Element>\n      </Elementgruppe>")
                .Replace("<Script>", "<Grenzwerte>\n      <Grenzwert Name=\"G1\" Minimum=\"30\" Maximum=\"100\">\n        <Grenzelement Element=\"S1\" />\n        <Grenzelement Element=\"S2\" />\n      </Grenzwert>\n    </Grenzwerte>\n    <Script>"));
            var ri = Oeffnen(datei).ControlParameter.Regelinterpreter;
            var s2 = (Steuerelement)ri.FindElement("S2");
            s2.Uebersteuert = true;
            s2.SollwertUebersteuert = 10;
            var berechnen = new RegelinterpreterSollwerteBerechnen(ri);
            berechnen.PrepareStep();
            ri.FindElement("W1").AktuellerWert = 2.0;
            ri.FindElement("W1").Status = Element.EElementStatus.OK;
            berechnen.Berechnen();

            Assert.Equal(20.0, ((Steuerelement)ri.FindElement("S1")).Sollwert, 6);
            Assert.Equal(10.0, s2.Sollwert, 6);
        }

        /// <summary>Allgemeines written without whitespace: the element right after Bemerkung is read too.</summary>
        [Fact]
        public void AllgemeinesOhneZwischenraumVerliertKeinElement()
        {
            var datei = Path.Combine(Path.GetTempPath(), "p115_kompakt.xml");
            File.WriteAllText(datei, File.ReadAllText(Datei).Replace(
                "<Bemerkung>Beckensteuerung</Bemerkung>", "<Bemerkung>Beckensteuerung</Bemerkung><SimbaModell>modell.simba</SimbaModell>"));
            var open = new OpenXmlFile();
            open.Open(datei, true, "", ControlParameter.ESimulationsprogramm.Extran);

            Assert.Equal("Beckensteuerung", open.ControlParameter.Bemerkung);
            Assert.Equal("modell.simba", open.ControlParameter.SimbaModelldaten);
        }
    }
}
