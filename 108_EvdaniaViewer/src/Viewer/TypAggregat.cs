namespace Evdania.Viewer.Viewer {
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3038")]
    public enum TypAggregat {
        
        Sum,
        
        Average,
        
        NoAggregation,
    }
}
