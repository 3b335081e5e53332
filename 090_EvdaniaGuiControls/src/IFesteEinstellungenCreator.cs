namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Interface zum Erstellen einer festen Produkteinstellung.
    /// <br/>
    /// Implementierung erzeugt aus der in der Klasse gespeicherten Farb Informationen eine feste Produkteinstellung
    /// </summary>
    public interface IFesteEinstellungenCreator
    {
        /// <summary>
        /// Builds a fixed product setting from the colour data held by the implementing class.
        /// </summary>
        FesteProduktabhaengeEinstellung CreateFesteEinstellung();
    }
}
