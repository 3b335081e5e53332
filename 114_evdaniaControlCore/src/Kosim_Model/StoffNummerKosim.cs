/*
 * Named, numbered entry with comment and unit. XmlSerializer maps Name to the Bezeichnung element
 * and Kommentar to the Beschreibung element.
 */
using System.Xml.Serialization;

namespace evdania.Control.Core.Kosim_Model;

public class StoffNummerKosim : INamedElement, IStoffNummer
{
    [XmlElement("Bezeichnung")]
    public string Name { get; set; }

    [XmlElement("Beschreibung")]
    public string Kommentar { get; set; }

    public bool KannZeitversatz { get; set; }

    public int Nummer { get; set; }
    public string Einheit { get; set; } = string.Empty;
}
