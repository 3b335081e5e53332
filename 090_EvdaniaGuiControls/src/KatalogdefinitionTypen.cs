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

        /// <summary>The display name of the enum itself (080's structure editor heads a column with it).</summary>
        [XmlAttribute]
        public string DisplayName { get; set; }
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
    public class KatalogdefinitionTabelle : TypTabelle
    {
        /// <summary>The class whose table opens as the child table of a row.</summary>
        [XmlAttribute]
        public string Detail { get; set; }

        /// <summary>Only objects of exactly this class, not of derived classes.</summary>
        [XmlAttribute]
        public bool TypeOnlyRestriction { get; set; }

        [XmlAttribute]
        public bool ShowState { get; set; }

        [XmlAttribute]
        public bool ShowObjectType { get; set; }
    }

    /// <summary>A table of the catalogue: the class it shows and its columns in order.</summary>
    [XmlType(Namespace = "http://tempuri.org/HE-GUI-Katalog.xsd")]
    public class TypTabelle
    {
        [XmlElement("Spalte")]
        public List<TypSpalte> Spalte { get; set; } = new List<TypSpalte>();

        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>The title of the table's window.</summary>
        [XmlAttribute]
        public string DisplayName { get; set; }
    }

    /// <summary>A column of a catalogue table: the property it shows, its caption, format and where it is shown.</summary>
    [XmlType(Namespace = "http://tempuri.org/HE-GUI-Katalog.xsd")]
    public class TypSpalte
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string DisplayName { get; set; }

        [XmlAttribute]
        public string FormatString { get; set; }

        [XmlAttribute]
        public bool Visible { get; set; } = true;

        [XmlAttribute]
        public bool InternalUse { get; set; }

        [XmlAttribute]
        public bool IsColor { get; set; }

        [XmlAttribute]
        public bool HEEditorVisible { get; set; } = true;

        [XmlAttribute]
        public bool HEEditorEditable { get; set; } = true;

        [XmlAttribute]
        public bool GipsVisible { get; set; } = true;

        [XmlAttribute]
        public bool FogProVisible { get; set; } = true;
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
