/*
 * Adds an integer Transporttyp, which XmlSerializer writes as the transporttyp attribute.
 */
using System.Xml.Serialization;

namespace evdania.Control.Core.Kosim_Model;

public class TransportKosim : KosimElement
{
    [XmlAttribute("transporttyp", Type = typeof(int))]
    public int Transporttyp { get; set; }
}
