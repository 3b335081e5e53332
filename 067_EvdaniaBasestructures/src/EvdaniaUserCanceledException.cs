using System;

namespace Evdania.Basestructures
{
    /// <summary>
    /// Der Benutzer hat einen Vorgang abgebrochen (z. B. den ISYBAU-Import nach einem Schemafehler).
    /// </summary>
    public class EvdaniaUserCanceledException : Exception
    {
    }
}
