namespace Evdania.HE_Editor.Core.Datenuebernahme
{
    using System.Collections.Generic;
    using System.Xml;
    using System.Xml.Schema;
    using System.Xml.Serialization;

    /// <summary>
    /// Die Klasse <see cref="UebernahmeAufzaehlungMapping" /> ist für die Verarbeitung von Aufzählungswerten
    /// in der Datenübernahme zuständig. Sie ermöglicht die Abbildung zwischen den Werten in der HEManager-Datenbasis
    /// und den Enumerationen in den jeweiligen Domänen-Classes (z.B. <see cref="Evdania.HE_Editor.DataObjects.Profilart" />).
    /// Zur Persistierung im Mapping-Config-File eines Projektes ist die Klasse <see cref="UebernahmeAufzaehlungMapping" />
    /// <i>XmlSerializable</i> und verfügt über eine einfache Datenstruktur, welche Key-Value-Paare kombiniert.
    /// </summary>
    [System.Serializable]
    public class UebernahmeAufzaehlungMapping : IXmlSerializable
    {
        /// <summary>
        /// Zwischenspeicher der Abbildungspaare, bei welchen der Key der Bezeichner aus der HEManager-Datenbasis
        /// und der Value der Ordinalwert der Enumeration ist.
        /// </summary>
        public Dictionary<string, int> ValuesToEnumerationMembers
        {
            get;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UebernahmeAufzaehlungMapping" /> class.
        /// </summary>
        public UebernahmeAufzaehlungMapping()
        {
            ValuesToEnumerationMembers = new Dictionary<string, int>();
        }

        /// <summary>
        /// XmlSerialization-Interface-Implementierung
        /// </summary>
        /// <returns>XmlSchema-Definitionsobjekt</returns>
        XmlSchema IXmlSerializable.GetSchema() { return null; }

        /// <summary>
        /// Einlesen der Daten aus einem XML
        /// </summary>
        /// <param name="reader">XmlReader-Stream</param>
        public void ReadXml(XmlReader reader)
        {
            // Clearing first makes a repeated read replace the pairs instead of merging them;
            // without it, a key already present would make Add throw.
            ValuesToEnumerationMembers.Clear();
            var serializer = new XmlSerializer(typeof(List<Abbildung>));
            // Steps past the enclosing element's start tag so the serializer sees the list element
            // itself; ReadEndElement below closes that same enclosing element.
            reader.Read();
            var abb = (List<Abbildung>)serializer.Deserialize(reader);
            foreach (var a in abb)
            {
                // Add throws on a duplicate key, so a file naming the same source value twice
                // fails to load instead of keeping one of the two ordinals.
                ValuesToEnumerationMembers.Add(a.Key, a.Value);
            }
            reader.ReadEndElement();
        }

        /// <summary>
        /// Schreiben der Daten in ein XML
        /// </summary>
        /// <param name="writer">XmlWriter-Stream</param>
        public void WriteXml(XmlWriter writer)
        {
            // Dictionary<string,int> cannot be written by XmlSerializer directly, so the pairs are
            // copied into a list of Abbildung structs that can be.
            var abb = new List<Abbildung>(ValuesToEnumerationMembers.Count);
            foreach (var mapping in ValuesToEnumerationMembers)
            {
                abb.Add(new Abbildung(mapping.Key, mapping.Value));
            }
            var serializer = new XmlSerializer(abb.GetType());
            // The list is written inside whatever element the caller has already opened; ReadXml
            // relies on exactly this shape: one wrapper, one list, end tag.
            serializer.Serialize(writer, abb);
        }

        /// <summary>
        /// Abbildungspaar, welches das Mapping von einem Wert in der HEManager-Datenbasis (<see cref="Key" />)
        /// zu dem Ordinalwert der entsprechenden Enumeration aus einer der Domänen-Classes (<see cref="Value" />) kapselt.
        /// </summary>
        [XmlType("Abbildung")]
        public struct Abbildung
        {
            
            /// <summary>
            /// Initializes a new instance of the <see cref="Abbildung" /> struct.
            /// </summary>
            /// <param name="key">Der Wert in der HEManager-Datenbasis, im Allgemeinen ein sog. "Kurzname"</param>
            /// <param name="value">Der Ordinal-Wert der Enumeration in der HE-Editor-Domäne</param>
            public Abbildung(string key, int value) : this()
            {
                Key = key;
                Value = value;
            }

            /// <summary>
            /// Der Wert in der HEManager-Datenbasis, im Allgemeinen ein sog. "Kurzname"
            /// </summary>
            [XmlElement("Key")]
            public string Key { get; set; }
            
            /// <summary>
            /// Der Ordinal-Wert der Enumeration in der HE-Editor-Domäne
            /// </summary>
            [XmlElement("Value")]
            public int Value { get; set; }

        }
        
    }

}
