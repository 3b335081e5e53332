// Missing from the first commit (in no part), written from their users: the schema types of the longitudinal section
// table's XML file GipsLaengsschnittTabelleConfigurations.xml (GipsLaengsschnittTabelle, read by
// GipsLaengsschnittColumnAttributes): the table holds one Spalte element per column, its attributes the column's
// name (the EGipsLaengsschnittColumns member), display name, long display name, extension, unit and decimal places.
namespace Evdania.Gips
{
    using System.Xml.Serialization;

    /// <summary>Die Tabelle: eine Spalte je Längsschnittspalte.</summary>
    public class TabelleType
    {
        [XmlElement("Spalte")]
        public SpalteType[] Spalte { get; set; }
    }

    /// <summary>Eine Spalte der Längsschnitttabelle.</summary>
    public class SpalteType
    {
        /// <summary>Der Name der Spalte (Name des Werts von EGipsLaengsschnittColumns).</summary>
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string DisplayName { get; set; }

        /// <summary>Die lange Bezeichnung (wenn leer, gilt DisplayName).</summary>
        [XmlAttribute]
        public string DisplayNameLong { get; set; }

        [XmlAttribute]
        public string Extension { get; set; }

        [XmlAttribute]
        public string Unit { get; set; }

        [XmlAttribute]
        public short Nachkommastellen { get; set; }

        [XmlIgnore]
        public bool NachkommastellenSpecified { get; set; }
    }
}
