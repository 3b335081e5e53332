using System.IO;
using System.Xml.Serialization;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Product-dependent settings (web proxy, network view), kept as XML in one file per product.
    /// Members as the settings pages of this part use them.
    /// </summary>
    public class ProduktabhaengigeEinstellung
    {
        /// <summary>The file that Save writes; not stored itself.</summary>
        [XmlIgnore]
        public string Dateiname { get; set; }

        public bool UseWebProxy { get; set; }
        public bool WebProxyAuthent { get; set; }
        public string WebProxyAddress { get; set; } = string.Empty;
        public string WebProxyPort { get; set; } = string.Empty;
        public string WebProxyUser { get; set; } = string.Empty;
        public string WebProxyPwd { get; set; } = string.Empty;

        /// <summary>Zoom scale when the network view goes to a found object.</summary>
        public int GeheZuDocScale { get; set; }

        public void Save()
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(Dateiname));
            Directory.CreateDirectory(folder);
            using (StreamWriter writer = new StreamWriter(Dateiname))
                new XmlSerializer(typeof(ProduktabhaengigeEinstellung)).Serialize(writer, this);
        }
    }
}
