using System;
using Evdania.ProgramManagement.Properties;

namespace Evdania.ProgramManagement
{
    /// <summary>
    /// Fehlermeldung "Element Limit überschritten"
    /// </summary>
    public class EvdaniaLimitExceededException : Exception
    {
        /// <summary>
        /// Initialisierung von genutzter elemente 
        /// </summary>
        /// <param name="iCount">Anzahl von genutzte elemente</param>
        public EvdaniaLimitExceededException(int iCount) : base(FormatMessageString(LizenzManager.Instance.ElementLimit, iCount))
        {
        }
        /// <summary>
        /// Initialisierung von genutzter elemente un angegebenen limit
        /// </summary>
        /// <param name="iCount">Anzahl von genutzte elemente</param>
        /// <param name="ilimit">angegebenen Anzahl  von elemente</param>
        public EvdaniaLimitExceededException(int iCount,int ilimit) : base(FormatMessageString(ilimit, iCount))
        {
        }
        /// <summary>
        /// Erstellen einer Nachricht mit genutzten und zulängliche anzahl von elemente 
        /// </summary>
        /// <param name="ilimit">Maxanzahl von elemente</param>
        /// <param name="iCount">Anzahl von genutzte elemente</param>
        private static string FormatMessageString(int ilimit, int iCount)
        {
            // The limit is placeholder {0} and the used count is {1}; both constructors pass them
            // in that order, whatever order their own parameters have.
            return string.Format(Resources.ElementLimitUeberschritten, ilimit, iCount);
        }
    }
}
