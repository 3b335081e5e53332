using System.Diagnostics;

namespace Evdania.Acad.Std
{
    /// <summary>
    /// Trace output of the CAD plug-ins (written from its callers in 119: the result readers and the
    /// drawing reactor), handed on to the .NET trace listeners, and messages on the command line.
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
            Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument?.Editor.WriteMessage(message);
        }
    }
}
