using System;
using System.IO;
using Evdania.VerteiltesRechnen.Control;
using Xunit;

namespace Evdania.Tests.P066
{
    public class ControlParameterTests
    {
        private const string Steuerung = @"<?xml version=""1.0"" encoding=""utf-8""?>
<ControlParameter Version=""2.7"">
  <Allgemeines Steuerungszeitschrittlaenge=""300"" />
  <Regelinterpreter UndAlgorithmus=""Minimum"" Defuzzifizierung=""Schwerpunktmethode"">
    <Elemente>
      <Elementgruppe Name=""Gruppe_001"">
        <Element Name=""W1"">
          <Messelement Typ=""AllgemeinesMessgerät"" Maximum=""5"" {0} />
          <Bereich Name=""hoch"" X1=""1"" X2=""2"" X3=""5"" X4=""5"" />
        </Element>
        <Element Name=""S1"">
          <Steuerelement Maximum=""100"" Standardwert=""10"" />
          <Bereich Name=""auf"" X1=""80"" X2=""100"" X3=""100"" X4=""100"" />
        </Element>
      </Elementgruppe>
    </Elemente>
    <Regelpakete>
      <Regelpaket Name=""Standard"">
        <Regelgruppe Name=""Gruppe_1"">
          <Regel Name=""R1"">
            <Bedingung Element=""W1"" Bereich=""hoch"" />
            <Zuweisung Element=""S1"" Bereich=""auf"" />
          </Regel>
        </Regelgruppe>
      </Regelpaket>
    </Regelpakete>
  </Regelinterpreter>
</ControlParameter>";

        [Fact]
        public void AMeasurementFromAnExternalCsvTravelsWithTheParameterFileAndAMissingOneStopsTheJob()
        {
            string dir = Path.Combine(Path.GetTempPath(), "p066_" + Guid.NewGuid());
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "steuerung.xml");
            File.WriteAllText(file, string.Format(Steuerung, @"ExternerName=""pegel.csv"" SimulationDatenquelle=""Extern_CSV"""));
            try
            {
                var e = Assert.Throws<ErroneousControlParameterException>(() => ControlParameter.GetMoreFiles(file));
                Assert.Contains("pegel.csv", e.Message);

                File.WriteAllText(Path.Combine(dir, "pegel.csv"), "Zeit;Wert\n");
                Assert.Equal(new[] { ("ControlParameter", "pegel.csv") }, ControlParameter.GetMoreFiles(file));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
