using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Evdania.Viewer.Core.Report
{
    /// <summary>
    /// Eine Zeile der Spaltenangaben eines Tabellenabschnitts.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class BerichtAbschnittTabelleZeile
    {
        [XmlElement("Spalte")]
        public List<TypSpalte> Spalte { get; set; } = new List<TypSpalte>();
    }

    /// <summary>
    /// Ein Sammelabschnitt: druckt die verwiesenen Abschnitte als Unterabschnitte, einmal je Zeile der Abfrage
    /// EnumSQL (deren erste Spalte die Variable @1 ist) oder ohne sie einmal.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class BerichtSammelabschnitt : IAbschnitt
    {
        [XmlElement("AbschnittRef")]
        public List<BerichtSammelabschnittAbschnittRef> AbschnittRef { get; set; } = new List<BerichtSammelabschnittAbschnittRef>();

        public string EnumSQL { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Bezeichnung { get; set; }

        [XmlAttribute]
        public string Hinweistext { get; set; }

        [XmlAttribute]
        [DefaultValue(true)]
        public bool HatDaten { get; set; } = true;

        [XmlAttribute]
        [DefaultValue(false)]
        public bool HideEmpty { get; set; }

        [XmlAttribute]
        [DefaultValue(true)]
        public bool BedingungShowAbschnittResult { get; set; } = true;

        [XmlAttribute]
        [DefaultValue("")]
        public string InvisibleKlasse { get; set; } = string.Empty;

        [XmlAttribute]
        [DefaultValue(true)]
        public bool Anzeigen { get; set; } = true;

        [XmlAttribute]
        public string RelevanteTabelle { get; set; }

        [XmlAttribute]
        [DefaultValue(TypOrientierung.Hochformat)]
        public TypOrientierung Orientierung { get; set; }
    }

    /// <summary>
    /// Verweis eines Sammelabschnitts auf einen Abschnitt; SQLVisible (mit @1) entscheidet, ob er gedruckt wird.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class BerichtSammelabschnittAbschnittRef
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Abstand { get; set; }

        [XmlAttribute]
        public string SQLVisible { get; set; }

        [XmlIgnore]
        public bool SQLVisibleSpecified
        {
            get { return SQLVisible != null; }
        }
    }

    /// <summary>
    /// Vergleichstoleranz einer Parametergruppe.
    /// </summary>
    public class TypParametergruppeToleranzWertepaar
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public double Vergleichstoleranz { get; set; }
    }
}
