using System;

namespace Evdania.Email
{
    /// <summary>
    /// Fehler beim Übergeben einer E-Mail an den Standard-E-Mail-Client; die Meldung wird dem Benutzer angezeigt.
    /// </summary>
    public class EvdaniaMAPIException : Exception
    {
        public EvdaniaMAPIException(string message) : base(message)
        {
        }
    }
}
