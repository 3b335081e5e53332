using System.Xml.Serialization;
using System.CodeDom.Compiler;

namespace Evdania.Viewer.Core.Viewer
{
    /// <summary>
    /// Art des Add-on (Client) in Manager bzw. Viewer
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [GeneratedCodeAttribute("System.Xml", "4.8.9037.0")]
    [System.SerializableAttribute()]
    public enum TypAddonArt
    {
        Import,
        Export,
        Extras,
        Tools,
        Update,
        Modellvergleich,
        SetKBS,
        SetHBS
    }
}
