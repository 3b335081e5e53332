using System;
using System.IO;
using Evdania.Extran.Data.DataObjects;
using Extran.Data.Control;
using Xunit;

namespace Evdania.Tests.P072
{
    [Collection("EvdaniaSystem.MessageReceiver")]
    public class ControlExtTests
    {
        [Fact]
        public void ControlExt_mit_einem_Mess_und_einem_Steuerelement_wird_in_den_Parametersatz_gelesen()
        {
            string datei = Path.Combine(Path.GetTempPath(), "p072-" + Guid.NewGuid().ToString("N") + ".ext");
            File.WriteAllLines(datei, new[]
            {
                "EVDANIA STEUERUNG EXTRANPARAMETER 8.6",
                "EVDANIA CONTROL STEUERPARAMETER",
                "ctl_lesen",
                "ctl_schreiben",
                "/tmp/ctl/CtlExtran.exe",
                "steuerung.xml",
                "",
                "   60",
                "",
                "1",
                "Anzahl Messelemente Anzahl Steuerelemente",
                "    1     1",
                "Namen der Messelemente",
                "R1".PadRight(30) + "  4 PT15M",
                "Steuerorganfreigabe Name Typ Aenderungsmass",
                " 1 " + "P1".PadRight(30) + "  1 " + "      0.25",
            });
            var system = new ExtranSystem();
            system.CreateEntity<PumpeDO>().Name = "P1";
            var extpar = system.CreateEntity<ExtranParametersatzDO>();

            var import = new ImportControlExt(datei, true, system, extpar);
            import.Read();

            Assert.False(import.HatFehler);
            Assert.False(File.Exists(datei));
            ControlExtranParametersatzDO control = extpar.ControlParameter;
            Assert.Equal("ctl_lesen", control.NamedPipeLesen);
            Assert.Equal("ctl_schreiben", control.NamedPipeSchreiben);
            Assert.Equal("/tmp/ctl", control.Path2Control);
            Assert.Equal(60, control.LaengeZeitschritt);
            Assert.True(control.Detailausgabe);
            ControlMesselementDO mess = Assert.Single(control.ListeMesselemente);
            Assert.Equal("R1", mess.Name);
            Assert.Equal(ControlMesselementDO.ETypControlMesselement.Niederschlag, mess.Typ);
            Assert.Equal(TimeSpan.FromMinutes(15), mess.Zeitversatz);
            ControlSteuerelementDO steuer = Assert.Single(control.ListeSteuerelemente);
            Assert.Equal("P1", steuer.Name);
            Assert.Equal(ControlSteuerelementDO.ETypControlSteuerelement.Pumpe, steuer.Typ);
            Assert.False(steuer.SollwertIgnorieren);
            Assert.Equal(0.25, steuer.Aenderungsmass);
        }
    }
}
