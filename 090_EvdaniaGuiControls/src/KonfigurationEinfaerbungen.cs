using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Die gespeicherten Einfärbungen je Viewmodus (EinfaerbenEinstellungen.config.xml). Die aus dem Schema erzeugten
    /// Klassen fehlen; geschrieben mit den Mitgliedern, die EinstellungenEinfaerben nutzt. Eine Bedingung führt wie die
    /// Einfärbungen der Ansichtsdefinition (/Viewdefinition/Einfaerbung/Bedingung) Farbe und Wertebereich.
    /// </summary>
    [XmlRoot("Konfiguration", Namespace = "", IsNullable = false)]
    public class KonfigurationEinfaerbungen
    {
        public KonfigurationEinfaerbungenEinfaerbungen Einfaerbungen { get; set; } = new KonfigurationEinfaerbungenEinfaerbungen();

        public static KonfigurationEinfaerbungen LoadFromFile(string fileName)
        {
            using (StreamReader reader = new StreamReader(fileName))
                return (KonfigurationEinfaerbungen)new XmlSerializer(typeof(KonfigurationEinfaerbungen)).Deserialize(reader);
        }

        public void SaveToFile(string fileName)
        {
            using (StreamWriter writer = new StreamWriter(fileName))
                new XmlSerializer(typeof(KonfigurationEinfaerbungen)).Serialize(writer, this);
        }
    }

    [XmlType(AnonymousType = true)]
    public class KonfigurationEinfaerbungenEinfaerbungen
    {
        public KonfigurationEinfaerbungenEinfaerbungenModi Modi { get; set; } = new KonfigurationEinfaerbungenEinfaerbungenModi();
    }

    [XmlType(AnonymousType = true)]
    public class KonfigurationEinfaerbungenEinfaerbungenModi
    {
        [XmlElement("Modus")]
        public List<KonfigurationEinfaerbungenEinfaerbungenModiModus> Modus { get; set; } = new List<KonfigurationEinfaerbungenEinfaerbungenModiModus>();
    }

    [XmlType(AnonymousType = true)]
    public class KonfigurationEinfaerbungenEinfaerbungenModiModus
    {
        [XmlAttribute]
        public string name { get; set; }

        [XmlElement("Einfaerbung")]
        public List<KonfigurationEinfaerbungenEinfaerbungenModiModusEinfaerbung> Einfaerbung { get; set; } = new List<KonfigurationEinfaerbungenEinfaerbungenModiModusEinfaerbung>();
    }

    [XmlType(AnonymousType = true)]
    public class KonfigurationEinfaerbungenEinfaerbungenModiModusEinfaerbung
    {
        [XmlAttribute]
        public string Objekttyp { get; set; }

        [XmlAttribute]
        public string DisplayName { get; set; }

        [XmlAttribute]
        public string InternerName { get; set; }

        [XmlElement("Bedingung")]
        public List<KonfigurationEinfaerbungenEinfaerbungenModiModusEinfaerbungBedingung> Bedingung { get; set; } = new List<KonfigurationEinfaerbungenEinfaerbungenModiModusEinfaerbungBedingung>();
    }

    /// <summary>
    /// Farbe (R, G, B) der Werte von Von bis Bis.
    /// </summary>
    [XmlType(AnonymousType = true)]
    public class KonfigurationEinfaerbungenEinfaerbungenModiModusEinfaerbungBedingung
    {
        [XmlAttribute]
        public short R { get; set; }

        [XmlAttribute]
        public short G { get; set; }

        [XmlAttribute]
        public short B { get; set; }

        [XmlAttribute]
        public double Von { get; set; }

        [XmlAttribute]
        public double Bis { get; set; }
    }
}
