using System.Drawing;
using Evdania.Basestructures;

namespace Evdania.Gips.Coloring
{
    /// <summary>
    /// Defininert einen Handler für die Verwendung von Colorisierungen im Gips.
    /// Abgeleitete Klassen definieren die gerenderte Form des Colorisierens.
    /// </summary>
    public interface IGipsColorHandler
    {

        /// <summary>
        /// Öffnet ein Dialog mit dem Benutzer eine Farbausswahl zu treffen.
        /// </summary>
        /// <param name="color"></param>
        EvdaniaColor ShowColorDialog(EvdaniaColor color);

        /// <summary>
        /// Gibt den in der GUI darzustellenden Text für die Farbe zurück.
        /// </summary>
        string GetColorText(Color color);
    }
}
