using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Evdania.Gis.NeoWMS.Services.NonTiled.WMS
{
    /// <summary>
    /// Vorgegebene WMS-Dienste, wie sie config\SchemaVorgabeWMSDienste.xml aufführt.
    /// </summary>
    [XmlRoot("WMSDienstVorgaben")]
    public class WMSDienstVorgaben
    {
        [XmlElement("WMSDienst")]
        public List<WMSDienstVorgabenWMSDienst> WMSDienst { get; set; } = new List<WMSDienstVorgabenWMSDienst>();

        public static WMSDienstVorgaben LoadFromFile(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
            {
                return (WMSDienstVorgaben)new XmlSerializer(typeof(WMSDienstVorgaben)).Deserialize(stream);
            }
        }
    }

    /// <summary>
    /// Ein vorgegebener WMS-Dienst: Name, Adresse, Datenschutzhinweis, Info-Seite und Quellenangabe
    /// ("{year}" steht für das laufende Jahr).
    /// </summary>
    public class WMSDienstVorgabenWMSDienst
    {
        [XmlAttribute] public string name { get; set; }
        [XmlAttribute] public string uri { get; set; }
        [XmlAttribute] public string dsgvouri { get; set; }
        [XmlAttribute] public string infouri { get; set; }
        [XmlAttribute] public string attribution { get; set; }
    }
}
