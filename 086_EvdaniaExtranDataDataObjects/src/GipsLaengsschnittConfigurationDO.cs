using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Konfiguration für den Längsschnitt in GIPS
    /// </summary>
    [DBModel("GipsLaengsschnittConfiguration", modelRelevant: true)]
    [Description("GIPS-Längsschnittkonfiguration")]
    [Serializable]
    public class GipsLaengsschnittConfigurationDO : EvdaniaObjektDO
    {
        /// <summary>
        /// Parameter: Faktor Höhendarstellung
        /// </summary>
        protected double m_HeightFactor = 20.0;

        /// <summary>
        /// Property: Faktor Höhendarstellung
        /// </summary>
        [DBModel("double")]
        [Description("Höhenfaktor")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_HeightFactor", -1, false, true, false, false, false, -1, true)]
        public double HeightFactor
        {
            get { return m_HeightFactor; }
            set
            {
                // Notifications fire only when the value changed. The Started, Changed and
                // Finished events come in that order, with the rule check between the first two.
                bool notify = false;
                if (value != m_HeightFactor)
                {
                    SetModified();
                    m_HeightFactor = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("HeightFactor");
                // The new value is already stored when the rule runs, and the setter ignores the
                // rule's result. A value of zero or below is therefore kept, and the rule runs
                // even when the value did not change.
                ruleGipsLaengsschnittConfigurationHeightFactor.IsValid(this);
                if (notify)
                {
                    NotifyPropertyChanged("HeightFactor");
                    NotifyPropertyChangedFinished("HeightFactor");
                }
            }
        }

        /// <summary>
        /// Parameter: Faktor Höhendarstellung: alter Wert
        /// </summary>
        protected double m_HeightFactorOld;

        /// <summary>
        /// Regel: GipsLaengsschnittConfiguration_HeightFactor. Die Prüfbedingung GipsLaengsschnittConfiguration_HeightFactor_ConditionValidator1 wird geprüft.
        /// </summary>
        public static ValidationRule<GipsLaengsschnittConfigurationDO> ruleGipsLaengsschnittConfigurationHeightFactor =
            new ValidationRule<GipsLaengsschnittConfigurationDO>(
                    delegate(GipsLaengsschnittConfigurationDO entity) { return ruleGipsLaengsschnittConfigurationHeightFactor.Validate(entity, entity.HeightFactor); },
new[] { new CheckCondition<GipsLaengsschnittConfigurationDO> { Condition = delegate (GipsLaengsschnittConfigurationDO Me) { return Me.HeightFactor > 0.0; },
Message = EvdaniaObjektDO.GetResourceString("GipsLaengsschnittConfigurationDO_HeightFactor_ConditionValidator1"), Typ = ValidationType.Error}}, "ruleGipsLaengsschnittConfigurationHeightFactor".GetHashCode(), "HeightFactor");

        /// <summary>
        /// Parameter: Texthöhe in Zeileneinheiten: 1,5 Zeileneinheit entspricht einem Knoten
        /// </summary>
        protected double m_TextHeightInRows = 1.5;

        /// <summary>
        /// Property: Texthöhe in Zeileneinheiten: 1,5 Zeileneinheit entspricht einem Knoten
        /// </summary>
        [DBModel("double")]
        [Description("Texthöhe in Zeileneinheiten")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_TextHeightInRows", -1, false, true, false, false, false, -1, true)]
        public double TextHeightInRows
        {
            get { return m_TextHeightInRows; }
            set
            {
                bool notify = false;
                // The value is stored before the rule check and kept whatever the check returns.
                // The rule requires a value above 0.0.
                if (value != m_TextHeightInRows)
                {
                    SetModified();
                    m_TextHeightInRows = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("TextHeightInRows");
                ruleGipsLaengsschnittConfigurationTextHeightInRows.IsValid(this);
                if (notify)
                {
                    NotifyPropertyChanged("TextHeightInRows");
                    NotifyPropertyChangedFinished("TextHeightInRows");
                }
            }
        }

        /// <summary>
        /// Parameter: Texthöhe in Zeileneinheiten: 1,5 Zeileneinheit entspricht einem Knoten: alter Wert
        /// </summary>
        protected double m_TextHeightInRowsOld;

        /// <summary>
        /// Regel: GipsLaengsschnittConfiguration_TextHeightInRows. Die Prüfbedingung GipsLaengsschnittConfiguration_TextHeightInRows_ConditionValidator1 wird geprüft.
        /// </summary>
        public static ValidationRule<GipsLaengsschnittConfigurationDO> ruleGipsLaengsschnittConfigurationTextHeightInRows =
            new ValidationRule<GipsLaengsschnittConfigurationDO>(
                    delegate(GipsLaengsschnittConfigurationDO entity) { return ruleGipsLaengsschnittConfigurationTextHeightInRows.Validate(entity, entity.TextHeightInRows); },
new[] { new CheckCondition<GipsLaengsschnittConfigurationDO> { Condition = delegate (GipsLaengsschnittConfigurationDO Me) { return Me.TextHeightInRows > 0.0; },
Message = EvdaniaObjektDO.GetResourceString("GipsLaengsschnittConfigurationDO_TextHeightInRows_ConditionValidator1"), Typ = ValidationType.Error}}, "ruleGipsLaengsschnittConfigurationTextHeightInRows".GetHashCode(), "TextHeightInRows");

        /// <summary>
        /// Parameter: Faktor Textbreite
        /// </summary>
        protected double m_TextwidthFactor = 1.0;

        /// <summary>
        /// Property: Faktor Textbreite
        /// </summary>
        [DBModel("double")]
        [Description("Faktor Textbreite")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_TextwidthFactor", -1, false, true, false, false, false, -1, true)]
        public double TextwidthFactor
        {
            get { return m_TextwidthFactor; }
            set
            {
                bool notify = false;
                // The value is stored before the rule check and kept whatever the check returns.
                // The rule requires a value above 0.0.
                if (value != m_TextwidthFactor)
                {
                    SetModified();
                    m_TextwidthFactor = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("TextwidthFactor");
                ruleGipsLaengsschnittConfigurationTextwidthFactor.IsValid(this);
                if (notify)
                {
                    NotifyPropertyChanged("TextwidthFactor");
                    NotifyPropertyChangedFinished("TextwidthFactor");
                }
            }
        }

        /// <summary>
        /// Parameter: Faktor Textbreite: alter Wert
        /// </summary>
        protected double m_TextwidthFactorOld;

        /// <summary>
        /// Regel: GipsLaengsschnittConfiguration_TextwidthFactor. Die Prüfbedingung GipsLaengsschnittConfiguration_TextwidthFactor_ConditionValidator1 wird geprüft.
        /// </summary>
        public static ValidationRule<GipsLaengsschnittConfigurationDO> ruleGipsLaengsschnittConfigurationTextwidthFactor =
            new ValidationRule<GipsLaengsschnittConfigurationDO>(
                    delegate(GipsLaengsschnittConfigurationDO entity) { return ruleGipsLaengsschnittConfigurationTextwidthFactor.Validate(entity, entity.TextwidthFactor); },
new[] { new CheckCondition<GipsLaengsschnittConfigurationDO> { Condition = delegate (GipsLaengsschnittConfigurationDO Me) { return Me.TextwidthFactor > 0.0; },
Message = EvdaniaObjektDO.GetResourceString("GipsLaengsschnittConfigurationDO_TextwidthFactor_ConditionValidator1"), Typ = ValidationType.Error}}, "ruleGipsLaengsschnittConfigurationTextwidthFactor".GetHashCode(), "TextwidthFactor");

        /// <summary>
        /// Parameter: kurze Wasserstandsmarken anzeigen
        /// </summary>
        protected bool m_ShortWaterLevelMarks;

        /// <summary>
        /// Property: kurze Wasserstandsmarken anzeigen
        /// </summary>
        [DBModel("bool")]
        [Description("")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_ShortWaterLevelMarks", -1, false, true, false, false, false, -1, true)]
        public bool ShortWaterLevelMarks
        {
            get { return m_ShortWaterLevelMarks; }
            set
            {
                bool notify = false;
                if (value != m_ShortWaterLevelMarks)
                {
                    SetModified();
                    m_ShortWaterLevelMarks = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("ShortWaterLevelMarks");
                if (notify)
                {
                    NotifyPropertyChanged("ShortWaterLevelMarks");
                    NotifyPropertyChangedFinished("ShortWaterLevelMarks");
                }
            }
        }

        /// <summary>
        /// Parameter: kurze Wasserstandsmarken anzeigen: alter Wert
        /// </summary>
        protected bool m_ShortWaterLevelMarksOld;

        /// <summary>
        /// Parameter: FrequencyOfUeberstau
        /// </summary>
        protected bool m_FrequencyOfUeberstau;

        /// <summary>
        /// Property: FrequencyOfUeberstau
        /// </summary>
        [DBModel("bool")]
        [Description("")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_FrequencyOfUeberstau", -1, false, true, false, false, false, -1, true)]
        public bool FrequencyOfUeberstau
        {
            get { return m_FrequencyOfUeberstau; }
            set
            {
                bool notify = false;
                if (value != m_FrequencyOfUeberstau)
                {
                    SetModified();
                    m_FrequencyOfUeberstau = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("FrequencyOfUeberstau");
                if (notify)
                {
                    NotifyPropertyChanged("FrequencyOfUeberstau");
                    NotifyPropertyChangedFinished("FrequencyOfUeberstau");
                }
            }
        }

        /// <summary>
        /// Parameter: FrequencyOfUeberstau: alter Wert
        /// </summary>
        protected bool m_FrequencyOfUeberstauOld;

        /// <summary>
        /// Parameter: digitales Höhenmodell verwenden (nicht länger verwendet)
        /// </summary>
        protected bool m_UseDigitalGroundModel;

        /// <summary>
        /// Property: digitales Höhenmodell verwenden (nicht länger verwendet)
        /// </summary>
        [DBModel("bool")]
        [Description("")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_UseDigitalGroundModel", -1, false, true, false, false, false, -1, true)]
        public bool UseDigitalGroundModel
        {
            get { return m_UseDigitalGroundModel; }
            set
            {
                bool notify = false;
                if (value != m_UseDigitalGroundModel)
                {
                    SetModified();
                    m_UseDigitalGroundModel = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("UseDigitalGroundModel");
                if (notify)
                {
                    NotifyPropertyChanged("UseDigitalGroundModel");
                    NotifyPropertyChangedFinished("UseDigitalGroundModel");
                }
            }
        }

        /// <summary>
        /// Parameter: digitales Höhenmodell verwenden (nicht länger verwendet): alter Wert
        /// </summary>
        protected bool m_UseDigitalGroundModelOld;

        /// <summary>
        /// Parameter: UseSimulationLength
        /// </summary>
        protected bool m_UseSimulationLength;

        /// <summary>
        /// Property: UseSimulationLength
        /// </summary>
        [DBModel("bool")]
        [Description("")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_UseSimulationLength", -1, false, true, false, false, false, -1, true)]
        public bool UseSimulationLength
        {
            get { return m_UseSimulationLength; }
            set
            {
                bool notify = false;
                if (value != m_UseSimulationLength)
                {
                    SetModified();
                    m_UseSimulationLength = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("UseSimulationLength");
                if (notify)
                {
                    NotifyPropertyChanged("UseSimulationLength");
                    NotifyPropertyChangedFinished("UseSimulationLength");
                }
            }
        }

        /// <summary>
        /// Parameter: UseSimulationLength: alter Wert
        /// </summary>
        protected bool m_UseSimulationLengthOld;

        /// <summary>
        /// Parameter: Columns: default settings for the graphic parameters and columns
        ///  (blank seperated list of the columns in the table)
        ///  Terms for the columns:
        ///  
        ///         HA_R: left part of right side with attribute values of the pipe
        ///         HA_R_M4: right part of left one of both longitudinal section parts with attribute
        ///             values of the pipe: the same attributes as HA_R but displayed with a
        ///             different width
        ///         GELAENDE: line display of the height of the ground surface
        ///         HA_SYSTEM: rectangle with information about the hydraulic system (only hydraulic
        ///             system type transport): left column
        ///         HA_SCHRIFT: left column with attribute values of the pipe
        ///         HA_2_SCHRIFT_S: left column with attribute values of the pipe: Lower lefttext in the center
        ///             part of the left longitudinal section part
        ///         HA_FLIESSWEG: left column with information on Fliessweg
        ///         HALT_LAENGE: column with the distances of the nodes to the start node of the
        ///             pipe
        ///         HALT_IST_LAE: pipe length
        ///         HA_SCHMALERAHMEN: only for right longitudinal section part: flag to always display
        ///             a pipe with a frame in the column HA_SCHRIFT
        ///         KNOTENTYP: displays the type of the node left to the end of the pipe (nodes are
        ///             not displayed)
        /// </summary>
        protected string m_Columns;

        /// <summary>
        /// Property: Columns: default settings for the graphic parameters and columns
        ///  (blank seperated list of the columns in the table)
        ///  Terms for the columns:
        ///  
        ///         HA_R: left part of right side with attribute values of the pipe
        ///         HA_R_M4: right part of left one of both longitudinal section parts with attribute
        ///             values of the pipe: the same attributes as HA_R but displayed with a
        ///             different width
        ///         GELAENDE: line display of the height of the ground surface
        ///         HA_SYSTEM: rectangle with information about the hydraulic system (only hydraulic
        ///             system type transport): left column
        ///         HA_SCHRIFT: left column with attribute values of the pipe
        ///         HA_2_SCHRIFT_S: left column with attribute values of the pipe: Lower lefttext in the center
        ///             part of the left longitudinal section part
        ///         HA_FLIESSWEG: left column with information on Fliessweg
        ///         HALT_LAENGE: column with the distances of the nodes to the start node of the
        ///             pipe
        ///         HALT_IST_LAE: pipe length
        ///         HA_SCHMALERAHMEN: only for right longitudinal section part: flag to always display
        ///             a pipe with a frame in the column HA_SCHRIFT
        ///         KNOTENTYP: displays the type of the node left to the end of the pipe (nodes are
        ///             not displayed)
        /// </summary>
        [DBModel(512)]
        [Description("")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_Columns", -1, false, true, false, false, false, 512, true)]
        public string Columns
        {
            get { return m_Columns; }
            set
            {
                bool notify = false;
                // String != compares by value, so null and an empty string count as different and
                // setting one over the other marks the object modified.
                if (value != m_Columns)
                {
                    SetModified();
                    m_Columns = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("Columns");
                if (notify)
                {
                    NotifyPropertyChanged("Columns");
                    NotifyPropertyChangedFinished("Columns");
                }
            }
        }

        /// <summary>
        /// Parameter: Columns: default settings for the graphic parameters and columns
        ///  (blank seperated list of the columns in the table)
        ///  Terms for the columns:
        ///  
        ///         HA_R: left part of right side with attribute values of the pipe
        ///         HA_R_M4: right part of left one of both longitudinal section parts with attribute
        ///             values of the pipe: the same attributes as HA_R but displayed with a
        ///             different width
        ///         GELAENDE: line display of the height of the ground surface
        ///         HA_SYSTEM: rectangle with information about the hydraulic system (only hydraulic
        ///             system type transport): left column
        ///         HA_SCHRIFT: left column with attribute values of the pipe
        ///         HA_2_SCHRIFT_S: left column with attribute values of the pipe: Lower lefttext in the center
        ///             part of the left longitudinal section part
        ///         HA_FLIESSWEG: left column with information on Fliessweg
        ///         HALT_LAENGE: column with the distances of the nodes to the start node of the
        ///             pipe
        ///         HALT_IST_LAE: pipe length
        ///         HA_SCHMALERAHMEN: only for right longitudinal section part: flag to always display
        ///             a pipe with a frame in the column HA_SCHRIFT
        ///         KNOTENTYP: displays the type of the node left to the end of the pipe (nodes are
        ///             not displayed): alter Wert
        /// </summary>
        protected string m_ColumnsOld;

        /// <summary>
        /// Parameter: DrawConnection
        /// </summary>
        protected bool m_DrawConnection;

        /// <summary>
        /// Property: DrawConnection
        /// </summary>
        [DBModel("bool")]
        [Description("")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_DrawConnection", -1, false, true, false, false, false, -1, true)]
        public bool DrawConnection
        {
            get { return m_DrawConnection; }
            set
            {
                bool notify = false;
                // Changing this flag can make ScalingFactorCircles become valid or invalid, but
                // only Validate or the ScalingFactorCircles setter re-checks it.
                if (value != m_DrawConnection)
                {
                    SetModified();
                    m_DrawConnection = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("DrawConnection");
                if (notify)
                {
                    NotifyPropertyChanged("DrawConnection");
                    NotifyPropertyChangedFinished("DrawConnection");
                }
            }
        }

        /// <summary>
        /// Parameter: DrawConnection: alter Wert
        /// </summary>
        protected bool m_DrawConnectionOld;

        /// <summary>
        /// Parameter: Sohlhöhe beschriften
        /// </summary>
        protected bool m_ShowConnectionHeight;

        /// <summary>
        /// Property: Sohlhöhe beschriften
        /// </summary>
        [DBModel("bool")]
        [Description("Anzeige der Sohlhöhe")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_ShowConnectionHeight", -1, false, true, false, false, false, -1, true)]
        public bool ShowConnectionHeight
        {
            get { return m_ShowConnectionHeight; }
            set
            {
                bool notify = false;
                if (value != m_ShowConnectionHeight)
                {
                    SetModified();
                    m_ShowConnectionHeight = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("ShowConnectionHeight");
                if (notify)
                {
                    NotifyPropertyChanged("ShowConnectionHeight");
                    NotifyPropertyChangedFinished("ShowConnectionHeight");
                }
            }
        }

        /// <summary>
        /// Parameter: Sohlhöhe beschriften: alter Wert
        /// </summary>
        protected bool m_ShowConnectionHeightOld;

        /// <summary>
        /// Parameter: ShowProfiltyp
        /// </summary>
        protected bool m_ShowProfiltyp;

        /// <summary>
        /// Property: ShowProfiltyp
        /// </summary>
        [DBModel("bool")]
        [Description("")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_ShowProfiltyp", -1, false, true, false, false, false, -1, true)]
        public bool ShowProfiltyp
        {
            get { return m_ShowProfiltyp; }
            set
            {
                bool notify = false;
                if (value != m_ShowProfiltyp)
                {
                    SetModified();
                    m_ShowProfiltyp = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("ShowProfiltyp");
                if (notify)
                {
                    NotifyPropertyChanged("ShowProfiltyp");
                    NotifyPropertyChangedFinished("ShowProfiltyp");
                }
            }
        }

        /// <summary>
        /// Parameter: ShowProfiltyp: alter Wert
        /// </summary>
        protected bool m_ShowProfiltypOld;

        /// <summary>
        /// Parameter: Durchmesser beschriften
        /// </summary>
        protected bool m_ShowDiameter;

        /// <summary>
        /// Property: Durchmesser beschriften
        /// </summary>
        [DBModel("bool")]
        [Description("")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_ShowDiameter", -1, false, true, false, false, false, -1, true)]
        public bool ShowDiameter
        {
            get { return m_ShowDiameter; }
            set
            {
                bool notify = false;
                if (value != m_ShowDiameter)
                {
                    SetModified();
                    m_ShowDiameter = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("ShowDiameter");
                if (notify)
                {
                    NotifyPropertyChanged("ShowDiameter");
                    NotifyPropertyChangedFinished("ShowDiameter");
                }
            }
        }

        /// <summary>
        /// Parameter: Durchmesser beschriften: alter Wert
        /// </summary>
        protected bool m_ShowDiameterOld;

        /// <summary>
        /// Parameter: ScalingFactorCircles
        /// </summary>
        protected double m_ScalingFactorCircles = 1.0;

        /// <summary>
        /// Property: ScalingFactorCircles
        /// </summary>
        [DBModel("double")]
        [Description("Faktor Anschlusskreise")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_ScalingFactorCircles", -1, false, true, false, false, false, -1, true)]
        public double ScalingFactorCircles
        {
            get { return m_ScalingFactorCircles; }
            set
            {
                bool notify = false;
                // The rule requires a value above 0.0 only while DrawConnection is true. Setting
                // DrawConnection does not re-run this rule, so the pair is checked again only here
                // or in Validate.
                if (value != m_ScalingFactorCircles)
                {
                    SetModified();
                    m_ScalingFactorCircles = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("ScalingFactorCircles");
                ruleGipsLaengsschnittConfigurationScalingFactorCircles.IsValid(this);
                if (notify)
                {
                    NotifyPropertyChanged("ScalingFactorCircles");
                    NotifyPropertyChangedFinished("ScalingFactorCircles");
                }
            }
        }

        /// <summary>
        /// Parameter: ScalingFactorCircles: alter Wert
        /// </summary>
        protected double m_ScalingFactorCirclesOld;

        /// <summary>
        /// Regel: GipsLaengsschnittConfiguration_ScalingFactorCircles. Die Prüfbedingung GipsLaengsschnittConfiguration_ScalingFactorCircles_ConditionValidator1 wird geprüft.
        /// </summary>
        public static ValidationRule<GipsLaengsschnittConfigurationDO> ruleGipsLaengsschnittConfigurationScalingFactorCircles =
            new ValidationRule<GipsLaengsschnittConfigurationDO>(
                    delegate(GipsLaengsschnittConfigurationDO entity) { return ruleGipsLaengsschnittConfigurationScalingFactorCircles.Validate(entity, entity.ScalingFactorCircles); },
new[] { new CheckCondition<GipsLaengsschnittConfigurationDO> { Condition = delegate (GipsLaengsschnittConfigurationDO Me) { return Me.DrawConnection == false || Me.ScalingFactorCircles > 0.0; },
Message = EvdaniaObjektDO.GetResourceString("GipsLaengsschnittConfigurationDO_ScalingFactorCircles_ConditionValidator1"), Typ = ValidationType.Error}}, "ruleGipsLaengsschnittConfigurationScalingFactorCircles".GetHashCode(), "ScalingFactorCircles");

        /// <summary>
        /// Parameter: default ACAD Textstyle für Beschriftungen
        /// </summary>
        protected string m_TextStyleACAD = "LAENGSSCHNITT";

        /// <summary>
        /// Property: default ACAD Textstyle für Beschriftungen
        /// </summary>
        [DBModel(250)]
        [Description("Textstil")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_TextStyleACAD", -1, false, true, false, false, false, 250, true)]
        public string TextStyleACAD
        {
            get { return m_TextStyleACAD; }
            set
            {
                bool notify = false;
                if (value != m_TextStyleACAD)
                {
                    SetModified();
                    m_TextStyleACAD = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("TextStyleACAD");
                if (notify)
                {
                    NotifyPropertyChanged("TextStyleACAD");
                    NotifyPropertyChangedFinished("TextStyleACAD");
                }
            }
        }

        /// <summary>
        /// Parameter: default ACAD Textstyle für Beschriftungen: alter Wert
        /// </summary>
        protected string m_TextStyleACADOld;

        /// <summary>
        /// Parameter: Schriftband Zeilen abwechselnd schraffieren (Feld SchraffBand)
        /// </summary>
        protected bool m_SchraffBand = true;

        /// <summary>
        /// Property: Schriftband Zeilen abwechselnd schraffieren (Feld SchraffBand)
        /// </summary>
        [DBModel("bool")]
        [Description("Schriftbandzeilen abwechselnd schraffieren")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_SchraffBand", -1, false, true, false, false, false, -1, true)]
        public bool SchraffBand
        {
            get { return m_SchraffBand; }
            set
            {
                bool notify = false;
                if (value != m_SchraffBand)
                {
                    SetModified();
                    m_SchraffBand = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("SchraffBand");
                if (notify)
                {
                    NotifyPropertyChanged("SchraffBand");
                    NotifyPropertyChangedFinished("SchraffBand");
                }
            }
        }

        /// <summary>
        /// Parameter: Schriftband Zeilen abwechselnd schraffieren (Feld SchraffBand): alter Wert
        /// </summary>
        protected bool m_SchraffBandOld;

        /// <summary>
        /// Parameter: SchraffHaltungMuster
        /// </summary>
        protected string m_SchraffHaltungMuster = "SOLID";

        /// <summary>
        /// Property: SchraffHaltungMuster
        /// </summary>
        [DBModel("string")]
        [Description("")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_SchraffHaltungMuster", -1, true, true, false, false, false, -1, true)]
        public string SchraffHaltungMuster
        {
            get { return m_SchraffHaltungMuster; }
            set
            {
                bool notify = false;
                if (value != m_SchraffHaltungMuster)
                {
                    SetModified();
                    m_SchraffHaltungMuster = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("SchraffHaltungMuster");
                if (notify)
                {
                    NotifyPropertyChanged("SchraffHaltungMuster");
                    NotifyPropertyChangedFinished("SchraffHaltungMuster");
                }
            }
        }

        /// <summary>
        /// Parameter: SchraffHaltungMuster: alter Wert
        /// </summary>
        protected string m_SchraffHaltungMusterOld;

        /// <summary>
        /// Parameter: SchraffGLMuster
        /// </summary>
        protected string m_SchraffGLMuster = "SOLID";

        /// <summary>
        /// Property: SchraffGLMuster
        /// </summary>
        [DBModel("string")]
        [Description("")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_SchraffGLMuster", -1, true, true, false, false, false, -1, true)]
        public string SchraffGLMuster
        {
            get { return m_SchraffGLMuster; }
            set
            {
                bool notify = false;
                if (value != m_SchraffGLMuster)
                {
                    SetModified();
                    m_SchraffGLMuster = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("SchraffGLMuster");
                if (notify)
                {
                    NotifyPropertyChanged("SchraffGLMuster");
                    NotifyPropertyChangedFinished("SchraffGLMuster");
                }
            }
        }

        /// <summary>
        /// Parameter: SchraffGLMuster: alter Wert
        /// </summary>
        protected string m_SchraffGLMusterOld;

        /// <summary>
        /// Parameter: Schraffurfarbe Haltungen von Haltungsfarbe ableiten (Feld SchraffHaltungUseElemColor)
        /// </summary>
        protected bool m_SchraffHaltungUseElemColor = true;

        /// <summary>
        /// Property: Schraffurfarbe Haltungen von Haltungsfarbe ableiten (Feld SchraffHaltungUseElemColor)
        /// </summary>
        [DBModel("bool")]
        [Description("Haltungsfarbe verwenden")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_SchraffHaltungUseElemColor", -1, false, true, false, false, false, -1, true)]
        public bool SchraffHaltungUseElemColor
        {
            get { return m_SchraffHaltungUseElemColor; }
            set
            {
                bool notify = false;
                if (value != m_SchraffHaltungUseElemColor)
                {
                    SetModified();
                    m_SchraffHaltungUseElemColor = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("SchraffHaltungUseElemColor");
                if (notify)
                {
                    NotifyPropertyChanged("SchraffHaltungUseElemColor");
                    NotifyPropertyChangedFinished("SchraffHaltungUseElemColor");
                }
            }
        }

        /// <summary>
        /// Parameter: Schraffurfarbe Haltungen von Haltungsfarbe ableiten (Feld SchraffHaltungUseElemColor): alter Wert
        /// </summary>
        protected bool m_SchraffHaltungUseElemColorOld;

        /// <summary>
        /// Parameter: Schraffurfarbe Wasserstände von Rechenlauffarbe abgeleiten (Feld SchraffWasserstandUseGLColor)
        /// </summary>
        protected bool m_SchraffWasserstandUseGLColor = true;

        /// <summary>
        /// Property: Schraffurfarbe Wasserstände von Rechenlauffarbe abgeleiten (Feld SchraffWasserstandUseGLColor)
        /// </summary>
        [DBModel("bool")]
        [Description("Rechenlauffarbe verwenden")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_SchraffWasserstandUseGLColor", -1, false, true, false, false, false, -1, true)]
        public bool SchraffWasserstandUseGLColor
        {
            get { return m_SchraffWasserstandUseGLColor; }
            set
            {
                bool notify = false;
                if (value != m_SchraffWasserstandUseGLColor)
                {
                    SetModified();
                    m_SchraffWasserstandUseGLColor = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("SchraffWasserstandUseGLColor");
                if (notify)
                {
                    NotifyPropertyChanged("SchraffWasserstandUseGLColor");
                    NotifyPropertyChangedFinished("SchraffWasserstandUseGLColor");
                }
            }
        }

        /// <summary>
        /// Parameter: Schraffurfarbe Wasserstände von Rechenlauffarbe abgeleiten (Feld SchraffWasserstandUseGLColor): alter Wert
        /// </summary>
        protected bool m_SchraffWasserstandUseGLColorOld;

        /// <summary>
        /// Parameter: Farbindex des Schraffurmusters in den Haltungen (Feld ColorIdxHaltungsSchraffur)
        /// </summary>
        protected short m_ColorIdxHaltungsSchraffur = 6;

        /// <summary>
        /// Property: Farbindex des Schraffurmusters in den Haltungen (Feld ColorIdxHaltungsSchraffur)
        /// </summary>
        [DBModel("short")]
        [Description("Farbe Haltungsschraffur")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_ColorIdxHaltungsSchraffur", -1, false, true, false, false, false, -1, true)]
        public short ColorIdxHaltungsSchraffur
        {
            get { return m_ColorIdxHaltungsSchraffur; }
            set
            {
                bool notify = false;
                if (value != m_ColorIdxHaltungsSchraffur)
                {
                    SetModified();
                    m_ColorIdxHaltungsSchraffur = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("ColorIdxHaltungsSchraffur");
                if (notify)
                {
                    NotifyPropertyChanged("ColorIdxHaltungsSchraffur");
                    NotifyPropertyChangedFinished("ColorIdxHaltungsSchraffur");
                }
            }
        }

        /// <summary>
        /// Parameter: Farbindex des Schraffurmusters in den Haltungen (Feld ColorIdxHaltungsSchraffur): alter Wert
        /// </summary>
        protected short m_ColorIdxHaltungsSchraffurOld;

        /// <summary>
        /// Parameter: Farbindex des Schraffurmusters in den Wasserständen (Feld ColorIdxWasserstandsSchraffur)
        /// </summary>
        protected short m_ColorIdxWasserstandsSchraffur = 5;

        /// <summary>
        /// Property: Farbindex des Schraffurmusters in den Wasserständen (Feld ColorIdxWasserstandsSchraffur)
        /// </summary>
        [DBModel("short")]
        [Description("Farbe Wasserstandsschraffur")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_ColorIdxWasserstandsSchraffur", -1, false, true, false, false, false, -1, true)]
        public short ColorIdxWasserstandsSchraffur
        {
            get { return m_ColorIdxWasserstandsSchraffur; }
            set
            {
                bool notify = false;
                if (value != m_ColorIdxWasserstandsSchraffur)
                {
                    SetModified();
                    m_ColorIdxWasserstandsSchraffur = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("ColorIdxWasserstandsSchraffur");
                if (notify)
                {
                    NotifyPropertyChanged("ColorIdxWasserstandsSchraffur");
                    NotifyPropertyChangedFinished("ColorIdxWasserstandsSchraffur");
                }
            }
        }

        /// <summary>
        /// Parameter: Farbindex des Schraffurmusters in den Wasserständen (Feld ColorIdxWasserstandsSchraffur): alter Wert
        /// </summary>
        protected short m_ColorIdxWasserstandsSchraffurOld;

        /// <summary>
        /// Parameter: Farbindex des Schraffurmusters im Band (Feld ColorIdxBandSchraffur)
        /// </summary>
        protected short m_ColorIdxBandSchraffur = 256;

        /// <summary>
        /// Property: Farbindex des Schraffurmusters im Band (Feld ColorIdxBandSchraffur)
        /// </summary>
        [DBModel("short")]
        [Description("Farbe Schriftbandschraffur")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_ColorIdxBandSchraffur", -1, false, true, false, false, false, -1, true)]
        public short ColorIdxBandSchraffur
        {
            get { return m_ColorIdxBandSchraffur; }
            set
            {
                bool notify = false;
                if (value != m_ColorIdxBandSchraffur)
                {
                    SetModified();
                    m_ColorIdxBandSchraffur = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("ColorIdxBandSchraffur");
                if (notify)
                {
                    NotifyPropertyChanged("ColorIdxBandSchraffur");
                    NotifyPropertyChangedFinished("ColorIdxBandSchraffur");
                }
            }
        }

        /// <summary>
        /// Parameter: Farbindex des Schraffurmusters im Band (Feld ColorIdxBandSchraffur): alter Wert
        /// </summary>
        protected short m_ColorIdxBandSchraffurOld;

        /// <summary>
        /// Parameter: Haltungen schraffieren (Feld SchraffHaltungen)
        /// </summary>
        protected bool m_SchraffHaltungen = true;

        /// <summary>
        /// Property: Haltungen schraffieren (Feld SchraffHaltungen)
        /// </summary>
        [DBModel("bool")]
        [Description("Haltungen schraffieren")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_SchraffHaltungen", -1, false, true, false, false, false, -1, true)]
        public bool SchraffHaltungen
        {
            get { return m_SchraffHaltungen; }
            set
            {
                bool notify = false;
                if (value != m_SchraffHaltungen)
                {
                    SetModified();
                    m_SchraffHaltungen = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("SchraffHaltungen");
                if (notify)
                {
                    NotifyPropertyChanged("SchraffHaltungen");
                    NotifyPropertyChangedFinished("SchraffHaltungen");
                }
            }
        }

        /// <summary>
        /// Parameter: Haltungen schraffieren (Feld SchraffHaltungen): alter Wert
        /// </summary>
        protected bool m_SchraffHaltungenOld;

        /// <summary>
        /// Parameter: Wasserstände schraffieren (Feld SchraffGL)
        /// </summary>
        protected bool m_SchraffGL;

        /// <summary>
        /// Property: Wasserstände schraffieren (Feld SchraffGL)
        /// </summary>
        [DBModel("bool")]
        [Description("Wasserstände schraffieren")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_SchraffGL", -1, false, true, false, false, false, -1, true)]
        public bool SchraffGL
        {
            get { return m_SchraffGL; }
            set
            {
                bool notify = false;
                if (value != m_SchraffGL)
                {
                    SetModified();
                    m_SchraffGL = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("SchraffGL");
                if (notify)
                {
                    NotifyPropertyChanged("SchraffGL");
                    NotifyPropertyChangedFinished("SchraffGL");
                }
            }
        }

        /// <summary>
        /// Parameter: Wasserstände schraffieren (Feld SchraffGL): alter Wert
        /// </summary>
        protected bool m_SchraffGLOld;

        /// <summary>
        /// Parameter: Transparenz der Schraffur in den Haltungen
        /// </summary>
        protected short m_SchraffHaltungTransparenzPcnt = 90;

        /// <summary>
        /// Property: Transparenz der Schraffur in den Haltungen
        /// </summary>
        [DBModel("short")]
        [Description("Schraffurtransparenz")]
        [Extran.Database.Unit("Prozent", "%", "Prozent")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_SchraffHaltungTransparenzPcnt", -1, false, true, false, false, false, -1, true)]
        public short SchraffHaltungTransparenzPcnt
        {
            get { return m_SchraffHaltungTransparenzPcnt; }
            set
            {
                bool notify = false;
                if (value != m_SchraffHaltungTransparenzPcnt)
                {
                    SetModified();
                    m_SchraffHaltungTransparenzPcnt = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("SchraffHaltungTransparenzPcnt");
                if (notify)
                {
                    NotifyPropertyChanged("SchraffHaltungTransparenzPcnt");
                    NotifyPropertyChangedFinished("SchraffHaltungTransparenzPcnt");
                }
            }
        }

        /// <summary>
        /// Parameter: Transparenz der Schraffur in den Haltungen: alter Wert
        /// </summary>
        protected short m_SchraffHaltungTransparenzPcntOld;

        /// <summary>
        /// Parameter: Transparenz der Schraffur in den Wasserständen
        /// </summary>
        protected short m_SchraffGLTransparenzPcnt = 90;

        /// <summary>
        /// Property: Transparenz der Schraffur in den Wasserständen
        /// </summary>
        [DBModel("short")]
        [Description("Schraffurtransparenz")]
        [Extran.Database.Unit("Prozent", "%", "Prozent")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_SchraffGLTransparenzPcnt", -1, false, true, false, false, false, -1, true)]
        public short SchraffGLTransparenzPcnt
        {
            get { return m_SchraffGLTransparenzPcnt; }
            set
            {
                bool notify = false;
                if (value != m_SchraffGLTransparenzPcnt)
                {
                    SetModified();
                    m_SchraffGLTransparenzPcnt = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("SchraffGLTransparenzPcnt");
                if (notify)
                {
                    NotifyPropertyChanged("SchraffGLTransparenzPcnt");
                    NotifyPropertyChangedFinished("SchraffGLTransparenzPcnt");
                }
            }
        }

        /// <summary>
        /// Parameter: Transparenz der Schraffur in den Wasserständen: alter Wert
        /// </summary>
        protected short m_SchraffGLTransparenzPcntOld;

        /// <summary>
        /// Parameter: Transparenz der Schraffur im Band
        /// </summary>
        protected short m_SchraffBandTransparenzPcnt = 90;

        /// <summary>
        /// Property: Transparenz der Schraffur im Band
        /// </summary>
        [DBModel("short")]
        [Description("Schraffurtransparenz")]
        [Extran.Database.Unit("Prozent", "%", "Prozent")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_SchraffBandTransparenzPcnt", -1, false, true, false, false, false, -1, true)]
        public short SchraffBandTransparenzPcnt
        {
            get { return m_SchraffBandTransparenzPcnt; }
            set
            {
                bool notify = false;
                if (value != m_SchraffBandTransparenzPcnt)
                {
                    SetModified();
                    m_SchraffBandTransparenzPcnt = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("SchraffBandTransparenzPcnt");
                if (notify)
                {
                    NotifyPropertyChanged("SchraffBandTransparenzPcnt");
                    NotifyPropertyChangedFinished("SchraffBandTransparenzPcnt");
                }
            }
        }

        /// <summary>
        /// Parameter: Transparenz der Schraffur im Band: alter Wert
        /// </summary>
        protected short m_SchraffBandTransparenzPcntOld;

        /// <summary>
        /// Parameter: kleinste Haltungslänge, unterhalb der die Haltungsbeschriftung im Plan nicht mehr dargestellt wird
        /// </summary>
        protected double? m_MinLengthDisableText = 15;

        /// <summary>
        /// Property: kleinste Haltungslänge, unterhalb der die Haltungsbeschriftung im Plan nicht mehr dargestellt wird
        /// </summary>
        [DBModel("double")]
        [Description("Text nicht darstellen falls proj. Haltungslänge kürzer als")]
        [Extran.Database.Unit("m", "m", "Meter ")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_MinLengthDisableText", -1, true, true, false, false, false, -1, true)]
        public double? MinLengthDisableText
        {
            get { return m_MinLengthDisableText; }
            set
            {
                bool notify = false;
                // Nullable comparison means a change from null to a value, or from a value to
                // null, counts as a change and is stored and notified.
                if (value != m_MinLengthDisableText)
                {
                    SetModified();
                    m_MinLengthDisableText = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("MinLengthDisableText");
                if (notify)
                {
                    NotifyPropertyChanged("MinLengthDisableText");
                    NotifyPropertyChangedFinished("MinLengthDisableText");
                }
            }
        }

        /// <summary>
        /// Parameter: kleinste Haltungslänge, unterhalb der die Haltungsbeschriftung im Plan nicht mehr dargestellt wird: alter Wert
        /// </summary>
        protected double? m_MinLengthDisableTextOld;

        /// <summary>
        /// Parameter: Länge in [m] die eine Haltung aufweist, welche als Sonderbauwerk (Einzelpipe) angezeigt wird
        /// </summary>
        protected int m_SonderbauwerkLaenge = 25;

        /// <summary>
        /// Property: Länge in [m] die eine Haltung aufweist, welche als Sonderbauwerk (Einzelpipe) angezeigt wird
        /// </summary>
        [DBModel("int")]
        [Description("")]
        [Extran.Database.Unit("m", "m", "Meter ")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_SonderbauwerkLaenge", -1, false, true, false, false, false, -1, true)]
        public int SonderbauwerkLaenge
        {
            get { return m_SonderbauwerkLaenge; }
            set
            {
                bool notify = false;
                if (value != m_SonderbauwerkLaenge)
                {
                    SetModified();
                    m_SonderbauwerkLaenge = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("SonderbauwerkLaenge");
                if (notify)
                {
                    NotifyPropertyChanged("SonderbauwerkLaenge");
                    NotifyPropertyChangedFinished("SonderbauwerkLaenge");
                }
            }
        }

        /// <summary>
        /// Parameter: Länge in [m] die eine Haltung aufweist, welche als Sonderbauwerk (Einzelpipe) angezeigt wird: alter Wert
        /// </summary>
        protected int m_SonderbauwerkLaengeOld;

        /// <summary>
        /// Parameter: in der Liste der Haltungsprofile nur die im Netz verwendeten Profile anzeigen?
        /// </summary>
        protected bool m_ZeigeNurVerwendeteProfile;

        /// <summary>
        /// Property: in der Liste der Haltungsprofile nur die im Netz verwendeten Profile anzeigen?
        /// </summary>
        [DBModel("bool")]
        [Description("")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_ZeigeNurVerwendeteProfile", -1, false, true, false, false, false, -1, true)]
        public bool ZeigeNurVerwendeteProfile
        {
            get { return m_ZeigeNurVerwendeteProfile; }
            set
            {
                bool notify = false;
                if (value != m_ZeigeNurVerwendeteProfile)
                {
                    SetModified();
                    m_ZeigeNurVerwendeteProfile = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("ZeigeNurVerwendeteProfile");
                if (notify)
                {
                    NotifyPropertyChanged("ZeigeNurVerwendeteProfile");
                    NotifyPropertyChangedFinished("ZeigeNurVerwendeteProfile");
                }
            }
        }

        /// <summary>
        /// Parameter: in der Liste der Haltungsprofile nur die im Netz verwendeten Profile anzeigen?: alter Wert
        /// </summary>
        protected bool m_ZeigeNurVerwendeteProfileOld;

        /// <summary>
        /// Parameter: UseLongDescriptors
        /// </summary>
        protected bool m_UseLongDescriptors = true;

        /// <summary>
        /// Property: UseLongDescriptors
        /// </summary>
        [DBModel("bool")]
        [Description("")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_UseLongDescriptors", -1, false, true, false, false, false, -1, true)]
        public bool UseLongDescriptors
        {
            get { return m_UseLongDescriptors; }
            set
            {
                bool notify = false;
                if (value != m_UseLongDescriptors)
                {
                    SetModified();
                    m_UseLongDescriptors = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("UseLongDescriptors");
                if (notify)
                {
                    NotifyPropertyChanged("UseLongDescriptors");
                    NotifyPropertyChangedFinished("UseLongDescriptors");
                }
            }
        }

        /// <summary>
        /// Parameter: UseLongDescriptors: alter Wert
        /// </summary>
        protected bool m_UseLongDescriptorsOld;

        /// <summary>
        /// Parameter: Bezugshöhe
        /// </summary>
        protected EGipsLaengsschnittHoehenBezug m_Nullniveau;

        /// <summary>
        /// Property: Bezugshöhe
        /// </summary>
        [DBModel("EGipsLaengsschnittHoehenBezug")]
        [Description("")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_Nullniveau", -1, false, true, false, false, false, -1, true)]
        public EGipsLaengsschnittHoehenBezug Nullniveau
        {
            get { return m_Nullniveau; }
            set
            {
                bool notify = false;
                if (value != m_Nullniveau)
                {
                    SetModified();
                    m_Nullniveau = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("Nullniveau");
                if (notify)
                {
                    NotifyPropertyChanged("Nullniveau");
                    NotifyPropertyChangedFinished("Nullniveau");
                }
            }
        }

        /// <summary>
        /// Parameter: Bezugshöhe: alter Wert
        /// </summary>
        protected EGipsLaengsschnittHoehenBezug m_NullniveauOld;

        /// <summary>
        /// Parameter: Anschlusskreise auf Deckelhöhe?
        /// </summary>
        protected bool m_AnschlusskreisAufDeckelhoehe = true;

        /// <summary>
        /// Property: Anschlusskreise auf Deckelhöhe?
        /// </summary>
        [DBModel("bool")]
        [Description("")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_AnschlusskreisAufDeckelhoehe", -1, false, false, false, false, false, -1, false)]
        public bool AnschlusskreisAufDeckelhoehe
        {
            get { return m_AnschlusskreisAufDeckelhoehe; }
            set
            {
                bool notify = false;
                if (value != m_AnschlusskreisAufDeckelhoehe)
                {
                    SetModified();
                    m_AnschlusskreisAufDeckelhoehe = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("AnschlusskreisAufDeckelhoehe");
                if (notify)
                {
                    NotifyPropertyChanged("AnschlusskreisAufDeckelhoehe");
                    NotifyPropertyChangedFinished("AnschlusskreisAufDeckelhoehe");
                }
            }
        }

        /// <summary>
        /// Parameter: Anschlusskreise auf Deckelhöhe?: alter Wert
        /// </summary>
        protected bool m_AnschlusskreisAufDeckelhoeheOld;

        /// <summary>
        /// Parameter: Außendurchmesser anzeigen
        /// </summary>
        protected bool m_ShowAussendurchmesser;

        /// <summary>
        /// Property: Außendurchmesser anzeigen
        /// </summary>
        [DBModel("bool")]
        [Description("")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_ShowAussendurchmesser", -1, false, true, false, false, false, -1, false)]
        public bool ShowAussendurchmesser
        {
            get { return m_ShowAussendurchmesser; }
            set
            {
                bool notify = false;
                if (value != m_ShowAussendurchmesser)
                {
                    SetModified();
                    m_ShowAussendurchmesser = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("ShowAussendurchmesser");
                if (notify)
                {
                    NotifyPropertyChanged("ShowAussendurchmesser");
                    NotifyPropertyChangedFinished("ShowAussendurchmesser");
                }
            }
        }

        /// <summary>
        /// Parameter: Außendurchmesser anzeigen: alter Wert
        /// </summary>
        protected bool m_ShowAussendurchmesserOld;

        protected bool m_UseColoringNodes;

        protected bool m_UseColoringNodesOld;

        [DBModel("bool")]
        [Description("Auswahlfarbe für Schachtelemente verwenden")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_UseColoringNodes", -1, false, true, false, false, false, -1, true)]
        public bool UseColoringNodes
        {
            get { return m_UseColoringNodes; }
            set
            {
                bool notify = false;
                if (value != m_UseColoringNodes)
                {
                    SetModified();
                    m_UseColoringNodes = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("UseColoringNodes");
                if (notify)
                {
                    NotifyPropertyChanged("UseColoringNodes");
                    NotifyPropertyChangedFinished("UseColoringNodes");
                }
            }
        }

        protected bool m_UseColoringPipes;

        protected bool m_UseColoringPipesOld;

        [DBModel("bool")]
        [Description("Auswahlfarbe für Haltungen verwenden")]
        [EvdaniaMetaData("GipsLaengsschnittConfigurationDO_UseColoringPipes", -1, false, true, false, false, false, -1, true)]
        public bool UseColoringPipes
        {
            get { return m_UseColoringPipes; }
            set
            {
                bool notify = false;
                if (value != m_UseColoringPipes)
                {
                    SetModified();
                    m_UseColoringPipes = value;
                    notify = true;
                }

                if (notify)
                    NotifyPropertyChangedStarted("UseColoringPipes");
                if (notify)
                {
                    NotifyPropertyChanged("UseColoringPipes");
                    NotifyPropertyChangedFinished("UseColoringPipes");
                }
            }
        }

        /// <summary>
        /// Die Konstruktormethode rüstet alle Felder, die der Datenbank entsprechen, mit einem Standardwert aus.
        /// </summary>
        public GipsLaengsschnittConfigurationDO()
        {

        }

        // öffentliche Methoden

        #region Export & Clone & Import
        protected override void DoInnerCopy(EvdaniaSystem system, BusinessEntity entityNew, bool newName)
        {
            base.DoInnerCopy(system, entityNew, newName);

            var copy = (GipsLaengsschnittConfigurationDO)entityNew;

            // The copy first gets fresh default graphs with their own ids, then takes the colours
            // and line types of this instance. Numbers not among the defaults are added to the
            // copy, and the graph objects are never shared between the two instances.
            copy.InsertRechenlaufGraphen();
            // foreach over a null RechenlaufGraphen throws, so the source must have its graphs
            // loaded or created before it is copied.
            foreach (var kvp in RechenlaufGraphen)
                copy.UpdateRechenlaufGraph(kvp.Value.Nummer, kvp.Value.ColorIndex, kvp.Value.LinienTyp);
        }

        public override void ExportToModelDB(DirectDatabase db)
        {
            base.ExportToModelDB(db);
            // The graphs are written after the base record and are keyed by this configuration's
            // Id.
            GipsRechenlaufGraphDO.UpdateDB(db, Id, dictRechenlaufGraphen);
        }

        public override void FillFromDB(DirectDatabase db)
        {
            base.FillFromDB(db);
            // After the graphs are read, a stored set of exactly four entries gets the dry-weather
            // graphs 11 to 14 added with their defaults. Any other count is kept as read, and a
            // null result stays null.
            dictRechenlaufGraphen = GipsRechenlaufGraphDO.ReadFromDB(db, Id);

            // for db compatibility
            if (dictRechenlaufGraphen != null && dictRechenlaufGraphen.Count == 4)
                InsertOnlyTrockenwetterGraphen();
        }
        #endregion

        #region Output
        protected override bool ResultOutput
        {
            // The configuration writes no result rows; it is stored only with the model, as
            // ModelOutput says.
            get { return false; }
        }

        private void ExecuteDbCommandResult(DbCommand command)
        {

        }
        #endregion

        #region Input/Output
        protected override bool ModelOutput
        {
            get { return true; }
        }

        protected override string ResultTable
        {
            get { return "GipsLaengsschnittConfiguration"; }
        }

        private void ExecuteDbCommandStamm(DbCommand command)
        {
            // Each parameter name must match a property listed here, and the indexer throws if the
            // command lacks a name.
            command.Parameters["@HeightFactor"].Value = HeightFactor;
            command.Parameters["@TextHeightInRows"].Value = TextHeightInRows;
            command.Parameters["@TextwidthFactor"].Value = TextwidthFactor;
            command.Parameters["@ShortWaterLevelMarks"].Value = ShortWaterLevelMarks;
            command.Parameters["@FrequencyOfUeberstau"].Value = FrequencyOfUeberstau;
            command.Parameters["@UseDigitalGroundModel"].Value = UseDigitalGroundModel;
            command.Parameters["@UseSimulationLength"].Value = UseSimulationLength;
            command.Parameters["@Columns"].Value = Columns;
            command.Parameters["@DrawConnection"].Value = DrawConnection;
            command.Parameters["@ShowConnectionHeight"].Value = ShowConnectionHeight;
            command.Parameters["@ShowProfiltyp"].Value = ShowProfiltyp;
            command.Parameters["@ShowDiameter"].Value = ShowDiameter;
            command.Parameters["@ScalingFactorCircles"].Value = ScalingFactorCircles;
            command.Parameters["@TextStyleACAD"].Value = TextStyleACAD;
            command.Parameters["@SchraffBand"].Value = SchraffBand;
            command.Parameters["@SchraffHaltungMuster"].Value = SchraffHaltungMuster;
            command.Parameters["@SchraffGLMuster"].Value = SchraffGLMuster;
            command.Parameters["@SchraffHaltungUseElemColor"].Value = SchraffHaltungUseElemColor;
            command.Parameters["@SchraffWasserstandUseGLColor"].Value = SchraffWasserstandUseGLColor;
            command.Parameters["@ColorIdxHaltungsSchraffur"].Value = ColorIdxHaltungsSchraffur;
            command.Parameters["@ColorIdxWasserstandsSchraffur"].Value = ColorIdxWasserstandsSchraffur;
            command.Parameters["@ColorIdxBandSchraffur"].Value = ColorIdxBandSchraffur;
            command.Parameters["@SchraffHaltungen"].Value = SchraffHaltungen;
            command.Parameters["@SchraffGL"].Value = SchraffGL;
            command.Parameters["@SchraffHaltungTransparenzPcnt"].Value = SchraffHaltungTransparenzPcnt;
            command.Parameters["@SchraffGLTransparenzPcnt"].Value = SchraffGLTransparenzPcnt;
            command.Parameters["@SchraffBandTransparenzPcnt"].Value = SchraffBandTransparenzPcnt;
            // A null MinLengthDisableText is passed to the parameter as null.
            command.Parameters["@MinLengthDisableText"].Value = MinLengthDisableText;
            command.Parameters["@SonderbauwerkLaenge"].Value = SonderbauwerkLaenge;
            command.Parameters["@ZeigeNurVerwendeteProfile"].Value = ZeigeNurVerwendeteProfile;
            command.Parameters["@UseLongDescriptors"].Value = UseLongDescriptors;
            command.Parameters["@Nullniveau"].Value = Nullniveau;
            command.Parameters["@AnschlusskreisAufDeckelhoehe"].Value = AnschlusskreisAufDeckelhoehe;
            command.Parameters["@ShowAussendurchmesser"].Value = ShowAussendurchmesser;
            command.Parameters["@UseColoringNodes"].Value = UseColoringNodes;
            command.Parameters["@UseColoringPipes"].Value = UseColoringPipes;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            // The timestamp goes through the converter so that its value matches the command's
            // provider.
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // @Original_Id exists only in some commands, so it is filled only when the command
            // defines it.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = Id;
            command.ExecuteNonQuery();
        }
        #endregion

        #region Copy2Old / CopyFromOld
        protected override void Copy2Old()
        {
            // Every persisted field, together with Name and Kommentar, must be listed here and in
            // CopyFromOld, or an undo would leave that field unchanged.
            m_HeightFactorOld = m_HeightFactor;
            m_TextHeightInRowsOld = m_TextHeightInRows;
            m_TextwidthFactorOld = m_TextwidthFactor;
            m_ShortWaterLevelMarksOld = m_ShortWaterLevelMarks;
            m_FrequencyOfUeberstauOld = m_FrequencyOfUeberstau;
            m_UseDigitalGroundModelOld = m_UseDigitalGroundModel;
            m_UseSimulationLengthOld = m_UseSimulationLength;
            m_ColumnsOld = m_Columns;
            m_DrawConnectionOld = m_DrawConnection;
            m_ShowConnectionHeightOld = m_ShowConnectionHeight;
            m_ShowProfiltypOld = m_ShowProfiltyp;
            m_ShowDiameterOld = m_ShowDiameter;
            m_ScalingFactorCirclesOld = m_ScalingFactorCircles;
            m_TextStyleACADOld = m_TextStyleACAD;
            m_SchraffBandOld = m_SchraffBand;
            m_SchraffHaltungMusterOld = m_SchraffHaltungMuster;
            m_SchraffGLMusterOld = m_SchraffGLMuster;
            m_SchraffHaltungUseElemColorOld = m_SchraffHaltungUseElemColor;
            m_SchraffWasserstandUseGLColorOld = m_SchraffWasserstandUseGLColor;
            m_ColorIdxHaltungsSchraffurOld = m_ColorIdxHaltungsSchraffur;
            m_ColorIdxWasserstandsSchraffurOld = m_ColorIdxWasserstandsSchraffur;
            m_ColorIdxBandSchraffurOld = m_ColorIdxBandSchraffur;
            m_SchraffHaltungenOld = m_SchraffHaltungen;
            m_SchraffGLOld = m_SchraffGL;
            m_SchraffHaltungTransparenzPcntOld = m_SchraffHaltungTransparenzPcnt;
            m_SchraffGLTransparenzPcntOld = m_SchraffGLTransparenzPcnt;
            m_SchraffBandTransparenzPcntOld = m_SchraffBandTransparenzPcnt;
            m_MinLengthDisableTextOld = m_MinLengthDisableText;
            m_SonderbauwerkLaengeOld = m_SonderbauwerkLaenge;
            m_ZeigeNurVerwendeteProfileOld = m_ZeigeNurVerwendeteProfile;
            m_UseLongDescriptorsOld = m_UseLongDescriptors;
            m_NullniveauOld = m_Nullniveau;
            m_AnschlusskreisAufDeckelhoeheOld = m_AnschlusskreisAufDeckelhoehe;
            m_ShowAussendurchmesserOld = m_ShowAussendurchmesser;
            m_UseColoringNodesOld = m_UseColoringNodes;
            m_UseColoringPipesOld = m_UseColoringPipes;
            m_NameOld = m_Name;
            m_KommentarOld = m_Kommentar;
        }

        protected override void CopyFromOld()
        {
            // Restoring goes through the setters, so each value that differs is marked modified
            // again, raises its notifications and runs its rule.
            HeightFactor = m_HeightFactorOld;
            TextHeightInRows = m_TextHeightInRowsOld;
            TextwidthFactor = m_TextwidthFactorOld;
            ShortWaterLevelMarks = m_ShortWaterLevelMarksOld;
            FrequencyOfUeberstau = m_FrequencyOfUeberstauOld;
            UseDigitalGroundModel = m_UseDigitalGroundModelOld;
            UseSimulationLength = m_UseSimulationLengthOld;
            Columns = m_ColumnsOld;
            DrawConnection = m_DrawConnectionOld;
            ShowConnectionHeight = m_ShowConnectionHeightOld;
            ShowProfiltyp = m_ShowProfiltypOld;
            ShowDiameter = m_ShowDiameterOld;
            ScalingFactorCircles = m_ScalingFactorCirclesOld;
            TextStyleACAD = m_TextStyleACADOld;
            SchraffBand = m_SchraffBandOld;
            SchraffHaltungMuster = m_SchraffHaltungMusterOld;
            SchraffGLMuster = m_SchraffGLMusterOld;
            SchraffHaltungUseElemColor = m_SchraffHaltungUseElemColorOld;
            SchraffWasserstandUseGLColor = m_SchraffWasserstandUseGLColorOld;
            ColorIdxHaltungsSchraffur = m_ColorIdxHaltungsSchraffurOld;
            ColorIdxWasserstandsSchraffur = m_ColorIdxWasserstandsSchraffurOld;
            ColorIdxBandSchraffur = m_ColorIdxBandSchraffurOld;
            SchraffHaltungen = m_SchraffHaltungenOld;
            SchraffGL = m_SchraffGLOld;
            SchraffHaltungTransparenzPcnt = m_SchraffHaltungTransparenzPcntOld;
            SchraffGLTransparenzPcnt = m_SchraffGLTransparenzPcntOld;
            SchraffBandTransparenzPcnt = m_SchraffBandTransparenzPcntOld;
            MinLengthDisableText = m_MinLengthDisableTextOld;
            SonderbauwerkLaenge = m_SonderbauwerkLaengeOld;
            ZeigeNurVerwendeteProfile = m_ZeigeNurVerwendeteProfileOld;
            UseLongDescriptors = m_UseLongDescriptorsOld;
            Nullniveau = m_NullniveauOld;
            AnschlusskreisAufDeckelhoehe = m_AnschlusskreisAufDeckelhoeheOld;
            ShowAussendurchmesser = m_ShowAussendurchmesserOld;
            UseColoringNodes = m_UseColoringNodesOld;
            UseColoringPipes = m_UseColoringPipesOld;
            Name = m_NameOld;
            Kommentar = m_KommentarOld;
        }
        #endregion

        #region ExecuteDbCommand
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            // Commands for the result attribute go to the result writer, and every other attribute
            // type writes the model record.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
                return;
            }
            else
            {
                ExecuteDbCommandStamm(command);
            }

        }
        #endregion

        #region Validate
        public override bool Validate()
        {
            bool result = base.Validate();
            // The &= operator evaluates every rule even after one has failed, so each rule gets to
            // report its own message.
            result &= ruleGipsLaengsschnittConfigurationHeightFactor.IsValid(this);
            result &= ruleGipsLaengsschnittConfigurationTextHeightInRows.IsValid(this);
            result &= ruleGipsLaengsschnittConfigurationTextwidthFactor.IsValid(this);
            result &= ruleGipsLaengsschnittConfigurationScalingFactorCircles.IsValid(this);
            return result;
        }
        #endregion

        // statische (öffentliche) Methoden

        #region GetConfiguration
        /// <summary>
        /// Ermittelt die für alle GIPS-Optionen gemeinsam benutzte Option "Configuration" und legt diese gegebenenfalls an.
        /// </summary>
        /// <param name="evdaniaSystem">
        /// aktuelle Projektumgebung des Pflegemoduls
        /// </param>
        /// <returns>
        /// In der aktuellenn Projektumgebung verwendete Option
        /// </returns>
        public static GipsLaengsschnittConfigurationDO GetConfiguration(EvdaniaSystem evdaniaSystem)
        {
            // The configuration is found by the fixed name "Configuration", so every caller shares
            // one instance per system.
            GipsLaengsschnittConfigurationDO entity = evdaniaSystem.GetByName<GipsLaengsschnittConfigurationDO>("Configuration");
            if (entity == null)
            {
                entity = evdaniaSystem.CreateEntity<GipsLaengsschnittConfigurationDO>();
                // The name must match the lookup above, or the next call would create another
                // instance.
                entity.Name = "Configuration";
                // A newly created configuration starts with the eight default graphs. A loaded one
                // gets its graphs from FillFromDB.
                entity.InsertRechenlaufGraphen();
            }
            return entity;
        }
        #endregion

        // private data 

        private Dictionary<short, GipsRechenlaufGraphDO> dictRechenlaufGraphen;

        public static readonly string DefaultGraphLinienTyp = "...";

        public static readonly short DefaultColorIndex = 256;

        private const short OffsetNummerTrockenwetter = 10;

        // public methods
        public override int GetHelpId()
        {
            // A return value of 0 means no help page is attached to this object.
            return 0;
        }

        // public properties

        public Dictionary<short, GipsRechenlaufGraphDO> RechenlaufGraphen
        {
            get { return dictRechenlaufGraphen; }
        }

        public void UpdateRechenlaufGraph(short nummer, short colorIndex, string linienTyp)
        {
            if (dictRechenlaufGraphen == null)
            {
                // The first graph added to a null dictionary creates the dictionary, which then
                // holds only that graph.
                dictRechenlaufGraphen = new Dictionary<short, GipsRechenlaufGraphDO>();
                InsertRechenlaufGraph(nummer, colorIndex, linienTyp);
            }
            else if (!dictRechenlaufGraphen.ContainsKey(nummer))
            {
                InsertRechenlaufGraph(nummer, colorIndex, linienTyp);
            }
            else
            {
                // An existing graph is changed in place, so its Id and ObjectId are kept.
                GipsRechenlaufGraphDO graph = dictRechenlaufGraphen[nummer];
                graph.ColorIndex = colorIndex;
                graph.LinienTyp = linienTyp;
            }
        }

        public void ResetRechenlaufGraphIds()
        {
            foreach (var kvp in RechenlaufGraphen)
            {
                // This re-binds every graph to the current Id and gives it a new id.
                // RechenlaufGraphen must be non-null.
                kvp.Value.ObjectId = Id;
                kvp.Value.Id = evdaniaSystem.GetNextId();
            }
        }

        public bool GetRechenlaufGraphAttributes(short nummer, bool trocken, ref short colorIndex, ref string linienTyp)
        {
            // The ref arguments are left untouched when no graph is found, so the caller's values
            // act as the fallback.
            bool found = false;

            if (dictRechenlaufGraphen != null)
            {
                if (dictRechenlaufGraphen.ContainsKey(trocken ? (short)(nummer + OffsetNummerTrockenwetter) : nummer))
                {
                    found = true;
                    // For a dry-weather lookup the entry is read under the run number plus
                    // OffsetNummerTrockenwetter. For example, run 2 reads key 12. The found flag
                    // reflects whether the key that is read is present.
                    colorIndex = dictRechenlaufGraphen[trocken ? (short)(nummer + OffsetNummerTrockenwetter) : nummer].ColorIndex;
                    linienTyp = dictRechenlaufGraphen[trocken ? (short)(nummer + OffsetNummerTrockenwetter) : nummer].LinienTyp;
                }
            }

            return found;
        }

        // private methods
        private void InsertRechenlaufGraphen()
        {
            // This replaces any existing dictionary. Runs 1 to 4 get their own colour indices, and
            // their dry-weather counterparts 11 to 14 all get colour index 24.
            dictRechenlaufGraphen = new Dictionary<short, GipsRechenlaufGraphDO>();
            InsertRechenlaufGraph(1, 4, "Continuous");
            InsertRechenlaufGraph(2, 92, "Continuous");
            InsertRechenlaufGraph(3, 2, "Continuous");
            InsertRechenlaufGraph(4, 8, "Continuous");
            InsertRechenlaufGraph(11, 24, "Continuous");
            InsertRechenlaufGraph(12, 24, "Continuous");
            InsertRechenlaufGraph(13, 24, "Continuous");
            InsertRechenlaufGraph(14, 24, "Continuous");
        }

        private void InsertOnlyTrockenwetterGraphen()
        {
            // This adds to the dictionary already loaded, so dictRechenlaufGraphen must be
            // non-null here.
            InsertRechenlaufGraph(11, 24, "Continuous");
            InsertRechenlaufGraph(12, 24, "Continuous");
            InsertRechenlaufGraph(13, 24, "Continuous");
            InsertRechenlaufGraph(14, 24, "Continuous");
        }

        private void InsertRechenlaufGraph(short nummer, short colorIndex, string linienTyp)
        {
            GipsRechenlaufGraphDO graph = new GipsRechenlaufGraphDO();
            // Each graph gets its own id from the system, and its ObjectId is set to this
            // configuration's Id as it is at this moment.
            graph.Id = EvdaniaSystem.GetNextId();
            graph.ObjectId = Id;
            graph.Nummer = nummer;
            graph.ColorIndex = colorIndex;
            graph.LinienTyp = linienTyp;
            // Assigning through the indexer overwrites an entry with the same number instead of
            // throwing on a duplicate key.
            dictRechenlaufGraphen[nummer] = graph;
        }

        /// <summary>
        /// Wird für die Neuanlage eines Projektes verwendet, falls in einem bestehenden Projekt
        /// kein Eintrag für die Konfiguration vorhanden ist (z.B. bei EPA &lt; 8.1). Die Felder werden mit den
        /// Standardwerten belegt.
        /// </summary>
        public void SetNewDefaultsLess81()
        {
            // A fresh instance supplies the field initializer defaults, for example transparency
            // 90 percent, band colour 256, minimum text length 15 m and text style LAENGSSCHNITT.
            GipsLaengsschnittConfigurationDO initialConfig =
                new GipsLaengsschnittConfigurationDO();

            // Only the hatching, colour, transparency, label and text style settings are reset
            // here. The scaling factors, columns and graphs keep their current values.
            SchraffGL = initialConfig.SchraffGL;
            SchraffGLMuster = initialConfig.SchraffGLMuster;
            SchraffHaltungMuster = initialConfig.SchraffHaltungMuster;
            SchraffHaltungUseElemColor = initialConfig.SchraffHaltungUseElemColor;
            SchraffWasserstandUseGLColor = initialConfig.SchraffWasserstandUseGLColor;
            ColorIdxBandSchraffur = initialConfig.ColorIdxBandSchraffur;
            ColorIdxHaltungsSchraffur = initialConfig.ColorIdxHaltungsSchraffur;
            ColorIdxWasserstandsSchraffur = initialConfig.ColorIdxWasserstandsSchraffur;
            SchraffHaltungTransparenzPcnt = initialConfig.SchraffHaltungTransparenzPcnt;
            SchraffGLTransparenzPcnt = initialConfig.SchraffGLTransparenzPcnt;
            SchraffBandTransparenzPcnt = initialConfig.SchraffBandTransparenzPcnt;
            MinLengthDisableText = initialConfig.MinLengthDisableText;
            SonderbauwerkLaenge = initialConfig.SonderbauwerkLaenge;
            ZeigeNurVerwendeteProfile = initialConfig.ZeigeNurVerwendeteProfile;
            UseLongDescriptors = initialConfig.UseLongDescriptors;
            TextStyleACAD = initialConfig.TextStyleACAD;
        }
    }
}
