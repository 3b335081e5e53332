namespace Evdania.Welcome
{

    public enum ProgramTag {
        Gips,
        HE,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    public enum type {
        
        video,
        
        bitmap,
        
        gif,
    }
}
