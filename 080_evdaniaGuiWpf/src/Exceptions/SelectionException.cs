namespace evdania.Gui.Wpf.Exceptions;

using System;




/// <summary>
/// Eine Exception-Klasse zur Signalisierung eines Fehlers bei der Auswahl von Daten.
/// </summary>
public class SelectionException : Exception
{
    /// <summary>
    /// Initialisiert eine neue Instanz der <see cref="SelectionException"/> Klasse
    /// </summary>
    /// <param name="message">Fehlertext</param>
    public SelectionException(string message) : base(message)
    {
    }
}
