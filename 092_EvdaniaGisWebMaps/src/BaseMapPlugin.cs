using System;
using System.Windows.Forms;

namespace Evdania.Gis.WebMaps
{
    /// <summary>
    /// Hintergrundkarten der Kartenansicht.
    /// </summary>
    public class BaseMapPlugin
    {
        /// <summary>
        /// Zeigt einen Dialog der Hintergrundkarten im Programm an (modal, im Stil des Programms);
        /// ohne Angabe zeigen die Dienste ihre Dialoge selbst.
        /// </summary>
        public static Action<Form> ShowHEForm { get; set; }
    }
}
