using System;
using System.ComponentModel;
using System.IO;
using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Eine benannte Variable des Modells (Tabelle Variablen: Name und Inhalt als Text), etwa Datenverzeichnisse,
    /// Koordinatensystem oder Einstellungen der Programme.
    /// </summary>
    [Serializable]
    [Description("")]
    [ResultOutput("Variablen", true)]
    [DBModel("Variablen", true)]
    public class VariablenDO : EvdaniaObjektDO
    {
        protected string m_Inhalt;
        protected string m_InhaltOld;

        /// <summary>
        /// Inhalt der Variablen
        /// </summary>
        [ResultOutput(255)]
        [DBModel(255)]
        [Description("Inhalt der Variablen")]
        [EvdaniaMetaData("VariablenDO_Inhalt", -1, false, true, false, false, false, 255, false)]
        public string Inhalt
        {
            get { return m_Inhalt; }
            set
            {
                if (value == m_Inhalt)
                    return;
                SetModified();
                m_Inhalt = value;
                NotifyPropertyChangedStarted("Inhalt");
                NotifyPropertyChanged("Inhalt");
                NotifyPropertyChangedFinished("Inhalt");
            }
        }

        protected override void Copy2Old()
        {
            base.Copy2Old();
            m_InhaltOld = m_Inhalt;
        }

        protected override void CopyFromOld()
        {
            base.CopyFromOld();
            Inhalt = m_InhaltOld;
        }

        /// <summary>
        /// Inhalt der Variablen; null, wenn das System sie nicht hält.
        /// </summary>
        public static string GetVariable(EvdaniaSystem system, string name)
        {
            return system.GetByName<VariablenDO>(name)?.Inhalt;
        }

        /// <summary>
        /// Setzt den Inhalt der Variablen und legt sie an, wenn es sie noch nicht gibt.
        /// </summary>
        public static void SetVariable(EvdaniaSystem system, string name, string inhalt)
        {
            system.GetByName<VariablenDO>(name, true).Inhalt = inhalt;
        }

        public static void DeleteVariable(EvdaniaSystem system, string name)
        {
            VariablenDO variable = system.GetByName<VariablenDO>(name);
            if (variable != null)
                system.Delete(variable);
        }

        /// <summary>
        /// DatenDir1 ist das Verzeichnis der Eingabedatei, unter dem die Viewer die Daten suchen.
        /// </summary>
        public static void SetDatenDir1(EvdaniaSystem system, string dateiname)
        {
            if (string.IsNullOrEmpty(dateiname))
                return;
            SetVariable(system, "DatenDir1", Path.GetDirectoryName(Path.GetFullPath(dateiname)));
        }

        /// <summary>
        /// Hält fest, auf welchem Rechner, von welchem Benutzer und mit welcher Programmversion simuliert wird.
        /// </summary>
        public static void SetSimulationsumgebung(EvdaniaSystem system)
        {
            SetVariable(system, "Simulationsumgebung", string.Format("{0}; {1}; {2}; {3}", Environment.MachineName,
                Environment.UserName, Environment.OSVersion, typeof(VariablenDO).Assembly.GetName().Version));
        }
    }
}
