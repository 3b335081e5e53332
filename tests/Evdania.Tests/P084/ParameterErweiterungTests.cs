using System;
using System.IO;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.Net;
using Evdania.Extran.Simulation;
using Xunit;

namespace Evdania.Tests.P084
{
    public class ParameterErweiterungTests
    {
        /// <summary>
        /// The extension file beside a parameter file sets only the values it names.
        /// </summary>
        [Fact]
        public void ErweiterungsdateiSetztNurDieGenanntenWerte()
        {
            string parameterdatei = Path.Combine(Path.GetTempPath(), "p084_" + Guid.NewGuid().ToString("N") + ".par");
            File.WriteAllText(parameterdatei + ".xml",
                "<ExtranParameterErweiterung><RoutingModell>KinematischeWelle</RoutingModell><CourantFaktor>0.5</CourantFaktor></ExtranParameterErweiterung>");
            var system = new ExtranSystem();
            var par = system.CreateEntity<ExtranParametersatzDO>();
            par.Dateiname = parameterdatei;
            par.RoutingModell = ERoutingModell.DynamischeWelle;
            par.GueteSimulation = true;

            new ImportExtParExtension(par).Read();

            Assert.Equal(ERoutingModell.KinematischeWelle, par.RoutingModell);
            Assert.Equal(0.5, par.CourantFaktor);
            Assert.True(par.GueteSimulation);
        }
    }
}
