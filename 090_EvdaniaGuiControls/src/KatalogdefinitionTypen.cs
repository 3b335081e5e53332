using System.Collections.Generic;
using System.Xml.Serialization;
using Evdania.Extran.Database.Coloring;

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

        /// <summary>The group node the table stands under in the table tree.</summary>
        [XmlAttribute]
        public string Gruppierung { get; set; }

        [XmlAttribute]
        public bool HEEditorVisible { get; set; } = true;

        [XmlAttribute]
        public bool GipsVisible { get; set; } = true;

        [XmlAttribute]
        public bool GipsLightVisible { get; set; } = true;

        [XmlAttribute]
        public bool FogProVisible { get; set; } = true;

        /// <summary>Shown in a multiple-assignment tree whatever the mode.</summary>
        [XmlAttribute]
        public bool MehrfachzuweisungVisible { get; set; }

        /// <summary>Opened only as a child table, not listed in the table tree.</summary>
        [XmlAttribute]
        public bool DetailOnly { get; set; }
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
        /// <summary>What the links (pipes and other edges) can be coloured by.</summary>
        [XmlArrayItem("Einfaerben", IsNullable = false)]
        public List<TypEinfaerben> Kanten { get; set; } = new List<TypEinfaerben>();

        /// <summary>What the nodes can be coloured by.</summary>
        [XmlArrayItem("Einfaerben", IsNullable = false)]
        public List<TypEinfaerben> Knoten { get; set; } = new List<TypEinfaerben>();

        [XmlArrayItem("Einfaerben", IsNullable = false)]
        public List<TypEinfaerben> Flaechen { get; set; } = new List<TypEinfaerben>();

        [XmlArrayItem("Einfaerben", IsNullable = false)]
        public List<TypEinfaerben> Einzugsflaechen { get; set; } = new List<TypEinfaerben>();

        [XmlArrayItem("Einfaerben", IsNullable = false)]
        public List<TypEinfaerben> Flurstuecke { get; set; } = new List<TypEinfaerben>();

        [XmlArrayItem("Einfaerben", IsNullable = false)]
        public List<TypEinfaerben> Gruppen { get; set; } = new List<TypEinfaerben>();
    }

    /// <summary>A colouring the network view offers for a kind of object: the class, the value it is coloured
    /// by (a property or a value computed from two) and the kind of its conditions.</summary>
    [XmlType(Namespace = "http://tempuri.org/HE-GUI-Katalog.xsd")]
    public class TypEinfaerben
    {
        [XmlElement("Property", typeof(TypEinfaerbenProperty))]
        [XmlElement("BerechnenAusProperties", typeof(TypBerechnenAusProperties))]
        [XmlElement("BerechnenAusProperty", typeof(TypBerechnenAusProperty))]
        public object Item { get; set; }

        [XmlAttribute]
        public string DisplayName { get; set; }

        [XmlAttribute]
        public string InternerName { get; set; }

        /// <summary>The class of the coloured objects.</summary>
        [XmlAttribute]
        public string Klassenname { get; set; }

        /// <summary>The catalogue enum of the values (conditions of the kind Enum).</summary>
        [XmlAttribute]
        public string Enum { get; set; }

        /// <summary>The class the property refers to (a group, a rain gauge …): coloured by its objects.</summary>
        [XmlAttribute]
        public string ForeignClassName { get; set; }

        [XmlAttribute]
        public TypEinfaerbenTypBedingung TypBedingung { get; set; }

        /// <summary>Offered only with GIPS (the CAD host).</summary>
        [XmlAttribute]
        public bool OnlyGips { get; set; }

        [XmlIgnore]
        public bool IsEnum => TypBedingung == TypEinfaerbenTypBedingung.Enum;

        /// <summary>The condition kind of the colouring: by the objects of the referred class, else by the value kind.</summary>
        public ETypBedingung GetBedingung()
        {
            if (!string.IsNullOrEmpty(ForeignClassName))
                return ETypBedingung.Gruppe;
            switch (TypBedingung)
            {
                case TypEinfaerbenTypBedingung.Enum: return ETypBedingung.Enum;
                case TypEinfaerbenTypBedingung.String60: return ETypBedingung.String;
                case TypEinfaerbenTypBedingung.Boolean: return ETypBedingung.Boolean;
                default: return ETypBedingung.Wertebereich;
            }
        }
    }

    /// <summary>Colouring by the value of a property.</summary>
    [XmlType(Namespace = "http://tempuri.org/HE-GUI-Katalog.xsd")]
    public class TypEinfaerbenProperty
    {
        [XmlAttribute]
        public string PropertyName { get; set; }
    }

    /// <summary>Colouring by a value computed from two properties (<see cref="MathZeichen"/>: + - * /).</summary>
    [XmlType(Namespace = "http://tempuri.org/HE-GUI-Katalog.xsd")]
    public class TypBerechnenAusProperties
    {
        [XmlAttribute]
        public string PropertyName1 { get; set; }

        [XmlAttribute]
        public string PropertyName2 { get; set; }

        [XmlAttribute]
        public string MathZeichen { get; set; }
    }

    /// <summary>Colouring by a value computed from a property and a fixed value (<see cref="MathZeichen"/>: + - * /);
    /// written from its caller, 103's FrmEinfaerben.</summary>
    [XmlType(Namespace = "http://tempuri.org/HE-GUI-Katalog.xsd")]
    public class TypBerechnenAusProperty
    {
        [XmlAttribute]
        public string PropertyName { get; set; }

        [XmlAttribute]
        public string MathZeichen { get; set; }

        [XmlAttribute]
        public double Value { get; set; }
    }

    /// <summary>A predefined time pattern of the catalogue.</summary>
    [XmlType(AnonymousType = true, Namespace = "http://tempuri.org/HE-GUI-Katalog.xsd")]
    public class KatalogdefinitionZeitmuster
    {
    }
}
