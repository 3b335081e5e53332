using System;
using System.IO;

namespace Evdania.Extran.Data.ExtranIO
{
    /// <summary>
    /// Protokoll der gekoppelten 1D/2D-Simulation (BelsaRix, 095's Kopplungsmodul): die Meldungen gehen
    /// über 041's Log in die Datei Extran2D.log im Temp-Ordner.
    /// </summary>
    public static class LoggerForExtran2D
    {
        private static bool initialisiert;

        public static void InitLogForExtran2DSimulation()
        {
            if (initialisiert)
            {
                return;
            }
            initialisiert = true;
            IO.Logger.Logger.AddFile(Path.Combine(Path.GetTempPath(), "Extran2D.log"));
        }

        public static void Log(string message)
        {
            IO.Logger.Log.Message(message);
        }
    }
}
