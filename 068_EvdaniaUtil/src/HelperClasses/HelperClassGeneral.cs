using System;
using System.Text;

namespace Evdania.Util.HelperClasses
{
    /// <summary>
    /// Allgemeine Hilfsmethoden für Berichte und Fehlermeldungen.
    /// </summary>
    public static class HelperClassGeneral
    {
        /// <summary>
        /// Formatiert eine Exception samt inneren Exceptions als Text.
        /// </summary>
        /// <param name="ex">Die Exception.</param>
        /// <param name="mitStackTrace">Stacktrace jeder Exception anfügen.</param>
        /// <param name="mitInnerExceptions">Innere Exceptions anfügen.</param>
        public static string FormatException(Exception ex, bool mitStackTrace = true, bool mitInnerExceptions = true)
        {
            StringBuilder sb = new StringBuilder();
            for (Exception e = ex; e != null; e = mitInnerExceptions ? e.InnerException : null)
            {
                sb.AppendLine(e.GetType().FullName + ": " + e.Message);
                if (mitStackTrace && e.StackTrace != null)
                {
                    sb.AppendLine(e.StackTrace);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Prüft, ob die Umgebungsvariable <paramref name="variable"/> für interne Auswertungen auf <paramref name="wert"/> gesetzt ist.
        /// </summary>
        public static bool CheckEvdaniaIntern(string variable, string wert)
        {
            return Environment.GetEnvironmentVariable(variable) == wert;
        }
    }
}
