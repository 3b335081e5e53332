using System;
using Evdania.ProgramManagement.Properties;

namespace Evdania.ProgramManagement
{
    /// <summary>
    /// Fehler "Demo Einstellung wurde überschritten"
    /// </summary>
    public class EvdaniaDemoException : Exception
    {
        /// <summary>
        /// Initialisierung der Klasse Evdania.ProgramManagement.EvdaniaDemoException 
        /// <param name="iCount">Anzahl</param>
        /// </summary>
        public EvdaniaDemoException(int iCount)
                : base(FormatMessageString(iCount))
        {
        }

        /// <summary>
        /// The resource text takes the fixed DEMOLIMIT as placeholder {0} and the passed count as
        /// {1}, so the argument order here must match the resource string.
        /// </summary>
        private static string FormatMessageString(int iCount)
        {
            return string.Format(Resources.DemoAnzahlUeberschritten, LizenzManager.DEMOLIMIT, iCount);
        }
    }
}
