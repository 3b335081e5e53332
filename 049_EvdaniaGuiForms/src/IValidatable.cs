namespace Evdania.Gui.Forms
{
    /// <summary>
    /// Interface, um die Nachricht zu bekommen, dass das Control jetzt auf Gültigkeit geprüft werden muss.
    /// </summary>
    /// <remarks>Änderung needed für Mehrfachzuweisung</remarks>
    public interface IValidatable
    {
        /// <summary>
        /// Prüft das logical Tree darunter auf ungültige Daten, ErrorProvider muss dann so gesetzt sein, dass Einträge ungültig sind.
        /// </summary>
        void Validate();
    }
}
