using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using Evdania.Gui.Controls;
using Xunit;

namespace Evdania.Tests.P085
{
    /// <summary>The net view's colours in the viewer's settings (085 Settings), as the map reads them (090 FesteProduktabhaengeEinstellung).</summary>
    [Collection("P056")]
    public class KartenFarbenTests
    {
        private static ApplicationSettingsBase Einstellungen() =>
            (ApplicationSettingsBase)Activator.CreateInstance(typeof(Evdania.Viewer.Core.Properties.Settings), true);

        // The first start saves the settings while they load; the next start reads the pipes' and manholes' colours
        // (Mono wrote every setting still at its default as an empty value: Color.Empty, the map drew no colour).
        [Fact]
        public void Farben_des_ersten_Starts_werden_beim_naechsten_Start_gelesen()
        {
            // A first start: user settings in a folder of their own (the test processes share one file, which earlier runs wrote).
            string xdg = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
            string dir = Path.Combine(Path.GetTempPath(), "p085-farben-" + Guid.NewGuid().ToString("N"));
            try
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
                Assert.False(((Evdania.Viewer.Core.Properties.Settings)Einstellungen()).FirstTime);

                var farben = new FesteProduktabhaengeEinstellung(Einstellungen());

                Assert.Equal(Color.DimGray, farben.getKantenFarbe(true, "Mischwasser"));
                Assert.Equal(Color.Aquamarine, farben.getKnotenFarbe(0));
            }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", xdg);
                if (Directory.Exists(dir))
                    Directory.Delete(dir, true);
            }
        }
    }
}
