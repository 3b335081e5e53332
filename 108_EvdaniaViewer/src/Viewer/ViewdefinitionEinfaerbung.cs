namespace Evdania.Viewer.Viewer {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum ViewdefinitionEinfaerbungObjekttyp {
        
        /// <remarks/>
        Kante,
        
        /// <remarks/>
        Knoten,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    public enum TypStandardansicht {
        
        /// <remarks/>
        Tabelle,
        
        /// <remarks/>
        Formular,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum TypTabelleObjekttyp {
        
        /// <remarks/>
        Kante,
        
        /// <remarks/>
        Knoten,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum TypAddonArt {
        
        /// <remarks/>
        Import,
        
        /// <remarks/>
        Export,
        
        /// <remarks/>
        Extras,
        
        /// <remarks/>
        Tools,
        
        /// <remarks/>
        Update,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    public enum TypEnumChartType {
        
        /// <remarks/>
        DateTime,
        
        /// <remarks/>
        Double,
        
        /// <remarks/>
        Rain,
        
        /// <remarks/>
        Sum,
        
        /// <remarks/>
        VolumenSekunde,
        
        /// <remarks/>
        VolumenMinute,
        
        /// <remarks/>
        Step,
        
        /// <remarks/>
        Profilbreite,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    public enum TypProdukt {
        
        /// <remarks/>
        EXTRAN,
        
        /// <remarks/>
        HYSTEM,
        
        /// <remarks/>
        ZEBEV,
        
        /// <remarks/>
        VOLUME,
        
        /// <remarks/>
        LANGZEIT,
        
        /// <remarks/>
        KOSIM,
        
        /// <remarks/>
        KANALNETZ,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("HE-MODELL")]
        HEMODELL,
        
        /// <remarks/>
        Default,
        
        /// <remarks/>
        MESSDATEN,
    }
}
