using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Evdania.Viewer.Core.Report
{
    /// <summary>
    /// Ein zeilenweiser Berichtsabschnitt: Zeilen aus Beschriftung, Inhalt (SQL) und nachgestelltem Text,
    /// mit gemeinsamen Breiten von Beschriftung und Inhalt.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class BerichtAbschnittZeilenweise
    {
        public BerichtAbschnittZeilenweise()
        {
            Zeile = new List<BerichtAbschnittZeilenweiseZeile>();
        }

        [XmlElement("Zeile")]
        public List<BerichtAbschnittZeilenweiseZeile> Zeile { get; set; }

        /// <summary>Breite der Beschriftungen mit Einheit (z. B. "4cm"); null: automatisch.</summary>
        [XmlAttribute]
        public string BreiteBeschriftung { get; set; }

        /// <summary>Breite der Inhalte mit Einheit; null: automatisch.</summary>
        [XmlAttribute]
        public string BreiteInhalt { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool RechtsbündigInhalt { get; set; }
    }

    /// <summary>
    /// Eine Zeile eines zeilenweisen Abschnitts; SQLVisible (mit @1 für die Variable des Unterabschnitts)
    /// entscheidet, ob sie gedruckt wird.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class BerichtAbschnittZeilenweiseZeile : TypZeile
    {
        [XmlAttribute]
        public string SQLVisible { get; set; }

        [XmlIgnore]
        public bool SQLVisibleSpecified
        {
            get { return SQLVisible != null; }
        }
    }

    /// <summary>
    /// Satz einer Zeile: als eigene Zeile (Standard), als Überschrift oder im Fließtext hinter der vorigen (Fließobj).
    /// </summary>
    public enum TypZeileFormat
    {
        Überschrift,

        Standard,

        Fließobj
    }

    /// <summary>
    /// Die zweite Abfrage eines Diagrammabschnitts (z. B. Überdeckungen der Kanten) mit eigenem Anzeigenamen.
    /// </summary>
    public class BerichtAbschnittAbfrage2
    {
        [XmlAttribute]
        public string DisplayName { get; set; }

        [XmlText]
        public string Value { get; set; }
    }
}
