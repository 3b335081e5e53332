using System;

namespace Evdania.Gips
{
    /// <summary>
    /// Exception für Fälle, in denen versucht wird eine Entwässerungshaltung zu löschen, die noch eine Polyline als Teilhaltung benutzt.
    /// </summary>
    public class PolylineInUseException : Exception
    {

        /// <summary>
        /// Rueckgabewert für Fehlermeldung 
        /// </summary>
        public static string Meldung
        {
            // The message comes from the localized resources, so its text follows the UI culture
            // at the time it is read.
            get => Properties.Resources.PolylinieWirdVerwendet;
        }

        /// <summary>
        /// Konstuktor 
        /// </summary>
        /// <param name="meldung">Nachricht die beim Exception ankommt</param>
        public PolylineInUseException(string meldung)
            : base(meldung)
        { }

        /// <summary>
        /// Konstruktor 2
        /// </summary>
        public PolylineInUseException()
            : base(PolylineInUseException.Meldung)
        { 
        }
    }
}
