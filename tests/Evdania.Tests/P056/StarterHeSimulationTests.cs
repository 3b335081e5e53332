using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;
using Evdania.HE_Editor.Core;
using Xunit;

namespace Evdania.Tests.P056
{
    /// <summary>
    /// The editor starts a calculation as HE-Simulation.exe beside the program (StarterHeSimulation). The calculation
    /// program is not part of this build: a shell script under its name writes the arguments it gets to a file.
    /// </summary>
    [Collection("EvdaniaSystem.MessageReceiver")]
    public class StarterHeSimulationTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p056-" + Guid.NewGuid().ToString("N"));
        private readonly string exe = Path.Combine(AssemblyHelper.GetAssemblyDirectory(), "HE-Simulation.exe");

        public StarterHeSimulationTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            File.Delete(exe);
            Directory.Delete(dir, true);
        }

        private string Argumente()
        {
            string datei = Path.Combine(dir, "args.txt");
            for (int i = 0; i < 100 && !File.Exists(datei); i++)
            {
                Thread.Sleep(100);
            }
            Thread.Sleep(100);
            return File.ReadAllText(datei).Trim();
        }

        /// <summary>
        /// A combined run (hydrology, then hydraulics) passes the model, the linked hydrology set and the Extran set;
        /// without the program the start fails.
        /// </summary>
        [Fact]
        public void Kombinierter_Lauf_startet_HE_Simulation_mit_Modell_und_beiden_Parametersaetzen()
        {
            ExtranSystem system = P086.ModellJobsTests.Modell();
            system.ModelDatabaseName = Path.Combine(dir, "modell.idbm");
            system.CreateEntity<HystemParametersatzDO>().Name = "HY1";
            ExtranParametersatzDO par = system.CreateEntity<ExtranParametersatzDO>();
            par.Name = "P1";
            par.HystemParametersatz = "HY1";

            Assert.False(new StarterHeSimulation(par, RechenlaufParametersatzDO.EStartTyp.HystemExtran, false).Start());

            File.WriteAllText(exe, "#!/bin/sh\necho \"$@\" > \"" + Path.Combine(dir, "args.txt") + "\"\n");
            Process.Start("chmod", "+x \"" + exe + "\"").WaitForExit();
            Assert.True(new StarterHeSimulation(par, RechenlaufParametersatzDO.EStartTyp.HystemExtran, false).Start());
            Assert.Equal("-modeldb " + system.ModelDatabaseName + " -hys HY1 -ext P1", Argumente());
        }
    }
}
