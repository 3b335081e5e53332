using System;

namespace Evdania.Basestructures
{
    /// <summary>
    /// Eine Eingabe ist ungültig; die Meldung sagt dem Benutzer, welche.
    /// </summary>
    public class EvdaniaValidationException : Exception
    {
        public EvdaniaValidationException(string message) : base(message)
        {
        }
    }
}
