using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Evdania.Gui.Controls
{

    [GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://tempuri.org/EvdaniaProduktEinstellung.xsd")]
    public enum EPlanungsstatusProdukteinstellung {
        
        /// <remarks/>
        KeineAngabe,
        
        /// <remarks/>
        Vorhanden,
        
        /// <remarks/>
        Geplant,
        
        /// <remarks/>
        Fiktiv,
        
        /// <remarks/>
        AusserBetrieb,
        
        /// <remarks/>
        Verfuellt,
    }
}
