using System.IO;
using System.Xml.Serialization;

namespace Evdania.HE_Editor.Core.Assistenten.Grobnetz
{
    /// <summary>
    /// Die Einstellungen des Grobnetz-Assistenten, je Projekt als XML in der Variablen "Grobnetz" gespeichert.
    /// </summary>
    public class GrobnetzSettings
    {
        public bool PruefeQuerschnitt { get; set; }
        public bool KurzeZusammenfassen { get; set; }
        public double LaengeSeitlEinmuendung { get; set; }
        public bool SeitlEinmundLoeschen { get; set; }
        public string csv { get; set; }
        public int MaxHaltlaenge1 { get; set; }
        public int MaxHaltlaenge2 { get; set; }
        public double Sohldifferenz { get; set; }
        public bool BauwerkeBehalten { get; set; }
        public bool MesselementeBehalten { get; set; }
        public bool Kanalart { get; set; }
        public bool MaxProfilNutzen { get; set; }
        public double MaxProfil { get; set; }
        public bool Skip3KantenAnKnoten { get; set; }
        public bool MehrAls1AbgehendeHaltung { get; set; }
        public string Gruppe { get; set; }

        public string Serialize()
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(typeof(GrobnetzSettings)).Serialize(writer, this);
                return writer.ToString();
            }
        }

        public static GrobnetzSettings Deserialize(string xml)
        {
            using (var reader = new StringReader(xml))
            {
                return (GrobnetzSettings)new XmlSerializer(typeof(GrobnetzSettings)).Deserialize(reader);
            }
        }
    }
}
