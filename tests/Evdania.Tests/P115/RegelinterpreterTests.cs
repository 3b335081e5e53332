using System.IO;
using System.Linq;
using evdania.Control.Core.Calculation;
using evdania.Control.Core.Model;
using evdania.Control.Core.XML;
using evdania.Control.Core.XML.Util;
using Xunit;

namespace Evdania.Tests.P115
{
    public class RegelinterpreterTests
    {
        private static string Datei => Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "P115", "Regeln.xml");

        private static OpenXmlFile Oeffnen(string datei)
        {
            var open = new OpenXmlFile();
            open.Open(datei, true, "", ControlParameter.ESimulationsprogramm.Extran);
            Assert.False(open.HasErrors, open.GetErrorString());
            return open;
        }

        private static double Sollwert(OpenXmlFile open, double wasserstand)
        {
            var ri = open.ControlParameter.Regelinterpreter;
            var berechnen = new RegelinterpreterSollwerteBerechnen(ri);
            berechnen.PrepareStep();
            ri.FindElement("W1").AktuellerWert = wasserstand;
            ri.FindElement("W1").Status = Element.EElementStatus.OK;
            berechnen.Berechnen();
            return ((Steuerelement)ri.FindElement("S1")).Sollwert;
        }

        [Fact]
        public void RegelsatzLesenBerechnenSchreibenUndWiederLesen()
        {
            var open = Oeffnen(Datei);
            var ri = open.ControlParameter.Regelinterpreter;

            // W1 = 2.5: the formula gives W2 = 5, range "gross" (4..6..10) is met to 0.5, so R1
            // fires with 0.5 and S1 goes to the centroid of "auf", (80+100+100+100)/4 = 95.
            Assert.Equal(95.0, Sollwert(open, 2.5), 6);
            Assert.Equal(5.0, ri.FindElement("W2").AktuellerWert, 6);
            Assert.Equal(0.5, ri.RegelMap["R1"].Erfuellt, 6);
            Assert.Equal(0.0, ri.RegelMap["R2"].Erfuellt, 6);

            var kopie1 = Path.Combine(Path.GetTempPath(), "p115_kopie1.xml");
            var kopie2 = Path.Combine(Path.GetTempPath(), "p115_kopie2.xml");
            new WriteXML(open.ControlParameter, open.ControlParameterTyp).Write(kopie1);
            var wieder = Oeffnen(kopie1);
            new WriteXML(wieder.ControlParameter, wieder.ControlParameterTyp).Write(kopie2);

            Assert.Equal(File.ReadAllText(kopie1), File.ReadAllText(kopie2));
            Assert.Equal("WENN W2 = gross DANN S1 = auf", wieder.ControlParameter.Regelinterpreter.RegelMap["R1"].Regeltext);
            Assert.Equal("W1.ActualValue * 2", ((BerechnetesElementFormel)wieder.ControlParameter.Regelinterpreter.FindElement("W2")).Formeltext);
            Assert.Equal(95.0, Sollwert(wieder, 2.5), 6);
        }
    
        [Fact]
        public void OhneErfuellteRegelGiltDerStandardwert()
        {
            var open = Oeffnen(Datei);

            // W1 = 2 lies at the end of "niedrig" and gives W2 = 4 at the start of "gross": no
            // rule fires, so S1 takes its standard value and counts the step as uncontrolled.
            Assert.Equal(10.0, Sollwert(open, 2.0), 6);
            Assert.Equal(1, ((Steuerelement)open.ControlParameter.Regelinterpreter.FindElement("S1")).Ungesteuert);
        }

        [Fact]
        public void BereichVorDemElementIstEinLesefehler()
        {
            var datei = Path.Combine(Path.GetTempPath(), "p115_fehler.xml");
            File.WriteAllText(datei, File.ReadAllText(Datei).Replace(
                "<Element Name=\"W2\">", "<Element Name=\"W2\">\n          <Bereich Name=\"klein\" X1=\"0\" X2=\"0\" X3=\"1\" X4=\"2\" />"));

            var open = new OpenXmlFile();
            open.Open(datei, true, "", ControlParameter.ESimulationsprogramm.Extran);

            Assert.True(open.HasErrors);
            Assert.Contains(open.ValidationResult.Errors, f => f.PropertyName == "XSD" && f.ErrorMessage.Contains("Bereich"));
        }
    
        [Fact]
        public void AltesFormatOhneGruppenWirdInGruppenEingeordnet()
        {
            var datei = Path.Combine(Path.GetTempPath(), "p115_alt.xml");
            File.WriteAllText(datei, @"<?xml version=""1.0"" encoding=""utf-8""?>
<ControlParameter Version=""2.6"">
  <Allgemeines Steuerungszeitschrittlaenge=""300"" />
  <Regelinterpreter>
    <Elemente>
      <!-- Becken -->
      <Element Name=""W1"">
        <Messelement Typ=""Wasserstand"" Maximum=""5"" />
        <Bereich Name=""hoch"" X1=""1"" X2=""2"" X3=""5"" X4=""5"" />
      </Element>
      <Element Name=""S1"">
        <Steuerelement Maximum=""100"" />
        <Bereich Name=""auf"" X1=""80"" X2=""100"" X3=""100"" X4=""100"" />
      </Element>
    </Elemente>
    <Regeln>
      <Regel Name=""R1"">
        <Bedingung Element=""W1"" Bereich=""hoch"" />
        <Zuweisung Element=""S1"" Bereich=""auf"" />
      </Regel>
    </Regeln>
  </Regelinterpreter>
</ControlParameter>");
            var open = new OpenXmlFile();
            open.Open(datei, true, "", ControlParameter.ESimulationsprogramm.Extran);
            var ri = open.ControlParameter.Regelinterpreter;

            Assert.Equal(ReadXML.EControlParType.Version2_6, open.ControlParameterTyp);
            Assert.Equal("Becken", ri.ElementgruppeListe.Single().Kommentar);
            var paket = ri.RegelpaketListe.Single();
            Assert.Equal("~default~", paket.Name);
            Assert.Same(ri.RegelMap["R1"], paket.RegelgruppeListe.Single().RegelListe.Single());
            Assert.Equal("WENN W1 = hoch DANN S1 = auf", ri.RegelMap["R1"].Regeltext);
        }
    
        [Fact]
        public void AltesFormatSchreibenUndWiederLesen()
        {
            var open = Oeffnen(Datei);
            var alt = Path.Combine(Path.GetTempPath(), "p115_alt_geschrieben.xml");
            new WriteXML(open.ControlParameter, ReadXML.EControlParType.Version2_6).Write(alt);

            // The old layout puts the rules into one flat list and the kind of a measuring
            // element into its Typ attribute, once.
            var text = File.ReadAllText(alt);
            Assert.Contains("<Regeln>", text);
            Assert.Contains("<Messelement Maximum=\"5\" Typ=\"AllgemeinesMessgerät\" />", text);

            var wieder = Oeffnen(alt);
            Assert.Equal(ReadXML.EControlParType.Version2_6, wieder.ControlParameterTyp);
            Assert.Equal(2, wieder.ControlParameter.Regelinterpreter.RegelListe.Count);
            // Formulas of the old layout are read as UPN input.
            Assert.Equal(BerechnetesElementFormel.EFormeleingabeArt.UPN,
                ((BerechnetesElementFormel)wieder.ControlParameter.Regelinterpreter.FindElement("W2")).FormeleingabeArt);
            // W1 = 1.5 meets "niedrig" to 0.5, so R2 sets S1 to the centroid of "zu".
            Assert.Equal(0.0, Sollwert(wieder, 1.5), 6);
        }
    
        [Fact]
        public void ScriptVorDenRegelnSetztWerteUndMeldetFehler()
        {
            var open = Oeffnen(Datei);
            var ri = open.ControlParameter.Regelinterpreter;
            var berechnen = new RegelinterpreterSollwerteBerechnen(ri);
            berechnen.PrepareStep();
            ri.FindElement("W1").AktuellerWert = -3;
            ri.FindElement("W1").Status = Element.EElementStatus.OK;

            // The script of the file clips the negative level to 0, so R2 ("niedrig") fires and
            // S1 goes to the centroid of "zu".
            Assert.True(berechnen.ScriptBefore());
            Assert.Equal(0.0, ri.FindElement("W1").AktuellerWert, 6);
            berechnen.Berechnen();
            Assert.Equal(0.0, ((Steuerelement)ri.FindElement("S1")).Sollwert, 6);

            // A script that fails returns false, and its exception goes to the step output.
            ri.Scripte.Before = "Unbekannt.ActualValue = 1;";
            Assert.False(berechnen.ScriptBefore());
            Assert.Contains("Exception in script Before", berechnen.GetScriptOutput());
        }
    
        [Fact]
        public void KosimModellMitAndererZeitschrittlaengeIstEinFehler()
        {
            var ordner = Path.Combine(Path.GetTempPath(), "p115_kosim");
            Directory.CreateDirectory(ordner);
            File.WriteAllText(Path.Combine(ordner, "modell.kdtx"),
                "<KosimModell><Grunddaten Zeitschrittlaenge=\"60\" /><Schacht><Bezeichnung>SK1</Bezeichnung></Schacht></KosimModell>");
            var datei = Path.Combine(ordner, "regeln.xml");
            File.WriteAllText(datei, File.ReadAllText(Datei).Replace(
                "<Bemerkung>", "<Modelldatenbank>modell.kdtx</Modelldatenbank>\n    <Bemerkung>"));

            var open = new OpenXmlFile();
            open.Open(datei, true, "", ControlParameter.ESimulationsprogramm.Kosim);

            // The model is found beside the parameter file and read; its 60 s step does not match
            // the control step of 300 s.
            Assert.NotNull(open.ControlParameter.KosimModel.FindElement("SK1"));
            Assert.True(open.HasErrors);
            Assert.Contains("60", open.GetErrorString());
            Assert.Contains("300", open.GetErrorString());
        }
    }
}
