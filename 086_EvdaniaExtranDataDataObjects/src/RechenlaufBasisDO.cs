using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Basis aller Rechenläufe (Parametersätze und Serien): Ergebnisdatei, Bildschirmausgabe und
    /// das Erzeugen, Starten und Anhalten von Batchdateien für einen Lauf.
    /// </summary>
    [Serializable]
    public class RechenlaufBasisDO : EvdaniaObjektDO
    {
        #region members
        protected bool m_Bildschirmausgabe;
        protected bool m_BildschirmausgabeOld;

        protected string m_ErgebnisAusgabedatei;
        protected string m_ErgebnisAusgabedateiOld;

        /// <summary>Modelldatenbank, für die die Batchdateien erzeugt werden.</summary>
        public string modellName;

        protected string m_Batchdatei;
        protected int m_AnzahlBatchdateien;

        /// <summary>Die aus den Batchdateien gestarteten Prozesse.</summary>
        protected List<Process> laufendeProzesse = new List<Process>();
        #endregion

        /// <summary>Kommentar des Laufs unter dem Namen, den die Parametersätze verwenden.</summary>
        protected string _kommentar { get { return m_Kommentar; } set { m_Kommentar = value; } }
        protected string _kommentarOld { get { return m_KommentarOld; } set { m_KommentarOld = value; } }

        public override int GetHelpId()
        {
            return 0;
        }

        #region properties
        [DBModel("bool")]
        [Description("Bildschirmausgabe")]
        public virtual bool Bildschirmausgabe
        {
            get { return m_Bildschirmausgabe; }
            set
            {
                bool changed = false;
                if (value != m_Bildschirmausgabe)
                {
                    SetModified();
                    m_Bildschirmausgabe = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Bildschirmausgabe");
                    NotifyPropertyChanged("Bildschirmausgabe");
                    NotifyPropertyChangedFinished("Bildschirmausgabe");
                }
            }
        }

        [ResultOutput(255)]
        [DBModel(255)]
        [Description("Ergebnisdatenbank")]
        public string ErgebnisAusgabedatei
        {
            get { return m_ErgebnisAusgabedatei; }
            set
            {
                bool changed = false;
                if ((evdaniaSystem != null) && evdaniaSystem.TrimEnd && (value != null))
                {
                    value = value.TrimEnd(null);
                }
                if (value != m_ErgebnisAusgabedatei)
                {
                    SetModified();
                    m_ErgebnisAusgabedatei = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("ErgebnisAusgabedatei");
                    NotifyPropertyChanged("ErgebnisAusgabedatei");
                    NotifyPropertyChangedFinished("ErgebnisAusgabedatei");
                }
            }
        }

        /// <summary>
        /// Die Parameterdatei (oder Datenbank), aus der der Parametersatz eingelesen wurde; wird nicht gespeichert.
        /// </summary>
        [Browsable(false)]
        public string Dateiname { get; set; }

        /// <summary>Anzahl der Batchdateien, auf die ein Lauf verteilt wird.</summary>
        [Browsable(false)]
        public int AnzahlBatchdateien
        {
            get { return m_AnzahlBatchdateien; }
            set { m_AnzahlBatchdateien = value; }
        }
        #endregion

        #region methods
        /// <summary>
        /// Setzt den Standardnamen der Ergebnisdatenbank; die Parametersätze legen ihn fest.
        /// </summary>
        public virtual void SetDefaultNameErgebnisAusgabedatei()
        {
        }

        /// <summary>
        /// Öffnet die Ergebnisdatenbank des Rechenlaufs im HE-Viewer (written from its callers, as
        /// RegenEreignisDO.ZeigeErgebnisdatenbank starts the viewer). false, wenn keine Ergebnisdatenbank vorliegt.
        /// </summary>
        public bool ErgebnisdatenbankOeffnen()
        {
            if (string.IsNullOrEmpty(ErgebnisAusgabedatei) || EvdaniaSystem == null)
                return false;
            string ergebnisdatenbank = EvdaniaSystem.CreateReportDatabaseName(ErgebnisAusgabedatei);
            if (!File.Exists(ergebnisdatenbank))
                return false;
            Process viewer = new Process();
            viewer.StartInfo.FileName = Path.Combine(Business.Framework.ConfigurationLoadInfo.StartupPath, "HE-Viewer.exe");
            viewer.StartInfo.Arguments = string.Format("\"{0}\"", ergebnisdatenbank);
            viewer.Start();
            return true;
        }

        /// <summary>
        /// true, wenn die Ergebnisdatenbank des Rechenlaufs vorliegt (written from its callers, 056's result pages,
        /// which then open it with <see cref="ErgebnisdatenbankOeffnen"/>).
        /// </summary>
        public bool ErgebnisdatenbankExistiert()
        {
            return !string.IsNullOrEmpty(ErgebnisAusgabedatei) && EvdaniaSystem != null
                && File.Exists(EvdaniaSystem.CreateReportDatabaseName(ErgebnisAusgabedatei));
        }

        /// <summary>
        /// Anfang der Namen der Ergebnisdatenbanken: der Name der Modelldatenbank ohne ".idbm" und
        /// "_"; ohne Modelldatenbank leer.
        /// </summary>
        public string GetResultPrefix()
        {
            string basename = EvdaniaSystem?.ModelDatabase?.Basename;
            if (string.IsNullOrEmpty(basename))
                return string.Empty;
            return basename.Replace(".idbm", "") + "_";
        }

        /// <summary>
        /// Ersetzt die in Dateinamen unzulässigen Zeichen durch "_", auf Wunsch auch Leerzeichen.
        /// </summary>
        public static string ReplaceImproperChars(string name, bool leerzeichenErsetzen)
        {
            if (string.IsNullOrEmpty(name))
                return name;
            char[] invalid = Path.GetInvalidFileNameChars();
            char[] result = name.Select(c => invalid.Contains(c) || (leerzeichenErsetzen && c == ' ') ? '_' : c).ToArray();
            return new string(result);
        }

        /// <summary>
        /// Name der Batchdatei: "Batch_" und der Name der Modelldatenbank, als PowerShell-Skript
        /// neben der Modelldatenbank.
        /// </summary>
        public void SetDefaultNameBatchdatei()
        {
            if (string.IsNullOrEmpty(modellName))
                return;
            string name = "Batch_" + ReplaceImproperChars(Path.GetFileNameWithoutExtension(modellName), false) + ".ps1";
            string dir = Path.GetDirectoryName(modellName);
            m_Batchdatei = string.IsNullOrEmpty(dir) ? name : Path.Combine(dir, name);
        }

        /// <summary>
        /// Die Batchdateien des Laufs, nummeriert ("Batch_x_0001.ps1" …). Ohne gesetzten Namen
        /// wird er aus der Modelldatenbank gebildet.
        /// </summary>
        public List<string> BatchdateiListe(string modelldatenbank)
        {
            if (string.IsNullOrEmpty(m_Batchdatei))
            {
                modellName = modelldatenbank;
                SetDefaultNameBatchdatei();
            }
            List<string> result = new List<string>();
            if (string.IsNullOrEmpty(m_Batchdatei))
                return result;
            string dir = Path.GetDirectoryName(m_Batchdatei);
            string name = Path.GetFileNameWithoutExtension(m_Batchdatei);
            string ext = Path.GetExtension(m_Batchdatei);
            for (int i = 0; i < AnzahlBatchdateien; i++)
            {
                string file = string.Format("{0}_{1:0000}{2}", name, i + 1, ext);
                result.Add(string.IsNullOrEmpty(dir) ? file : Path.Combine(dir, file));
            }
            return result;
        }

        /// <summary>
        /// Startet jede vorhandene Batchdatei als eigenen Prozess (PowerShell-Skripte über
        /// powershell.exe) und wartet, bis alle beendet sind.
        /// </summary>
        public void BatchStarten(List<string> dateien)
        {
            laufendeProzesse.RemoveAll(p => p.HasExited);
            foreach (string datei in dateien)
            {
                if (!File.Exists(datei))
                    continue;
                Process process = new Process();
                if (string.Equals(Path.GetExtension(datei), ".ps1", StringComparison.OrdinalIgnoreCase))
                {
                    process.StartInfo.FileName = "powershell.exe";
                    process.StartInfo.Arguments = string.Format("-NoProfile -ExecutionPolicy Bypass -File \"{0}\"", datei);
                }
                else
                {
                    process.StartInfo.FileName = string.Format("\"{0}\"", datei);
                }
                process.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
                process.Start();
                laufendeProzesse.Add(process);
            }
            laufendeProzesse.ForEach(p => p.WaitForExit());
        }

        /// <summary>
        /// Beendet die gestarteten Prozesse, die noch laufen.
        /// </summary>
        public void BatchStoppen()
        {
            foreach (Process process in laufendeProzesse)
            {
                if (!process.HasExited)
                    process.Kill();
            }
            laufendeProzesse.Clear();
        }
        #endregion
    }
}
