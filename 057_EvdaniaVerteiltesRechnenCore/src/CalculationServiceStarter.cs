/*
 * Launches the calculation service executable with "--local", taken either from an installation
 * found by the base starter or from beside this assembly, as chosen by the constructor flag.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Evdania.Basestructures;
using Evdania.ProgramManagement;

namespace Evdania.VerteiltesRechnen.Core
{
    internal class CalculationServiceStarter : StarterEvdaniaProgramm
    {
        private const string Reg = "HYSTEM-EXTRAN";
        private const string Exe = "Evdania.VR.CalculationService.exe";

        private readonly bool _searchExtranInstallation;

        public CalculationServiceStarter(bool searchExtranInstallation)
            : base(Reg, Exe)
        {
            _searchExtranInstallation = searchExtranInstallation;
        }

        /// <summary>
        /// Without installation search the executable is expected next to this assembly, so no
        /// installation check is made and the answer is always true.
        /// </summary>
        public override bool CheckStartable()
        {
            if (_searchExtranInstallation)
            {
                return base.CheckStartable();
            }

            return true;
        }

        /// <summary>
        /// Picks the base version lookup according to the search flag, matching the path choice
        /// made in CheckStartable and Start.
        /// </summary>
        protected override string GetCompatibleVersion()
        {
            if (_searchExtranInstallation)
            {
                return base.GetCompatibleVersionOrHighestInstalledVersion();
            }
            else
            {
                return base.GetCompatibleVersion();
            }
        }

        public override bool Start()
        {
            bool res = false;

            using (Process prOnDevelopment = new Process())
            {
                if (_searchExtranInstallation)
                {
                    // If the check fails, FileName stays empty, Process.Start throws, the catch
                    // swallows it and false is returned.
                    if (this.CheckStartable())
                    {
                        prOnDevelopment.StartInfo.FileName = PathExecutable;
                    }
                }
                else
                {
                    var exe = System.IO.Path.Combine(AssemblyHelper.GetAssemblyDirectory(), Exe);
                    prOnDevelopment.StartInfo.FileName = exe;
                }
                prOnDevelopment.StartInfo.Arguments = "--local";
                prOnDevelopment.StartInfo.CreateNoWindow = true;
                prOnDevelopment.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
                try
                {
                    // res becomes true as soon as the process starts, even if it exits later;
                    // after a fixed half-second pause, Close releases this handle without stopping
                    // the service process.
                    prOnDevelopment.Start();
                    res = true;
                    Thread.Sleep(500);
                    prOnDevelopment.Close();
                }
                catch (Exception)
                {
                    // do nothing
                }
            }

            return res;
        }
    }
}
