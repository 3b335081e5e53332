// Added with the build: the user settings of the simulation front (start dialog, hydrograph
// selection), written from their callers; stored as XML in the user's application data folder.
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Evdania.Front
{
    public class Einstellungen
    {
        private static Einstellungen s_Instance;

        public bool ShowSimWindowOnStart { get; set; }

        public bool WaitCheckboxState { get; set; }

        public int SimStartComboIndex { get; set; }

        public bool GanglinieDlgAktualisieren { get; set; }

        public int GanglinieDlgTypIndex { get; set; }

        private static string Dateiname
        {
            get { return Path.Combine(Application.LocalUserAppDataPath, "Einstellungen.config.xml"); }
        }

        /// <summary>
        /// The settings read once from the file; defaults when there is none or it cannot be read.
        /// </summary>
        public static Einstellungen GetInstance()
        {
            if (s_Instance == null)
            {
                try
                {
                    using (var sr = new StreamReader(Dateiname))
                    {
                        s_Instance = (Einstellungen)new XmlSerializer(typeof(Einstellungen)).Deserialize(sr);
                    }
                }
                catch (Exception)
                {
                    s_Instance = new Einstellungen();
                }
            }
            return s_Instance;
        }

        public void Save()
        {
            using (var sw = new StreamWriter(Dateiname))
            {
                new XmlSerializer(typeof(Einstellungen)).Serialize(sw, this);
            }
        }
    }
}
