using Evdania.Gips.DB.MAPPING.Gips;
using Evdania.Gips.Forms;

namespace Evdania.Gips
{
    /// <summary>
    /// Each page can veto navigation; returning false keeps the dialog on the current page.
    /// </summary>
    internal interface IKonfigurationsAssistentPage
    {
        /// <summary>
        /// WIrd aufgerufen, bevor auf die vorherige Seite im Dialog gewechselt wird.
        /// Implementierer ist für Vorbereiten der Seite für das anzeigen
        /// der vorherigen Seite verantwortlich.
        /// </summary>
        /// <returns><code>true</code>, falls im Konfigurationsverwaltung auf die vorherige Seite navigiert werden soll</returns>
        bool RequestPreviousPageFreigabe();

        /// <summary>
        /// WIrd aufgerufen, bevor auf die nächste Seite im Dialog gewechselt wird.
        /// Bevor die Seite angezeigt wird, soll der Implementar bereits die nächste
        /// Seite (.Next), anzeigevorbereiten.
        /// Implementierer ist für Vorbereiten der Seite für das anzeigen
        /// der vorherigen Seite verantwortlich.
        /// </summary>
        /// <returns><code>true</code>, falls im Konfigurationsverwaltung auf die nächste Seite navigiert werden soll</returns>
        bool RequestNextPageFreigabe();
    }
}
