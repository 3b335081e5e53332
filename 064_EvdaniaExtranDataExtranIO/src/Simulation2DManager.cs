/*
 * Starts an external simulator executable from the running assembly's directory, passing it a
 * model database path and a parameter set name. Both values are read in the constructor, and
 * StartSimulation uses those stored values rather than its argument.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Evdania.Basestructures;
using Evdania.Extran.Data.DataObjects;

namespace Evdania.Extran.Data.ExtranIO
{
    public class Simulation2DManager
    {
        private readonly string _modelPath;
        private readonly string _parameterName;

        public Simulation2DManager(Extran2DParametersatzDO parameters)
        {
            _parameterName = parameters.Name;
            _modelPath = parameters.EvdaniaSystem.ModelDatabaseName;
        }

        public void StartSimulation(Extran2DParametersatzDO parameters)
        {
            StartSimulationProcess();
        }

        private void StartSimulationProcess()
        {
            var assemblyPath = Path.Combine(AssemblyHelper.GetAssemblyDirectory(), "BelsaRix.exe");
            // Only the parameter name goes through batch preparation, while the model path is
            // quoted as is.
            var parameterName = CmdLineHelper.PrepareStringForBatch(_parameterName);
            var args = "--modelDbPath \"" + _modelPath +
                       "\" --param \"" + parameterName + "\"";
            // Any UI culture except German, such as fr-FR, adds the English flag.
            if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToLower() != "de")
            {
                args += " --lang en";
            }
            // Returns right after launch without waiting for exit.
            Process.Start(assemblyPath, args);
        }
    }
}
