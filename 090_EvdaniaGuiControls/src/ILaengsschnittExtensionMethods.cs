using System.Collections.Generic;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Media;

namespace Evdania.Gui.Controls
{
    public interface ILaengsschnittExtensionMethods
    {
        /// <summary>
        /// Zentrizieren der Kante im Netzansicht, die im Längsschnitt ausgewählt wird
        /// </summary>
        /// <param name="kante">Name der Kante in Netzansicht.</param>
        void PanToKante(string kante);

        /// <summary>
        /// Die Bitmap der Netzansicht, die die Kanten und Knoten enthält, die im Längsschnitt-Control ausgewählt sind.
        /// </summary>
        Task<Bitmap> ExportNetzansichtPfadBitmap(List<string> knoten, List<string> kanten);

        /// <summary>
        /// Liefert den Gesamtquerschnitt für die Kante
        /// </summary>
        /// <param name="kante">Kantenname</param>
        PointCollection GetCrossSection(string kante);

        /// <summary>
        /// Tells whether the cross section of the link is open.
        /// </summary>
        bool IsOpenCrossSection(string kante);
    }
}
