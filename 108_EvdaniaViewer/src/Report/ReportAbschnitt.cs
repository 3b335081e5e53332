namespace Evdania.Viewer.Report {
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum BerichtOrientierung {
        
        /// <remarks/>
        Hochformat,
        
        /// <remarks/>
        Querformat,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum BerichtAbschnittOrientierung {
        
        /// <remarks/>
        Hochformat,
        
        /// <remarks/>
        Querformat,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.5420")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
    public enum BerichtAbschnittEnumDisplayMode {
        
        /// <remarks/>
        NurDisplayName,
        
        /// <remarks/>
        WertMitDisplayName,
        
        /// <remarks/>
        NurWert,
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
    public enum TypAuszeichnung {
        
        /// <remarks/>
        Normal,
        
        /// <remarks/>
        Fett,
        
        /// <remarks/>
        Kursiv,
        
        /// <remarks/>
        Unterstrichen,
        
        /// <remarks/>
        FettKursiv,
        
        /// <remarks/>
        Hintergrundfarbe,
        
        /// <remarks/>
        HintergrundfarbeFett,
        
        /// <remarks/>
        FettUnterstrichen,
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
    public enum TypFormat {
        
        /// <remarks/>
        Überschrift,
        
        /// <remarks/>
        Standard,
    }
}
