using System.Xml.Serialization;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// The line type the network view draws for elements of a planning status (product settings
    /// schema); its generated code is missing. Members as the callers use them.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/EvdaniaProduktEinstellung.xsd")]
    public class TypPlanungsstatusStrichtyp
    {
        [XmlAttribute]
        public EPlanungsstatusProdukteinstellung Planungsstatus { get; set; }

        [XmlAttribute]
        public EStrichtyp Strichtyp { get; set; }
    }
}
