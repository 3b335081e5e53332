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

        // Position and size of the window, as 108's generated copy of this class (ProjektEinstellungen/TypFenster.cs) holds them.
        [XmlAttribute]
        public int X { get; set; }

        [XmlAttribute]
        public int Y { get; set; }

        [XmlAttribute]
        public int Height { get; set; }

        [XmlAttribute]
        public int Width { get; set; }
    }
}
