using System.Collections.Generic;
using System.Xml.Serialization;

// The element types of the GUI catalogue (HE-GUI-Katalog.xsd) that Katalogdefinition holds; their
// generated code is missing. Members as the callers use them.
namespace Evdania.Gui.Controls
{
    /// <summary>An enum of the catalogue: its type name and the display name of each value.</summary>
    [XmlType(Namespace = "http://tempuri.org/HE-GUI-Katalog.xsd")]
    public class TypEnum
    {
        [XmlElement("Wertepaar")]
        public List<TypEnumWertepaar> Wertepaar { get; set; } = new List<TypEnumWertepaar>();

        [XmlAttribute(DataType = "NMTOKEN")]
        public string Name { get; set; }
    }

    /// <summary>A value of a catalogue enum and its display name.</summary>
    [XmlType(AnonymousType = true, Namespace = "http://tempuri.org/HE-GUI-Katalog.xsd")]
    public class TypEnumWertepaar
    {
        [XmlAttribute]
        public int Wert { get; set; }

        [XmlAttribute]
        public string DisplayName { get; set; }
    }

    /// <summary>A table of the catalogue.</summary>
    [XmlType(AnonymousType = true, Namespace = "http://tempuri.org/HE-GUI-Katalog.xsd")]
    public class KatalogdefinitionTabelle
    {
    }

    /// <summary>The network view part of the catalogue.</summary>
    [XmlType(Namespace = "http://tempuri.org/HE-GUI-Katalog.xsd")]
    public class TypNetzansicht
    {
    }

    /// <summary>A predefined time pattern of the catalogue.</summary>
    [XmlType(AnonymousType = true, Namespace = "http://tempuri.org/HE-GUI-Katalog.xsd")]
    public class KatalogdefinitionZeitmuster
    {
    }
}
