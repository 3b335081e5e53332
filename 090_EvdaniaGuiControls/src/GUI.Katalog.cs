using System;
using System.Xml.Serialization;
using System.Windows;

namespace Evdania.Gui.Controls {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/HE-GUI-Katalog.xsd")]
    public enum TypAggregat {
        
        /// <remarks/>
        Ohne,
        
        /// <remarks/>
        Summe,
        
        /// <remarks/>
        Anzahl,
        
        /// <remarks/>
        Minimum,
        
        /// <remarks/>
        Maximum,
        
        /// <remarks/>
        Durchschnitt,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/HE-GUI-Katalog.xsd")]
    public enum TypEinfaerbenTypBedingung {
        
        /// <remarks/>
        Enum,
        
        /// <remarks/>
        Intervall,
        
        /// <remarks/>
        String60,
        
        /// <remarks/>
        Boolean,
    }
}
