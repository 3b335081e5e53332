using System.Xml.Serialization;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// A window of the project settings (base of TypDiagramm); its generated code is missing.
    /// Members as the callers use them.
    /// </summary>
    public class TypFenster
    {
        [XmlAttribute]
        public string Name { get; set; }
    }
}
