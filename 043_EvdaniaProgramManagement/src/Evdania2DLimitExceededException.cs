using System;
using Evdania.ProgramManagement.Properties;

namespace Evdania.ProgramManagement
{
    /// <summary>
    /// Title: Evdania2DLimitException 
    /// </summary>
    public class Evdania2DLimitExceededException : ApplicationException
    {
        /// <summary>
        /// Initialisierung der benötigten Komponenten
        /// </summary>
        /// <param name="iCount">Anzahl der genutellte elemente</param>
        /// <param name="ilimit">angegebenen Anzahl  von elemente</param>
        public Evdania2DLimitExceededException(int iCount, int ilimit) : base(FormatMessageString(ilimit, iCount))
        {
        }
        /// <summary>
        /// einrichtung der Text Nachricht
        /// </summary>
        /// <param name="ilimit">limit der anzahal der geländeelemente</param>
        /// <param name="iCount">Anzahl der genutellte elemente</param>
        private static string FormatMessageString(int ilimit, int iCount)
        {
            // The parameters are swapped on purpose: the limit goes into {0} and the count into
            // {1} of the 2D demo-mode resource text.
            return string.Format(Resources.Limit2DBerechnungszellenDemoModusUeberschritten, ilimit, iCount);
        }
    }
}
