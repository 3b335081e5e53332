using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace DotSpatial.Plugins.WFSClient
{
    /// <summary>
    /// Vorgegebene WFS-Dienste, wie sie config\SchemaVorgabeWFSDienste.xml aufführt.
    /// </summary>
    [XmlRoot("WFSDienstVorgaben")]
    public class WFSDienstVorgaben
    {
        [XmlElement("WFSDienst")]
        public List<WFSDienstVorgabenWFSDienst> WFSDienst { get; set; } = new List<WFSDienstVorgabenWFSDienst>();

        public static WFSDienstVorgaben LoadFromFile(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
            {
                return (WFSDienstVorgaben)new XmlSerializer(typeof(WFSDienstVorgaben)).Deserialize(stream);
            }
        }
    }

    /// <summary>
    /// Ein vorgegebener WFS-Dienst: Name, Adresse, Datenschutzhinweis und Info-Seite.
    /// </summary>
    public class WFSDienstVorgabenWFSDienst
    {
        [XmlAttribute] public string name { get; set; }
        [XmlAttribute] public string uri { get; set; }
        [XmlAttribute] public string dsgvouri { get; set; }
        [XmlAttribute] public string infouri { get; set; }
    }
}
