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
    /// The editor starts a calculation as HE-Simulation.exe beside the program (StarterHeSimulation). For the test a
    /// shell script under its name writes the arguments it gets to a file; the calculation program (106) that the build
    /// puts beside the tests is set aside meanwhile and put back afterwards, so the tests run alone.
    /// </summary>
    [CollectionDefinition("P056", DisableParallelization = true)]
    public class P056Sammlung
    {
    }

    [Collection("P056")]
    public class StarterHeSimulationTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "p056-" + Guid.NewGuid().ToString("N"));
        private readonly string exe = Path.Combine(AssemblyHelper.GetAssemblyDirectory(), "HE-Simulation.exe");

        private readonly string beiseite;

        public StarterHeSimulationTests()
        {
            Directory.CreateDirectory(dir);
            beiseite = Path.Combine(dir, "HE-Simulation.exe");
            if (File.Exists(exe))
            {
                File.Move(exe, beiseite);
            }
        }

        public void Dispose()
        {
            File.Delete(exe);
            if (File.Exists(beiseite))
            {
                File.Move(beiseite, exe);
            }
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

            // The script is put in place by another process (install), so that no handle of this process to the file
            // can be inherited by a child and make starting it fail with "text file busy".
            string skript = Path.Combine(dir, "he-simulation.sh");
            File.WriteAllText(skript, "#!/bin/sh\necho \"$@\" > \"" + Path.Combine(dir, "args.txt") + "\"\n");
            Process.Start("install", "-m 755 \"" + skript + "\" \"" + exe + "\"").WaitForExit();
            Assert.True(new StarterHeSimulation(par, RechenlaufParametersatzDO.EStartTyp.HystemExtran, false).Start());
            Assert.Equal("-modeldb " + system.ModelDatabaseName + " -hys HY1 -ext P1", Argumente());
        }
    }
}
