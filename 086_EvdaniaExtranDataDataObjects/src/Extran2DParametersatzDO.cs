using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Parametersatz einer gekoppelten 1D/2D-Simulation: der zugehörige Extran-Parametersatz, das
    /// 2D-Modell, der Name des Ergebnisses, Zeiten, Ausgaben und Austauschzeitschritte.
    /// </summary>
    [Serializable]
    [Description("Parametersatz 2D-Simulation")]
    [DBModel("Extran2DParametersatz", true)]
    public class Extran2DParametersatzDO : EvdaniaObjektDO
    {
        #region members
        protected string m_ExtranParametersatz;
        protected string m_ExtranParametersatzOld;
        private ExtranParametersatzDO m_ExtranParametersatzRef;
        public static ValidationRule<Extran2DParametersatzDO> ruleExtran2DParametersatzExtranParametersatzRef =
            new ValidationRule<Extran2DParametersatzDO>(
                entity => ruleExtran2DParametersatzExtranParametersatzRef.Validate(entity, entity.m_ExtranParametersatzRef),
                new CheckReference
                {
                    Reference = nameof(ExtranParametersatz),
                    Typ = ValidationType.Error,
                    Optional = true,
                    Category = "EXTRAN",
                    ErrorNumber = ""
                });
        protected DateTime m_SimulationAnfang;
        protected DateTime m_SimulationAnfangOld;
        protected DateTime m_BerichtAnfang;
        protected DateTime m_BerichtAnfangOld;
        protected DateTime m_BerichtEnde;
        protected DateTime m_BerichtEndeOld;
        protected string m_ModelName;
        protected string m_ModelNameOld;
        protected string m_ResultName;
        protected string m_ResultNameOld;
        protected string m_RainSeriesFileName;
        protected string m_RainSeriesFileNameOld;
        protected bool m_Simulieren;
        protected bool m_SimulierenOld;
        protected bool m_Starte2DSpaeter;
        protected bool m_Starte2DSpaeterOld;
        protected bool m_AusgabeWasserstand;
        protected bool m_AusgabeWasserstandOld;
        protected bool m_Zeitschrittausgabe;
        protected bool m_ZeitschrittausgabeOld;
        protected bool m_AusgabeGeschw;
        protected bool m_AusgabeGeschwOld;
        protected bool m_ZeitschrittausgabeGeschw;
        protected bool m_ZeitschrittausgabeGeschwOld;
        protected bool m_RelativeHoehenAnAuslaessen;
        protected bool m_RelativeHoehenAnAuslaessenOld;
        protected double m_Mindestwasserstand;
        protected double m_MindestwasserstandOld;
        protected double m_TimeStepMin;
        protected double m_TimeStepMinOld;
        protected double m_TimeStepMax;
        protected double m_TimeStepMaxOld;
        protected TimeSpan m_Ausgabezeitschritt;
        protected TimeSpan m_AusgabezeitschrittOld;
        #endregion

        public override int GetHelpId()
        {
            return 0;
        }

        /// <summary>
        /// Übernimmt die Werte einer alten Spalte der relativen Höhen. Die Modelldatenbanken, die
        /// dieses Datenmodell liest, führen die Werte bereits in RelativeHoehenAnAuslaessen; es gibt
        /// nichts zu übernehmen.
        /// </summary>
        public static void CopyValuesFromOldColumnRelativeHoehen(ExtranSystem system)
        {
        }

        /// <summary>
        /// Ordner der 2D-Ergebnisse: der Ergebnisname neben der Modelldatenbank.
        /// </summary>
        [Browsable(false)]
        public string ResultDirectory
        {
            get
            {
                string modelDatabase = EvdaniaSystem?.ModelDatabaseName;
                string dir = string.IsNullOrEmpty(modelDatabase) ? string.Empty : Path.GetDirectoryName(modelDatabase);
                return string.IsNullOrEmpty(ResultName) ? dir : Path.Combine(dir ?? string.Empty, ResultName);
            }
        }

        /// <summary>
        /// Die 2D-Modelle neben der Modelldatenbank (von ReadModels gelesen).
        /// </summary>
        [Browsable(false)]
        public List<string> Models { get; private set; } = new List<string>();

        /// <summary>
        /// Die Dateien der Zellregenreihen des gewählten 2D-Modells (von ReadRainSeries gelesen).
        /// </summary>
        [Browsable(false)]
        public List<string> RainSeries { get; private set; } = new List<string>();

        /// <summary>
        /// Liest die 2D-Modelle: die Ordner "Name.model" im Ordner der Modelldatenbank, in dem die
        /// 2D-Simulation läuft; aufgeführt wird der Name ohne Endung, wie ModelName ihn führt.
        /// </summary>
        public void ReadModels()
        {
            Models = new List<string>();
            string dir = ModelDatabaseDirectory;
            if (dir == null)
                return;
            foreach (string modelDir in Directory.GetDirectories(dir, "*" + ModelDirExtension))
                Models.Add(Path.GetFileNameWithoutExtension(modelDir));
            Models.Sort(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Liest die Zellregenreihen: die Dateinamen im Ordner des gewählten 2D-Modells.
        /// </summary>
        public void ReadRainSeries()
        {
            RainSeries = new List<string>();
            string dir = ModelDatabaseDirectory;
            if (dir == null || string.IsNullOrEmpty(ModelName))
                return;
            string modelDir = Path.Combine(dir, ModelName + ModelDirExtension);
            if (!Directory.Exists(modelDir))
                return;
            foreach (string file in Directory.GetFiles(modelDir))
                RainSeries.Add(Path.GetFileName(file));
            RainSeries.Sort(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Endung des Ordners eines 2D-Modells (wie RisoSurf ihn aus ModelName bildet).
        /// </summary>
        private const string ModelDirExtension = ".model";

        private string ModelDatabaseDirectory
        {
            get
            {
                string modelDatabase = EvdaniaSystem?.ModelDatabaseName;
                string dir = string.IsNullOrEmpty(modelDatabase) ? null : Path.GetDirectoryName(Path.GetFullPath(modelDatabase));
                return dir != null && Directory.Exists(dir) ? dir : null;
            }
        }

        #region properties
        [DBModel(30)]
        [Description("Extran-Parametersatz")]
        [EvdaniaMetaData("Extran2DParametersatzDO_ExtranParametersatz", -1, false, true, false, false, true, 30, true)]
        public string ExtranParametersatz
        {
            get { return m_ExtranParametersatz; }
            set
            {
                bool changed = false;
                if ((evdaniaSystem != null) && evdaniaSystem.TrimEnd && (value != null))
                {
                    value = value.TrimEnd(null);
                }
                if (value != m_ExtranParametersatz)
                {
                    SetModified();
                    m_ExtranParametersatz = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("ExtranParametersatz");
                }
                SetReferenceName(ref m_ExtranParametersatzRef, m_ExtranParametersatz);
                ruleExtran2DParametersatzExtranParametersatzRef.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("ExtranParametersatz");
                    NotifyPropertyChanged("ExtranParametersatzRef");
                    NotifyPropertyChangedFinished("ExtranParametersatz");
                }
            }
        }

        [Description("Referenz")]
        public ExtranParametersatzDO ExtranParametersatzRef
        {
            get { return m_ExtranParametersatzRef; }
            set
            {
                bool changed = value != m_ExtranParametersatzRef;
                if (changed)
                {
                    NotifyPropertyChangedStarted("ExtranParametersatzRef");
                }
                string name = m_ExtranParametersatz;
                SetReference(ref m_ExtranParametersatzRef, ref m_ExtranParametersatz, value);
                ruleExtran2DParametersatzExtranParametersatzRef.IsValid(this);
                if (changed)
                {
                    SetModified();
                    NotifyPropertyChanged("ExtranParametersatzRef");
                    NotifyPropertyChangedFinished("ExtranParametersatzRef");
                    if (name != m_ExtranParametersatz)
                        NotifyPropertyChanged("ExtranParametersatz");
                }
            }
        }

        [DBModel("DateTime")]
        [Description("Beginn der 2D-Simulation")]
        [EvdaniaMetaData("Extran2DParametersatzDO_SimulationAnfang", -1, false, true, false, false, false, -1, true)]
        public DateTime SimulationAnfang
        {
            get { return m_SimulationAnfang; }
            set
            {
                bool changed = false;
                if (value != m_SimulationAnfang)
                {
                    SetModified();
                    m_SimulationAnfang = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("SimulationAnfang");
                    NotifyPropertyChanged("SimulationAnfang");
                    NotifyPropertyChangedFinished("SimulationAnfang");
                }
            }
        }

        [DBModel("DateTime")]
        [Description("Beginn des Berichtszeitraums")]
        [EvdaniaMetaData("Extran2DParametersatzDO_BerichtAnfang", -1, false, true, false, false, false, -1, true)]
        public DateTime BerichtAnfang
        {
            get { return m_BerichtAnfang; }
            set
            {
                bool changed = false;
                if (value != m_BerichtAnfang)
                {
                    SetModified();
                    m_BerichtAnfang = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("BerichtAnfang");
                    NotifyPropertyChanged("BerichtAnfang");
                    NotifyPropertyChangedFinished("BerichtAnfang");
                }
            }
        }

        [DBModel("DateTime")]
        [Description("Ende des Berichtszeitraums")]
        [EvdaniaMetaData("Extran2DParametersatzDO_BerichtEnde", -1, false, true, false, false, false, -1, true)]
        public DateTime BerichtEnde
        {
            get { return m_BerichtEnde; }
            set
            {
                bool changed = false;
                if (value != m_BerichtEnde)
                {
                    SetModified();
                    m_BerichtEnde = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("BerichtEnde");
                    NotifyPropertyChanged("BerichtEnde");
                    NotifyPropertyChangedFinished("BerichtEnde");
                }
            }
        }

        [DBModel(255)]
        [Description("2D-Modell")]
        [EvdaniaMetaData("Extran2DParametersatzDO_ModelName", -1, false, true, false, false, false, 255, true)]
        public string ModelName
        {
            get { return m_ModelName; }
            set
            {
                bool changed = false;
                if ((evdaniaSystem != null) && evdaniaSystem.TrimEnd && (value != null))
                {
                    value = value.TrimEnd(null);
                }
                if (value != m_ModelName)
                {
                    SetModified();
                    m_ModelName = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("ModelName");
                    NotifyPropertyChanged("ModelName");
                    NotifyPropertyChangedFinished("ModelName");
                }
            }
        }

        [DBModel(255)]
        [Description("Name des Ergebnisses")]
        [EvdaniaMetaData("Extran2DParametersatzDO_ResultName", -1, false, true, false, false, false, 255, true)]
        public string ResultName
        {
            get { return m_ResultName; }
            set
            {
                bool changed = false;
                if ((evdaniaSystem != null) && evdaniaSystem.TrimEnd && (value != null))
                {
                    value = value.TrimEnd(null);
                }
                if (value != m_ResultName)
                {
                    SetModified();
                    m_ResultName = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("ResultName");
                    NotifyPropertyChanged("ResultName");
                    NotifyPropertyChangedFinished("ResultName");
                }
            }
        }

        [DBModel(255)]
        [Description("Datei der Zellregenreihe")]
        [EvdaniaMetaData("Extran2DParametersatzDO_RainSeriesFileName", -1, false, true, false, false, false, 255, true)]
        public string RainSeriesFileName
        {
            get { return m_RainSeriesFileName; }
            set
            {
                bool changed = false;
                if ((evdaniaSystem != null) && evdaniaSystem.TrimEnd && (value != null))
                {
                    value = value.TrimEnd(null);
                }
                if (value != m_RainSeriesFileName)
                {
                    SetModified();
                    m_RainSeriesFileName = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("RainSeriesFileName");
                    NotifyPropertyChanged("RainSeriesFileName");
                    NotifyPropertyChangedFinished("RainSeriesFileName");
                }
            }
        }

        [DBModel("bool")]
        [Description("Simulieren")]
        [EvdaniaMetaData("Extran2DParametersatzDO_Simulieren", -1, false, true, false, false, false, -1, true)]
        public bool Simulieren
        {
            get { return m_Simulieren; }
            set
            {
                bool changed = false;
                if (value != m_Simulieren)
                {
                    SetModified();
                    m_Simulieren = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Simulieren");
                    NotifyPropertyChanged("Simulieren");
                    NotifyPropertyChangedFinished("Simulieren");
                }
            }
        }

        [DBModel("bool")]
        [Description("2D-Simulation später starten")]
        [EvdaniaMetaData("Extran2DParametersatzDO_Starte2DSpaeter", -1, false, true, false, false, false, -1, true)]
        public bool Starte2DSpaeter
        {
            get { return m_Starte2DSpaeter; }
            set
            {
                bool changed = false;
                if (value != m_Starte2DSpaeter)
                {
                    SetModified();
                    m_Starte2DSpaeter = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Starte2DSpaeter");
                    NotifyPropertyChanged("Starte2DSpaeter");
                    NotifyPropertyChangedFinished("Starte2DSpaeter");
                }
            }
        }

        [DBModel("bool")]
        [Description("Wasserstände ausgeben")]
        [EvdaniaMetaData("Extran2DParametersatzDO_AusgabeWasserstand", -1, false, true, false, false, false, -1, true)]
        public bool AusgabeWasserstand
        {
            get { return m_AusgabeWasserstand; }
            set
            {
                bool changed = false;
                if (value != m_AusgabeWasserstand)
                {
                    SetModified();
                    m_AusgabeWasserstand = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("AusgabeWasserstand");
                    NotifyPropertyChanged("AusgabeWasserstand");
                    NotifyPropertyChangedFinished("AusgabeWasserstand");
                }
            }
        }

        [DBModel("bool")]
        [Description("Wasserstände je Zeitschritt ausgeben")]
        [EvdaniaMetaData("Extran2DParametersatzDO_Zeitschrittausgabe", -1, false, true, false, false, false, -1, true)]
        public bool Zeitschrittausgabe
        {
            get { return m_Zeitschrittausgabe; }
            set
            {
                bool changed = false;
                if (value != m_Zeitschrittausgabe)
                {
                    SetModified();
                    m_Zeitschrittausgabe = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Zeitschrittausgabe");
                    NotifyPropertyChanged("Zeitschrittausgabe");
                    NotifyPropertyChangedFinished("Zeitschrittausgabe");
                }
            }
        }

        [DBModel("bool")]
        [Description("Fließgeschwindigkeiten ausgeben")]
        [EvdaniaMetaData("Extran2DParametersatzDO_AusgabeGeschw", -1, false, true, false, false, false, -1, true)]
        public bool AusgabeGeschw
        {
            get { return m_AusgabeGeschw; }
            set
            {
                bool changed = false;
                if (value != m_AusgabeGeschw)
                {
                    SetModified();
                    m_AusgabeGeschw = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("AusgabeGeschw");
                    NotifyPropertyChanged("AusgabeGeschw");
                    NotifyPropertyChangedFinished("AusgabeGeschw");
                }
            }
        }

        [DBModel("bool")]
        [Description("Fließgeschwindigkeiten je Zeitschritt ausgeben")]
        [EvdaniaMetaData("Extran2DParametersatzDO_ZeitschrittausgabeGeschw", -1, false, true, false, false, false, -1, true)]
        public bool ZeitschrittausgabeGeschw
        {
            get { return m_ZeitschrittausgabeGeschw; }
            set
            {
                bool changed = false;
                if (value != m_ZeitschrittausgabeGeschw)
                {
                    SetModified();
                    m_ZeitschrittausgabeGeschw = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("ZeitschrittausgabeGeschw");
                    NotifyPropertyChanged("ZeitschrittausgabeGeschw");
                    NotifyPropertyChangedFinished("ZeitschrittausgabeGeschw");
                }
            }
        }

        [DBModel("bool")]
        [Description("Relative Höhen an Auslässen")]
        [EvdaniaMetaData("Extran2DParametersatzDO_RelativeHoehenAnAuslaessen", -1, false, true, false, false, false, -1, true)]
        public bool RelativeHoehenAnAuslaessen
        {
            get { return m_RelativeHoehenAnAuslaessen; }
            set
            {
                bool changed = false;
                if (value != m_RelativeHoehenAnAuslaessen)
                {
                    SetModified();
                    m_RelativeHoehenAnAuslaessen = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("RelativeHoehenAnAuslaessen");
                    NotifyPropertyChanged("RelativeHoehenAnAuslaessen");
                    NotifyPropertyChangedFinished("RelativeHoehenAnAuslaessen");
                }
            }
        }

        [DBModel("double")]
        [Description("Mindestwasserstand [mm]")]
        [EvdaniaMetaData("Extran2DParametersatzDO_Mindestwasserstand", -1, false, true, false, false, false, -1, true)]
        public double Mindestwasserstand
        {
            get { return m_Mindestwasserstand; }
            set
            {
                bool changed = false;
                if (value != m_Mindestwasserstand)
                {
                    SetModified();
                    m_Mindestwasserstand = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Mindestwasserstand");
                    NotifyPropertyChanged("Mindestwasserstand");
                    NotifyPropertyChangedFinished("Mindestwasserstand");
                }
            }
        }

        [DBModel("double")]
        [Description("Kleinster Austauschzeitschritt [s]")]
        [EvdaniaMetaData("Extran2DParametersatzDO_TimeStepMin", -1, false, true, false, false, false, -1, true)]
        public double TimeStepMin
        {
            get { return m_TimeStepMin; }
            set
            {
                bool changed = false;
                if (value != m_TimeStepMin)
                {
                    SetModified();
                    m_TimeStepMin = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("TimeStepMin");
                    NotifyPropertyChanged("TimeStepMin");
                    NotifyPropertyChangedFinished("TimeStepMin");
                }
            }
        }

        [DBModel("double")]
        [Description("Größter Austauschzeitschritt [s]")]
        [EvdaniaMetaData("Extran2DParametersatzDO_TimeStepMax", -1, false, true, false, false, false, -1, true)]
        public double TimeStepMax
        {
            get { return m_TimeStepMax; }
            set
            {
                bool changed = false;
                if (value != m_TimeStepMax)
                {
                    SetModified();
                    m_TimeStepMax = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("TimeStepMax");
                    NotifyPropertyChanged("TimeStepMax");
                    NotifyPropertyChangedFinished("TimeStepMax");
                }
            }
        }

        [DBModel("TimeSpan")]
        [Description("Ausgabezeitschritt")]
        [EvdaniaMetaData("Extran2DParametersatzDO_Ausgabezeitschritt", -1, false, true, false, false, false, -1, true)]
        public TimeSpan Ausgabezeitschritt
        {
            get { return m_Ausgabezeitschritt; }
            set
            {
                bool changed = false;
                if (value != m_Ausgabezeitschritt)
                {
                    SetModified();
                    m_Ausgabezeitschritt = value;
                    changed = true;
                }
                if (changed)
                {
                    NotifyPropertyChangedStarted("Ausgabezeitschritt");
                    NotifyPropertyChanged("Ausgabezeitschritt");
                    NotifyPropertyChangedFinished("Ausgabezeitschritt");
                }
            }
        }

        #endregion

        #region DB methods
        protected override bool ResultOutput
        {
            get { return false; }
        }

        protected override bool ModelOutput
        {
            get { return true; }
        }

        protected override string ResultTable
        {
            get { return "Extran2DParametersatz"; }
        }

        protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
        {
            // Der Parametersatz hat keine Ergebnisdaten; nur die Stammdaten werden geschrieben.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
                return;
            command.Parameters["@ExtranParametersatz"].Value = ExtranParametersatz;
            command.Parameters["@SimulationAnfang"].Value = EvdaniaDateTimeConverter.ToDbObject(command, SimulationAnfang);
            command.Parameters["@BerichtAnfang"].Value = EvdaniaDateTimeConverter.ToDbObject(command, BerichtAnfang);
            command.Parameters["@BerichtEnde"].Value = EvdaniaDateTimeConverter.ToDbObject(command, BerichtEnde);
            command.Parameters["@ModelName"].Value = ModelName;
            command.Parameters["@ResultName"].Value = ResultName;
            command.Parameters["@RainSeriesFileName"].Value = RainSeriesFileName;
            command.Parameters["@Simulieren"].Value = Simulieren;
            command.Parameters["@Starte2DSpaeter"].Value = Starte2DSpaeter;
            command.Parameters["@AusgabeWasserstand"].Value = AusgabeWasserstand;
            command.Parameters["@Zeitschrittausgabe"].Value = Zeitschrittausgabe;
            command.Parameters["@AusgabeGeschw"].Value = AusgabeGeschw;
            command.Parameters["@ZeitschrittausgabeGeschw"].Value = ZeitschrittausgabeGeschw;
            command.Parameters["@RelativeHoehenAnAuslaessen"].Value = RelativeHoehenAnAuslaessen;
            command.Parameters["@Mindestwasserstand"].Value = Mindestwasserstand;
            command.Parameters["@TimeStepMin"].Value = TimeStepMin;
            command.Parameters["@TimeStepMax"].Value = TimeStepMax;
            command.Parameters["@Ausgabezeitschritt"].Value = Ausgabezeitschritt.TotalMinutes;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            command.ExecuteNonQuery();
        }

        protected override void Copy2Old()
        {
            m_ExtranParametersatzOld = m_ExtranParametersatz;
            m_SimulationAnfangOld = m_SimulationAnfang;
            m_BerichtAnfangOld = m_BerichtAnfang;
            m_BerichtEndeOld = m_BerichtEnde;
            m_ModelNameOld = m_ModelName;
            m_ResultNameOld = m_ResultName;
            m_RainSeriesFileNameOld = m_RainSeriesFileName;
            m_SimulierenOld = m_Simulieren;
            m_Starte2DSpaeterOld = m_Starte2DSpaeter;
            m_AusgabeWasserstandOld = m_AusgabeWasserstand;
            m_ZeitschrittausgabeOld = m_Zeitschrittausgabe;
            m_AusgabeGeschwOld = m_AusgabeGeschw;
            m_ZeitschrittausgabeGeschwOld = m_ZeitschrittausgabeGeschw;
            m_RelativeHoehenAnAuslaessenOld = m_RelativeHoehenAnAuslaessen;
            m_MindestwasserstandOld = m_Mindestwasserstand;
            m_TimeStepMinOld = m_TimeStepMin;
            m_TimeStepMaxOld = m_TimeStepMax;
            m_AusgabezeitschrittOld = m_Ausgabezeitschritt;
            m_NameOld = m_Name;
            KommentarOld = Kommentar;
        }

        protected override void CopyFromOld()
        {
            ExtranParametersatz = m_ExtranParametersatzOld;
            SimulationAnfang = m_SimulationAnfangOld;
            BerichtAnfang = m_BerichtAnfangOld;
            BerichtEnde = m_BerichtEndeOld;
            ModelName = m_ModelNameOld;
            ResultName = m_ResultNameOld;
            RainSeriesFileName = m_RainSeriesFileNameOld;
            Simulieren = m_SimulierenOld;
            Starte2DSpaeter = m_Starte2DSpaeterOld;
            AusgabeWasserstand = m_AusgabeWasserstandOld;
            Zeitschrittausgabe = m_ZeitschrittausgabeOld;
            AusgabeGeschw = m_AusgabeGeschwOld;
            ZeitschrittausgabeGeschw = m_ZeitschrittausgabeGeschwOld;
            RelativeHoehenAnAuslaessen = m_RelativeHoehenAnAuslaessenOld;
            Mindestwasserstand = m_MindestwasserstandOld;
            TimeStepMin = m_TimeStepMinOld;
            TimeStepMax = m_TimeStepMaxOld;
            Ausgabezeitschritt = m_AusgabezeitschrittOld;
            Name = m_NameOld;
            Kommentar = KommentarOld;
        }

        public override void CheckReferences()
        {
            base.CheckReferences();
            SetReferenceName(ref m_ExtranParametersatzRef, m_ExtranParametersatz);
            ruleExtran2DParametersatzExtranParametersatzRef.IsValid(this);
        }
        #endregion
    }
}
