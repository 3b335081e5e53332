using System.Configuration;
using System.IO;
using System.Reflection;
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
        public int GeheZuDocScale { get; set; } = 9;

        public ProduktabhaengigeEinstellung()
        {
        }

        /// <summary>
        /// Die Vorgaben für ein Produkt, gespeichert in die Datei des Benutzers (wie CreateFromConfig sie benennt).
        /// </summary>
        public ProduktabhaengigeEinstellung(string produkt, ProduktabhaengigeEinstellung defaults)
        {
            foreach (PropertyInfo property in typeof(ProduktabhaengigeEinstellung).GetProperties())
            {
                if (property.CanWrite)
                    property.SetValue(this, property.GetValue(defaults));
            }
            Dateiname = Path.Combine(HelperClassGeneral.GetLocalApplicationPath(), produkt + ".Einstellungen.xml");
        }

        /// <summary>
        /// Liest die gespeicherten Einstellungen des Produkts wie CreateFromConfig; gibt es keine oder lassen sie sich
        /// nicht lesen, bleibt einstellung null und exception nennt den Grund.
        /// </summary>
        public static void Load(string produkt, out ProduktabhaengigeEinstellung einstellung, out System.Exception exception)
        {
            einstellung = null;
            exception = null;
            try
            {
                einstellung = CreateFromConfig(HelperClassGeneral.GetLocalApplicationPath(), HelperClassGeneral.GetCommonApplicationPath(), produkt, HelperClassGeneral.GetConfigFilePath(), null);
            }
            catch (System.Exception ex)
            {
                exception = ex;
            }
        }

        /// <summary>
        /// Liest die Einstellungen des Produkts: die des Benutzers (lokale Anwendungsdaten), sonst die für alle Benutzer
        /// (gemeinsame Anwendungsdaten), sonst die mit dem Programm gelieferten (Konfigurationsordner); gibt es keine,
        /// gelten die Vorgaben. Gespeichert wird in die Datei des Benutzers.
        /// </summary>
        public static ProduktabhaengigeEinstellung CreateFromConfig(string localAppPath, string commonAppPath, string produkt, string configPath, ProduktabhaengigeEinstellung defaults)
        {
            string name = produkt + ".Einstellungen.xml";
            string dateiname = Path.Combine(localAppPath, name);
            ProduktabhaengigeEinstellung result = null;
            foreach (string ordner in new[] { localAppPath, commonAppPath, configPath })
            {
                string datei = ordner == null ? null : Path.Combine(ordner, name);
                if (datei != null && File.Exists(datei))
                {
                    using (StreamReader reader = new StreamReader(datei))
                        result = (ProduktabhaengigeEinstellung)new XmlSerializer(typeof(ProduktabhaengigeEinstellung)).Deserialize(reader);
                    break;
                }
            }
            if (result == null)
            {
                result = (ProduktabhaengigeEinstellung)(defaults ?? throw new FileNotFoundException(name)).MemberwiseClone();
            }
            result.Dateiname = dateiname;
            return result;
        }

        /// <summary>
        /// Die Vorgaben eines Produkts aus seinen Programmeinstellungen: je Einstellung der Wert unter "Default" + Name
        /// oder unter dem Namen selbst, sofern das Produkt ihn führt.
        /// </summary>
        public static ProduktabhaengigeEinstellung GetDefaults(ApplicationSettingsBase settings)
        {
            ProduktabhaengigeEinstellung result = new ProduktabhaengigeEinstellung();
            foreach (PropertyInfo property in typeof(ProduktabhaengigeEinstellung).GetProperties())
            {
                if (!property.CanWrite || property.Name == nameof(Dateiname))
                    continue;
                SettingsProperty setting = settings.Properties["Default" + property.Name] ?? settings.Properties[property.Name];
                if (setting != null && property.PropertyType.IsAssignableFrom(setting.PropertyType))
                    property.SetValue(result, settings[setting.Name]);
            }
            return result;
        }

        public void Save()
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(Dateiname));
            Directory.CreateDirectory(folder);
            using (StreamWriter writer = new StreamWriter(Dateiname))
                new XmlSerializer(typeof(ProduktabhaengigeEinstellung)).Serialize(writer, this);
        }
    }
}
