using System;
using System.IO;
using System.Linq;
using Evdania.Gips;
using Xunit;

namespace Evdania.Tests.P081
{
    /// <summary>
    /// The longitudinal section table's column file shipped beside the plug-in, read as GipsLaengsschnittColumnAttributes
    /// reads it (GipsLaengsschnittTabelle.LoadFromFile of config/GipsLaengsschnittTabelleConfigurations.xml).
    /// </summary>
    public class GipsLaengsschnittTabelleTests
    {
        [Fact]
        public void Spaltendatei_gibt_Titel_Einheit_und_nur_angegebene_Nachkommastellen()
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "GipsLaengsschnittTabelleConfigurations.xml");
            GipsLaengsschnittTabelle tabelle = GipsLaengsschnittTabelle.LoadFromFile(file);

            SpalteType sohle = tabelle.Tabelle.Spalte.Single(s => s.Name == "Rohrsohle");
            Assert.Equal("Sohle", sohle.DisplayName);
            Assert.True(sohle.NachkommastellenSpecified);
            Assert.Equal(2, sohle.Nachkommastellen);

            SpalteType fliesszeit = tabelle.Tabelle.Spalte.Single(s => s.Name == "TFliess");
            Assert.Equal("min:s", fliesszeit.Extension);
            Assert.False(fliesszeit.NachkommastellenSpecified);
        }
    }
}
