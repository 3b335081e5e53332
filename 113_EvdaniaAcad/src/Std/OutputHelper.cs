using System.Diagnostics;

namespace Evdania.Acad.Std
{
    /// <summary>
    /// Trace output of the CAD plug-ins, the BricsCAD copy of 089's (written from its callers in 118 and the files of 119
    /// it shares: the result readers and the long-term thematic map's data binding), handed on to the .NET trace
    /// listeners, and messages on the command line.
    /// </summary>
    public static class OutputHelper
    {
        public static void TraceError(string source, string message)
        {
            Trace.TraceError(source + ": " + message);
        }

        public static void TraceInfo(string source, string message)
        {
            Trace.TraceInformation(source + ": " + message);
        }

        /// <summary>A message on the active drawing's command line (none without an active drawing).</summary>
        public static void CmdLineMessage(string message)
        {
            Bricscad.ApplicationServices.Application.DocumentManager.MdiActiveDocument?.Editor.WriteMessage(message);
        }
    }
}
