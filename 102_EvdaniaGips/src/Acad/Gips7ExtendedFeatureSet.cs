using System.Collections.Generic;

namespace Evdania.Gips.Acad
{
    /// <summary>
    /// Klasse hält die Liste der erweiterten GIPS7-Funktionen welche nur in der Ribbonbar enthalten sind.
    /// Wird für das Umschalten zwischen dem Editor und Auskunftsmodus benutzt.
    /// Zur Integration von GIPS im AutoCAD wird das Menü verwendet. Dort
    /// können einzelne Funktionen per Script deaktiviert werden. Für die 
    /// Deaktivierung von Funktionen in GIPS gibt es das Aktionsmanagement. Standardmäßig
    /// werden die erweiterten Funktionen in der Auskunft abgeschaltet.
    /// </summary>
    public class Gips7ExtendedFeatureSet
    {
        /// <summary>
        /// Trennzeichen, um Hierarchieebenen zu kennzeichnen
        /// </summary>
        public static char LevelSeperator = '$';
        /// <summary>
        /// Filled once by the static constructor; callers get this same list, so changes they make
        /// affect every later caller.
        /// </summary>
        private static readonly List<string> _extendedFeatureSet;

        /// <summary>
        /// Liefert die Liste der erweiterten GIPS7-Funktionen 
        /// </summary>
        /// <returns> Die Liste der erweiterten GIPS7-Funktionen</returns>
        public static List<string> GetExtendedFeatureSet()
        {
            return _extendedFeatureSet;
        }

        /// <summary>
        /// Each entry is a menu path whose levels are joined by LevelSeperator, e.g.
        /// "Projekt$Import$ISYBAU XML Leitungsdaten...".
        /// </summary>
        static Gips7ExtendedFeatureSet()
        {
            List<string> extGips7 = new List<string>();
            extGips7.Add("Flächenobjekte");
            extGips7.Add("Assistenten");
            extGips7.Add("Höhenmodell");
            extGips7.Add("Netzansicht" + LevelSeperator + "LZ-Ergebnisse" + LevelSeperator + "Überstau-Themenplan...");
            extGips7.Add("Netzansicht" + LevelSeperator + "LZ-Ergebnisse" + LevelSeperator +  "Einstau-Themenplan...");
            extGips7.Add("Netzansicht" + LevelSeperator + "Hydraul. Zustandsklassifizierung" + LevelSeperator + "Generieren...");
            extGips7.Add("Netzansicht" + LevelSeperator + "Sich durchdringende Haltungen suchen...");

            // An entry ending in "--" names a separator line in that menu so it is switched off
            // along with the functions around it.
            extGips7.Add("Sonstiges" + LevelSeperator + "--");
            extGips7.Add("Sonstiges" + LevelSeperator + "Onlinedienste");
            extGips7.Add("Sonstiges" + LevelSeperator + "ISYBAU Anschlusspunkt");
            extGips7.Add("Sonstiges" + LevelSeperator + "ISYBAU Bauwerk");
            extGips7.Add("Sonstiges" + LevelSeperator + "ISYBAU Leitung");

            extGips7.Add("Projekt" + LevelSeperator + "Import" + LevelSeperator + "ISYBAU XML Leitungsdaten...");
            extGips7.Add("Projekt" + LevelSeperator + "Export" + LevelSeperator + "--");
            extGips7.Add("Projekt" + LevelSeperator + "Export" + LevelSeperator + "ISYBAU 2006 Leitungsdaten...");
            extGips7.Add("Projekt" + LevelSeperator + "Export" + LevelSeperator + "ISYBAU 2006 Netzdaten...");
            extGips7.Add("Projekt" + LevelSeperator + "Export" + LevelSeperator + "ISYBAU 2013 Leitungsdaten...");
            extGips7.Add("Projekt" + LevelSeperator + "Export" + LevelSeperator + "ISYBAU 2013 Netzdaten...");
            extGips7.Add("Projekt" + LevelSeperator + "Export" + LevelSeperator + "ISYBAU 2017 Netzdaten...");
            extGips7.Add("Projekt" + LevelSeperator + "Export" + LevelSeperator + "ISYBAU '96 K...");
            _extendedFeatureSet = extGips7;

        }
    }
}
