using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.IO;
using System.Reflection;
using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Eine benannte Variable des Modells (Tabelle EVDANIA$VARIABLEN: Name und Inhalt als Text), etwa Datenverzeichnisse,
    /// Koordinatensystem oder Einstellungen der Programme.
    /// </summary>
    [Serializable]
    [Description("")]
    [ResultOutput("EVDANIA$VARIABLEN", true)]
    [DBModel("EVDANIA$VARIABLEN", true)]
    public class VariablenDO : EvdaniaObjektDO
    {
        protected string m_Inhalt;
        protected string m_InhaltOld;
        protected List<string> m_InhaltListe;
        protected List<string> m_InhaltListeOld;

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

        /// <summary>
        /// Inhalt der Variablen als Liste von Texten (etwa die gespeicherten Abschnitte des Messdatenimports)
        /// </summary>
        [ResultOutput("List<string>")]
        [DBModel("List<string>")]
        [Description("Inhalt der Variablen als Liste")]
        [EvdaniaMetaData("VariablenDO_InhaltListe", -1, false, true, false, false, false, -1, false)]
        public List<string> InhaltListe
        {
            get { return m_InhaltListe; }
            set
            {
                if (value == m_InhaltListe)
                    return;
                SetModified();
                m_InhaltListe = value;
                NotifyPropertyChangedStarted("InhaltListe");
                NotifyPropertyChanged("InhaltListe");
                NotifyPropertyChangedFinished("InhaltListe");
            }
        }

        /// <summary>
        /// Die Namen der Variablen vergibt das Programm selbst (etwa MultipartDonutFlaechenVorhanden, 31 Zeichen):
        /// die Längenprüfung der Namen von Modellobjekten (höchstens 30 Zeichen) gilt für sie nicht.
        /// </summary>
        protected override bool ValidateName()
        {
            return true;
        }

        protected override void Copy2Old()
        {
            base.Copy2Old();
            m_InhaltOld = m_Inhalt;
            m_InhaltListeOld = m_InhaltListe == null ? null : new List<string>(m_InhaltListe);
        }

        protected override void CopyFromOld()
        {
            base.CopyFromOld();
            Inhalt = m_InhaltOld;
            InhaltListe = m_InhaltListeOld;
        }

        /// <summary>
        /// Schreibt die Spalten wie die Basisklasse; die Liste geht als BLOB in die Datenbank.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            foreach (PropertyInfo p in GetType().GetProperties())
            {
                if (p.GetCustomAttributes(typeof(DBAttributeTyp), false).Length > 0)
                {
                    object wert = p.GetValue(this, null);
                    if (wert is List<string> liste)
                        wert = BLOBConverter.ToBLOB(liste);
                    command.Parameters["@" + p.Name].Value = wert ?? DBNull.Value;
                }
            }
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            command.ExecuteNonQuery();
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
