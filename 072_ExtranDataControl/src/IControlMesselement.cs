using System;

namespace Extran.Data.Control
{
    /// <summary>
    /// Messelement der Steuerung: liefert den Messwert zu einem Zeitpunkt.
    /// </summary>
    public interface IControlMesselement
    {
        double GetValue(DateTime time);
    }
}
