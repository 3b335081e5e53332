using System;
using System.Linq;
using System.ServiceProcess;
using System.Threading;

namespace Evdania.VerteiltesRechnen.BerechnungService
{
    internal static class Program
    {
        /// <summary>
        /// Runs as a Windows service; with "--local" (as the client starts it) or "--console" it runs
        /// in the console until Ctrl+C, "--local" in local-only mode.
        /// </summary>
        private static void Main(string[] args)
        {
            Service1 service = new Service1();
            bool local = args.Contains("--local");
            if (local || args.Contains("--console"))
            {
                ManualResetEvent stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                service.StartDebug(local);
                Console.WriteLine("EvdaniaCalculationService läuft, Strg+C beendet ihn.");
                stop.WaitOne();
                service.StopDebug();
            }
            else
            {
                ServiceBase.Run(service);
            }
        }
    }
}
