using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;

using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Gips.Interface;

// ReSharper disable InconsistentNaming

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Entity for GipsLabelContent
    /// </summary>
    [Serializable()]
    [Description("")]
    [DBModelAttribute("GipsLabelContent", true)]
    public class GipsLabelContentDO : EvdaniaObjektDO, IGipsDataModelObject
    {
        #region Variablen
        /// <summary>
        /// Datenhaltung für die Eigenschaft PropertyHint 
        /// PropertyHint
        /// </summary>
        protected string m_PropertyHint = null;
        /// <summary>
        /// Datenhaltung für die Eigenschaft Prefix 
        /// Präfix
        /// </summary>
        protected string m_Prefix = null;
        /// <summary>
        /// Datenhaltung für die Eigenschaft Postfix 
        /// Postfix
        /// </summary>
        protected string m_Postfix = null;
        /// <summary>
        /// Datenhaltung für die Eigenschaft LabelConfiguration 
        /// Zugehörige Beschriftung
        /// </summary>
        protected string m_LabelConfiguration = null;
        /// <summary>
        /// Datenhaltung für die Eigenschaft LabelConfigurationRef 
        /// Referenz für Zugehörige Beschriftung
        /// </summary>
        private GipsLabelConfigurationDO m_LabelConfigurationRef = null;
        /// <summary>
        /// Validierungsregel für die Eigenschaft LabelConfiguration
        /// </summary>
        public static ValidationRule<GipsLabelContentDO> ruleGipsLabelContentLabelConfigurationRef = new ValidationRule<GipsLabelContentDO>(entity => ruleGipsLabelContentLabelConfigurationRef.Validate(entity, entity.m_LabelConfigurationRef),
                new CheckElement[] {
            new CheckReference() {
                Reference = "LabelConfiguration",
                Typ = Evdania.Basestructures.Enums.ValidationType.Error,
                Optional = false,
                Category = "Gips",
                ErrorNumber = ""}},
                "ruleGipsLabelContentLabelConfigurationRef".GetHashCode(), "LabelConfiguration");
        /// <summary>
        /// Datenhaltung für die Eigenschaft Content1 
        /// Inhalt 1
        /// </summary>
        protected string m_Content1 = null;
        /// <summary>
        /// Datenhaltung für die Eigenschaft Content2 
        /// Inhalt 2
        /// </summary>
        protected string m_Content2 = null;
        /// <summary>
        /// Datenhaltung für die Eigenschaft Content3 
        /// Inhalt 3
        /// </summary>
        protected string m_Content3 = null;
        /// <summary>
        /// Datenhaltung für die Eigenschaft Content4 
        /// Inhalt 4
        /// </summary>
        protected string m_Content4 = null;
        /// <summary>
        /// Datenhaltung für die Eigenschaft Content5 
        /// Inhalt 5
        /// </summary>
        protected string m_Content5 = null;
        /// <summary>
        /// Datenhaltung für die Eigenschaft Content6 
        /// Inhalt 6
        /// </summary>
        protected string m_Content6 = null;
        /// <summary>
        /// Datenhaltung für die Eigenschaft Content7 
        /// Inhalt 7
        /// </summary>
        protected string m_Content7 = null;
        /// <summary>
        /// Datenhaltung für die Eigenschaft Content8 
        /// Inhalt 8
        /// </summary>
        protected string m_Content8 = null;
        /// <summary>
        /// Datenhaltung für die Eigenschaft Content9 
        /// Inhalt 9
        /// </summary>
        protected string m_Content9 = null;
        /// <summary>
        /// Datenhaltung für die Eigenschaft Content10 
        /// Inhalt 10
        /// </summary>
        protected string m_Content10 = null;
        /// <summary>
        /// Datenhaltung für die Eigenschaft Content11 
        /// Inhalt 11
        /// </summary>
        protected string m_Content11 = null;
        /// <summary>
        /// Datenhaltung für die Eigenschaft Content12 
        /// Inhalt 12
        /// </summary>
        protected string m_Content12 = null;
        /// <summary>
        /// Datenhaltung für die Eigenschaft Content13 
        /// Inhalt 13
        /// </summary>
        protected string m_Content13 = null;
        /// <summary>
        /// Datenhaltung für die Eigenschaft Content14 
        /// Inhalt 14
        /// </summary>
        protected string m_Content14 = null;
        /// <summary>
        /// Datenhaltung für die Eigenschaft LabelConfigurationOld 
        /// Datenhaltung für die Eigenschaft LabelConfiguration vor der letzten Änderung
        /// </summary>
        protected string m_LabelConfigurationOld = null;
        /// <summary>
        /// Datenhaltung für die Eigenschaft Content1Old 
        /// Datenhaltung für die Eigenschaft Content1 vor der letzten Änderung
        /// </summary>
        protected string m_Content1Old = null;
        /// <summary>
        /// Datenhaltung für die Eigenschaft Content2Old 
        /// Datenhaltung für die Eigenschaft Content2 vor der letzten Änderung
        /// </summary>
        protected string m_Content2Old = null;
        /// <summary>
        /// Datenhaltung für die Eigenschaft Content3Old 
        /// Datenhaltung für die Eigenschaft Content3 vor der letzten Änderung
        /// </summary>
        protected string m_Content3Old = null;
        /// <summary>
        /// Datenhaltung für die Eigenschaft Content4Old 
        /// Datenhaltung für die Eigenschaft Content4 vor der letzten Änderung
        /// </summary>
        protected string m_Content4Old = null;
        /// <summary>
        /// Datenhaltung für die Eigenschaft Content5Old 
        /// Datenhaltung für die Eigenschaft Content5 vor der letzten Änderung
        /// </summary>
        protected string m_Content5Old = null;
        /// <summary>
        /// Datenhaltung für die Eigenschaft Content6Old 
        /// Datenhaltung für die Eigenschaft Content6 vor der letzten Änderung
        /// </summary>
        protected string m_Content6Old = null;
        /// <summary>
        /// Datenhaltung für die Eigenschaft Content7Old 
        /// Datenhaltung für die Eigenschaft Content7 vor der letzten Änderung
        /// </summary>
        protected string m_Content7Old = null;
        /// <summary>
        /// Datenhaltung für die Eigenschaft Content8Old 
        /// Datenhaltung für die Eigenschaft Content8 vor der letzten Änderung
        /// </summary>
        protected string m_Content8Old = null;
        /// <summary>
        /// Datenhaltung für die Eigenschaft Content9Old 
        /// Datenhaltung für die Eigenschaft Content9 vor der letzten Änderung
        /// </summary>
        protected string m_Content9Old = null;
        /// <summary>
        /// Datenhaltung für die Eigenschaft Content10Old 
        /// Datenhaltung für die Eigenschaft Content10 vor der letzten Änderung
        /// </summary>
        protected string m_Content10Old = null;
        /// <summary>
        /// Datenhaltung für die Eigenschaft Content11Old 
        /// Datenhaltung für die Eigenschaft Content11 vor der letzten Änderung
        /// </summary>
        protected string m_Content11Old = null;
        /// <summary>
        /// Datenhaltung für die Eigenschaft Content12Old 
        /// Datenhaltung für die Eigenschaft Content12 vor der letzten Änderung
        /// </summary>
        protected string m_Content12Old = null;
        /// <summary>
        /// Datenhaltung für die Eigenschaft Content13Old 
        /// Datenhaltung für die Eigenschaft Content13 vor der letzten Änderung
        /// </summary>
        protected string m_Content13Old = null;
        /// <summary>
        /// Datenhaltung für die Eigenschaft Content14Old 
        /// Datenhaltung für die Eigenschaft Content14 vor der letzten Änderung
        /// </summary>
        protected string m_Content14Old = null;
		#endregion

		#region EvdaniaObjektDO-member
		public override int GetHelpId()
        {
            return 0;
        }
        #endregion


		#region Eigenschaften
        /// <summary>
        /// Eigenschaft PropertyHint 
        /// Wird in der Datenhaltungsvariablen m_PropertyHint gehalten.
        /// </summary>
        /// <value>PropertyHint</value>
        [Description("")]
        [EvdaniaMetaData("GipsLabelContentDO_PropertyHint", -1, false, true, false, false, false, -1, false)]
        public string PropertyHint
        {
            get
            {
                return m_PropertyHint;
            }
            set
            {
                bool hasChanged = false;
                // PropertyHint does not call SetModified and is not written by the database
                // command, so a change here alone does not make the record need saving.
                if (value != m_PropertyHint)
                {
                    m_PropertyHint = value;
                    hasChanged = true;

                }
                if (hasChanged)
                    NotifyPropertyChangedStarted("PropertyHint");
                if (hasChanged)
                {
                    NotifyPropertyChanged("PropertyHint");
                    NotifyPropertyChangedFinished("PropertyHint");
                }
            }
        }
        /// <summary>
        /// Eigenschaft Prefix 
        /// Wird in der Datenhaltungsvariablen m_Prefix gehalten.
        /// </summary>
        /// <value>Präfix</value>
        [Description("")]
        [EvdaniaMetaData("GipsLabelContentDO_Prefix", -1, true, true, false, false, false, -1, false)]
        public string Prefix
        {
            get
            {
                return m_Prefix;
            }
            set
            {
                bool hasChanged = false;
                // Prefix does not call SetModified and is not written by the database command; the
                // prefix stored in the database is the one inside each Content text.
                if (value != m_Prefix)
                {
                    m_Prefix = value;
                    hasChanged = true;

                }
                if (hasChanged)
                    NotifyPropertyChangedStarted("Prefix");
                if (hasChanged)
                {
                    NotifyPropertyChanged("Prefix");
                    NotifyPropertyChangedFinished("Prefix");
                }
            }
        }
        /// <summary>
        /// Eigenschaft Postfix 
        /// Wird in der Datenhaltungsvariablen m_Postfix gehalten.
        /// </summary>
        /// <value>Postfix</value>
        [Description("")]
        [EvdaniaMetaData("GipsLabelContentDO_Postfix", -1, true, true, false, false, false, -1, true)]
        public string Postfix
        {
            get
            {
                return m_Postfix;
            }
            set
            {
                bool hasChanged = false;
                // Postfix does not call SetModified and is not written by the database command;
                // the stored postfix is the one inside each Content text.
                if (value != m_Postfix)
                {
                    m_Postfix = value;
                    hasChanged = true;

                }
                if (hasChanged)
                    NotifyPropertyChangedStarted("Postfix");
                if (hasChanged)
                {
                    NotifyPropertyChanged("Postfix");
                    NotifyPropertyChangedFinished("Postfix");
                }
            }
        }
        /// <summary>
        /// Eigenschaft LabelConfiguration 
        /// Wird in der Datenhaltungsvariablen m_LabelConfiguration gehalten.
        /// </summary>
        /// <value>Zugehörige Beschriftung</value>
        [DBModel(30)]
        [Description("Zugehörige Beschriftung")]
        [EvdaniaMetaData("GipsLabelContentDO_LabelConfiguration", -1, false, true, false, false, true, 30, true)]
        public string LabelConfiguration
        {
            get
            {
                return m_LabelConfiguration;
            }
            set
            {
                bool hasChanged = false;
                // The trailing spaces are trimmed only when the system setting asks for it. This
                // happens before the comparison, so a value differing only in trailing spaces
                // counts as no change.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
                    value = value.TrimEnd();
                if (value != m_LabelConfiguration)
                {
                    SetModified();
                    m_LabelConfiguration = value;
                    hasChanged = true;

                }
                if (hasChanged)
                    NotifyPropertyChangedStarted("LabelConfiguration");
                // The reference object is resolved from the name on every assignment, even when
                // the name did not change, and the rule is rechecked after that.
                SetReferenceName(ref m_LabelConfigurationRef, m_LabelConfiguration);

                ruleGipsLabelContentLabelConfigurationRef.IsValid(this);

                if (hasChanged)
                {
                    NotifyPropertyChanged("LabelConfiguration");
                    // The reference property is announced as changed as well, since it follows the
                    // name.
                    NotifyPropertyChanged("LabelConfigurationRef");
                    NotifyPropertyChangedFinished("LabelConfiguration");
                }

            }
        }
        /// <summary>
        /// Eigenschaft LabelConfigurationRef 
        /// Wird in der Datenhaltungsvariablen m_LabelConfigurationRef gehalten.
        /// </summary>
        /// <value>Referenz</value>
        [DBModel("int?")]
        [Description("Referenz")]
        public GipsLabelConfigurationDO LabelConfigurationRef
        {
            get
            {
                return m_LabelConfigurationRef;
            }
            set
            {
                bool hasChanged = value != m_LabelConfigurationRef;
                if (hasChanged)
                    NotifyPropertyChangedStarted("LabelConfigurationRef");
                // The name is kept before SetReference so that a change of the name caused by the
                // new reference can be announced afterwards.
                string ref_name = m_LabelConfiguration;
                SetReference(ref m_LabelConfigurationRef, ref m_LabelConfiguration, value);

                ruleGipsLabelContentLabelConfigurationRef.IsValid(this);

                if (hasChanged)
                {
                    // The record is marked as modified only when the reference object itself
                    // differs, not when only the name changes.
                    SetModified();
                    NotifyPropertyChanged("LabelConfigurationRef");
                    NotifyPropertyChangedFinished("LabelConfigurationRef");
                    if (ref_name != m_LabelConfiguration)
                        NotifyPropertyChanged("LabelConfiguration");
                }

            }
        }
        /// <summary>
        /// Eigenschaft Content1 
        /// Wird in der Datenhaltungsvariablen m_Content1 gehalten.
        /// </summary>
        /// <value>Inhalt 1</value>
        [DBModel(80)]
        [Description("")]
        [EvdaniaMetaData("GipsLabelContentDO_Content1", -1, true, true, true, false, false, 80, false)]
        public string Content1
        {
            get
            {
                return m_Content1;
            }
            set
            {
                bool hasChanged = false;
                // The Content texts are columns of length 80, so an entry whose content, prefix,
                // postfix and flag together exceed 80 characters may not fit the column.
                if (value != m_Content1)
                {
                    SetModified();
                    m_Content1 = value;
                    hasChanged = true;

                }
                if (hasChanged)
                    NotifyPropertyChangedStarted("Content1");
                if (hasChanged)
                {
                    NotifyPropertyChanged("Content1");
                    NotifyPropertyChangedFinished("Content1");
                }

            }
        }
        /// <summary>
        /// Eigenschaft Content2 
        /// Wird in der Datenhaltungsvariablen m_Content2 gehalten.
        /// </summary>
        /// <value>Inhalt 2</value>
        [DBModel(80)]
        [Description("")]
        [EvdaniaMetaData("GipsLabelContentDO_Content2", -1, true, true, true, false, false, 80, false)]
        public string Content2
        {
            get
            {
                return m_Content2;
            }
            set
            {
                bool hasChanged = false;
                if (value != m_Content2)
                {
                    SetModified();
                    m_Content2 = value;
                    hasChanged = true;

                }
                if (hasChanged)
                    NotifyPropertyChangedStarted("Content2");
                if (hasChanged)
                {
                    NotifyPropertyChanged("Content2");
                    NotifyPropertyChangedFinished("Content2");
                }

            }
        }
        /// <summary>
        /// Eigenschaft Content3 
        /// Wird in der Datenhaltungsvariablen m_Content3 gehalten.
        /// </summary>
        /// <value>Inhalt 3</value>
        [DBModel(80)]
        [Description("")]
        [EvdaniaMetaData("GipsLabelContentDO_Content3", -1, true, true, true, false, false, 80, false)]
        public string Content3
        {
            get
            {
                return m_Content3;
            }
            set
            {
                bool hasChanged = false;
                if (value != m_Content3)
                {
                    SetModified();
                    m_Content3 = value;
                    hasChanged = true;

                }
                if (hasChanged)
                    NotifyPropertyChangedStarted("Content3");
                if (hasChanged)
                {
                    NotifyPropertyChanged("Content3");
                    NotifyPropertyChangedFinished("Content3");
                }

            }
        }
        /// <summary>
        /// Eigenschaft Content4 
        /// Wird in der Datenhaltungsvariablen m_Content4 gehalten.
        /// </summary>
        /// <value>Inhalt 4</value>
        [DBModel(80)]
        [Description("")]
        [EvdaniaMetaData("GipsLabelContentDO_Content4", -1, true, true, true, false, false, 80, false)]
        public string Content4
        {
            get
            {
                return m_Content4;
            }
            set
            {
                bool hasChanged = false;
                if (value != m_Content4)
                {
                    SetModified();
                    m_Content4 = value;
                    hasChanged = true;

                }
                if (hasChanged)
                    NotifyPropertyChangedStarted("Content4");
                if (hasChanged)
                {
                    NotifyPropertyChanged("Content4");
                    NotifyPropertyChangedFinished("Content4");
                }

            }
        }
        /// <summary>
        /// Eigenschaft Content5 
        /// Wird in der Datenhaltungsvariablen m_Content5 gehalten.
        /// </summary>
        /// <value>Inhalt 5</value>
        [DBModel(80)]
        [Description("")]
        [EvdaniaMetaData("GipsLabelContentDO_Content5", -1, true, true, true, false, false, 80, false)]
        public string Content5
        {
            get
            {
                return m_Content5;
            }
            set
            {
                bool hasChanged = false;
                if (value != m_Content5)
                {
                    SetModified();
                    m_Content5 = value;
                    hasChanged = true;

                }
                if (hasChanged)
                    NotifyPropertyChangedStarted("Content5");
                if (hasChanged)
                {
                    NotifyPropertyChanged("Content5");
                    NotifyPropertyChangedFinished("Content5");
                }

            }
        }
        /// <summary>
        /// Eigenschaft Content6 
        /// Wird in der Datenhaltungsvariablen m_Content6 gehalten.
        /// </summary>
        /// <value>Inhalt 6</value>
        [DBModel(80)]
        [Description("")]
        [EvdaniaMetaData("GipsLabelContentDO_Content6", -1, true, true, true, false, false, 80, false)]
        public string Content6
        {
            get
            {
                return m_Content6;
            }
            set
            {
                bool hasChanged = false;
                if (value != m_Content6)
                {
                    SetModified();
                    m_Content6 = value;
                    hasChanged = true;

                }
                if (hasChanged)
                    NotifyPropertyChangedStarted("Content6");
                if (hasChanged)
                {
                    NotifyPropertyChanged("Content6");
                    NotifyPropertyChangedFinished("Content6");
                }

            }
        }
        /// <summary>
        /// Eigenschaft Content7 
        /// Wird in der Datenhaltungsvariablen m_Content7 gehalten.
        /// </summary>
        /// <value>Inhalt 7</value>
        [DBModel(80)]
        [Description("")]
        [EvdaniaMetaData("GipsLabelContentDO_Content7", -1, true, true, true, false, false, 80, false)]
        public string Content7
        {
            get
            {
                return m_Content7;
            }
            set
            {
                bool hasChanged = false;
                if (value != m_Content7)
                {
                    SetModified();
                    m_Content7 = value;
                    hasChanged = true;

                }
                if (hasChanged)
                    NotifyPropertyChangedStarted("Content7");
                if (hasChanged)
                {
                    NotifyPropertyChanged("Content7");
                    NotifyPropertyChangedFinished("Content7");
                }

            }
        }
        /// <summary>
        /// Eigenschaft Content8 
        /// Wird in der Datenhaltungsvariablen m_Content8 gehalten.
        /// </summary>
        /// <value>Inhalt 8</value>
        [DBModel(80)]
        [Description("")]
        [EvdaniaMetaData("GipsLabelContentDO_Content8", -1, true, true, true, false, false, 80, false)]
        public string Content8
        {
            get
            {
                return m_Content8;
            }
            set
            {
                bool hasChanged = false;
                if (value != m_Content8)
                {
                    SetModified();
                    m_Content8 = value;
                    hasChanged = true;

                }
                if (hasChanged)
                    NotifyPropertyChangedStarted("Content8");
                if (hasChanged)
                {
                    NotifyPropertyChanged("Content8");
                    NotifyPropertyChangedFinished("Content8");
                }

            }
        }
        /// <summary>
        /// Eigenschaft Content9 
        /// Wird in der Datenhaltungsvariablen m_Content9 gehalten.
        /// </summary>
        /// <value>Inhalt 9</value>
        [DBModel(80)]
        [Description("")]
        [EvdaniaMetaData("GipsLabelContentDO_Content9", -1, true, true, true, false, false, 80, false)]
        public string Content9
        {
            get
            {
                return m_Content9;
            }
            set
            {
                bool hasChanged = false;
                if (value != m_Content9)
                {
                    SetModified();
                    m_Content9 = value;
                    hasChanged = true;

                }
                if (hasChanged)
                    NotifyPropertyChangedStarted("Content9");
                if (hasChanged)
                {
                    NotifyPropertyChanged("Content9");
                    NotifyPropertyChangedFinished("Content9");
                }

            }
        }
        /// <summary>
        /// Eigenschaft Content10 
        /// Wird in der Datenhaltungsvariablen m_Content10 gehalten.
        /// </summary>
        /// <value>Inhalt 10</value>
        [DBModel(80)]
        [Description("")]
        [EvdaniaMetaData("GipsLabelContentDO_Content10", -1, true, true, true, false, false, 80, false)]
        public string Content10
        {
            get
            {
                return m_Content10;
            }
            set
            {
                bool hasChanged = false;
                if (value != m_Content10)
                {
                    SetModified();
                    m_Content10 = value;
                    hasChanged = true;

                }
                if (hasChanged)
                    NotifyPropertyChangedStarted("Content10");
                if (hasChanged)
                {
                    NotifyPropertyChanged("Content10");
                    NotifyPropertyChangedFinished("Content10");
                }

            }
        }
        /// <summary>
        /// Eigenschaft Content11 
        /// Wird in der Datenhaltungsvariablen m_Content11 gehalten.
        /// </summary>
        /// <value>Inhalt 11</value>
        [DBModel(80)]
        [Description("")]
        [EvdaniaMetaData("GipsLabelContentDO_Content11", -1, true, true, true, false, false, 80, false)]
        public string Content11
        {
            get
            {
                return m_Content11;
            }
            set
            {
                bool hasChanged = false;
                if (value != m_Content11)
                {
                    SetModified();
                    m_Content11 = value;
                    hasChanged = true;

                }
                if (hasChanged)
                    NotifyPropertyChangedStarted("Content11");
                if (hasChanged)
                {
                    NotifyPropertyChanged("Content11");
                    NotifyPropertyChangedFinished("Content11");
                }

            }
        }
        /// <summary>
        /// Eigenschaft Content12 
        /// Wird in der Datenhaltungsvariablen m_Content12 gehalten.
        /// </summary>
        /// <value>Inhalt 12</value>
        [DBModel(80)]
        [Description("")]
        [EvdaniaMetaData("GipsLabelContentDO_Content12", -1, true, true, true, false, false, 80, false)]
        public string Content12
        {
            get
            {
                return m_Content12;
            }
            set
            {
                bool hasChanged = false;
                if (value != m_Content12)
                {
                    SetModified();
                    m_Content12 = value;
                    hasChanged = true;

                }
                if (hasChanged)
                    NotifyPropertyChangedStarted("Content12");
                if (hasChanged)
                {
                    NotifyPropertyChanged("Content12");
                    NotifyPropertyChangedFinished("Content12");
                }

            }
        }
        /// <summary>
        /// Eigenschaft Content13 
        /// Wird in der Datenhaltungsvariablen m_Content13 gehalten.
        /// </summary>
        /// <value>Inhalt 13</value>
        [DBModel(80)]
        [Description("")]
        [EvdaniaMetaData("GipsLabelContentDO_Content13", -1, true, true, true, false, false, 80, false)]
        public string Content13
        {
            get
            {
                return m_Content13;
            }
            set
            {
                bool hasChanged = false;
                if (value != m_Content13)
                {
                    SetModified();
                    m_Content13 = value;
                    hasChanged = true;

                }
                if (hasChanged)
                    NotifyPropertyChangedStarted("Content13");
                if (hasChanged)
                {
                    NotifyPropertyChanged("Content13");
                    NotifyPropertyChangedFinished("Content13");
                }

            }
        }
        /// <summary>
        /// Eigenschaft Content14 
        /// Wird in der Datenhaltungsvariablen m_Content14 gehalten.
        /// </summary>
        /// <value>Inhalt 14</value>
        [DBModel(80)]
        [Description("")]
        [EvdaniaMetaData("GipsLabelContentDO_Content14", -1, true, true, true, false, false, 80, false)]
        public string Content14
        {
            get
            {
                return m_Content14;
            }
            set
            {
                bool hasChanged = false;
                if (value != m_Content14)
                {
                    SetModified();
                    m_Content14 = value;
                    hasChanged = true;

                }
                if (hasChanged)
                    NotifyPropertyChangedStarted("Content14");
                if (hasChanged)
                {
                    NotifyPropertyChanged("Content14");
                    NotifyPropertyChangedFinished("Content14");
                }

            }
        }
        #endregion
        #region ResultOutput-Flag
        /// <summary>
        /// ResultOutput-Konstante
        /// </summary>
        protected override bool ResultOutput
        {
            get { return false; }
        }
        /// <summary>
        /// Funktion zum Ausführen des Kommandos DBCommandResult
        /// </summary>
        /// <param name="command"></param>
        private void ExecuteDbCommandResult(DbCommand command)
        {
        }
        #endregion
        #region ModelOutput-Flag
        /// <summary>
        /// ModelOutput-Konstante
        /// </summary>
        protected override bool ModelOutput
        {
            get { return true; }
        }
        #endregion
        #region ResultTable
        /// <summary>
        /// ModelTable-Eigenschaft
        /// </summary>
        protected override string ResultTable
        {
            get { return "GipsLabelContent"; }
        }
        #endregion

        #region Command-Methoden (Standard)
        /// <summary>
        /// Funktion zum Ausführen des Kommandos DBCommandStamm
        /// </summary>
        /// <param name="command"></param>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@LabelConfiguration"].Value = LabelConfiguration;
            if (LabelConfigurationRef != null)
            {
                // The foreign key column receives the Id of the referenced configuration; with no
                // reference it is written as a database null, not as zero.
                command.Parameters["@LabelConfigurationRef"].Value = LabelConfigurationRef.Id;
            }
            else
            {
                command.Parameters["@LabelConfigurationRef"].Value = DBNull.Value;
            }
            command.Parameters["@Content1"].Value = Content1;
            command.Parameters["@Content2"].Value = Content2;
            command.Parameters["@Content3"].Value = Content3;
            command.Parameters["@Content4"].Value = Content4;
            command.Parameters["@Content5"].Value = Content5;
            command.Parameters["@Content6"].Value = Content6;
            command.Parameters["@Content7"].Value = Content7;
            command.Parameters["@Content8"].Value = Content8;
            command.Parameters["@Content9"].Value = Content9;
            command.Parameters["@Content10"].Value = Content10;
            command.Parameters["@Content11"].Value = Content11;
            command.Parameters["@Content12"].Value = Content12;
            command.Parameters["@Content13"].Value = Content13;
            command.Parameters["@Content14"].Value = Content14;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            // The timestamp goes through the converter with the command, so its database form
            // follows the provider of that command.
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // The Original_Id parameter appears only in some commands, so it is set only when the
            // command defines it.
            if (command.Parameters.IndexOf("@Original_Id") >= 0) command.Parameters["@Original_Id"].Value = Id;
            command.ExecuteNonQuery();
        }
        #endregion


        #region DataObject-Member
        /// <summary>
        /// Kopiert die Wertefelder der Instanz in die korrespondierenden Felder der Kopie.
        /// </summary>
        protected override void Copy2Old()
        {
            // The fields copied here are the ones that CopyFromOld restores; PropertyHint, Prefix
            // and Postfix are not among them, so an undo leaves them as they are.
            m_LabelConfigurationOld = m_LabelConfiguration;
            m_Content1Old = m_Content1;
            m_Content2Old = m_Content2;
            m_Content3Old = m_Content3;
            m_Content4Old = m_Content4;
            m_Content5Old = m_Content5;
            m_Content6Old = m_Content6;
            m_Content7Old = m_Content7;
            m_Content8Old = m_Content8;
            m_Content9Old = m_Content9;
            m_Content10Old = m_Content10;
            m_Content11Old = m_Content11;
            m_Content12Old = m_Content12;
            m_Content13Old = m_Content13;
            m_Content14Old = m_Content14;
            // Old-Felder der Basisklasse
            m_NameOld = m_Name;
            // Base class state is saved too; sq is written back into Kommentar by CopyFromOld.
            sq = sp;
        }

        /// <summary>
        /// Kopiert die Kopie zurück in die Wertefelder der Instanz.
        /// </summary>
        protected override void CopyFromOld()
        {
            // Restoring goes through the property setters, so each restored value raises change
            // notifications, marks the record modified when it differs and revalidates the
            // reference.
            LabelConfiguration = m_LabelConfigurationOld;
            Content1 = m_Content1Old;
            Content2 = m_Content2Old;
            Content3 = m_Content3Old;
            Content4 = m_Content4Old;
            Content5 = m_Content5Old;
            Content6 = m_Content6Old;
            Content7 = m_Content7Old;
            Content8 = m_Content8Old;
            Content9 = m_Content9Old;
            Content10 = m_Content10Old;
            Content11 = m_Content11Old;
            Content12 = m_Content12Old;
            Content13 = m_Content13Old;
            Content14 = m_Content14Old;
            // Old-Felder der Basisklasse
            Name = m_NameOld;
            Kommentar = sq;
        }

        /// <summary>
        /// Für jedes AttributTyp kann eine separate Methode zum
        /// Ausführen des Datenbank-Updates erstellt werden.
        /// In dem Zweig für den AttributTyp wird die separate Methode
        /// dann ausgeführt.
        /// </summary>
        /// <typeparam name="DBAttributeTyp"></typeparam>
        /// <param name="command"></param>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            // Only the result output attribute type is routed to the result command; every other
            // attribute type writes the master data.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
                return;
            }
            ExecuteDbCommandStamm(command);
        }
        /// <summary>
        /// Überprüft, ob für die Referenzeigenschaften die korrespondierenden Objekte in der
        /// Datenbank vorhanden sind. Dazu muss ggf. in eine referenzierte Tabelle zugegriffen
        /// werden.
        /// </summary>
        public override void CheckReferences()
        {
            base.CheckReferences();
            // The reference is resolved again from the stored name before the rule is checked, so
            // the check uses the current database state.
            SetReferenceName(ref m_LabelConfigurationRef, m_LabelConfiguration);

            ruleGipsLabelContentLabelConfigurationRef.IsValid(this);
        }
        #endregion

        public bool IsEmpty()
        {
            // Only Content1 is tested. SetFromListLabelContent fills slots from the first one on,
            // so a record written through it is empty exactly when it has no entries.
            return string.IsNullOrWhiteSpace(Content1);
        }

        #region Behandlung der Content-Einträge als Liste
        /// <summary>
        /// Each get builds a new list from the slot texts, so changing the returned list does not
        /// change the record; assign the list back to store it.
        /// </summary>
        public List<LabelContent> ListLabelContent
        {
            get
            {
                return GetListLabelContent();
            }
            set
            {
                SetFromListLabelContent(value);
            }
        }

        /// <summary>
        /// Slots are read in order 1 to 14, which is the order SetFromListLabelContent writes them
        /// back.
        /// </summary>
        public List<LabelContent> GetListLabelContent()
        {
            List<LabelContent> liste = new List<LabelContent>();
            AddContent(liste, Content1);
            AddContent(liste, Content2);
            AddContent(liste, Content3);
            AddContent(liste, Content4);
            AddContent(liste, Content5);
            AddContent(liste, Content6);
            AddContent(liste, Content7);
            AddContent(liste, Content8);
            AddContent(liste, Content9);
            AddContent(liste, Content10);
            AddContent(liste, Content11);
            AddContent(liste, Content12);
            AddContent(liste, Content13);
            AddContent(liste, Content14);
            return liste;
        }

        /// <summary>
        /// Empty, malformed or three-or-four-part-failing slots are skipped without a gap, so list
        /// positions need not match slot numbers when an earlier slot is unreadable.
        /// </summary>
        private void AddContent(List<LabelContent> liste, string content)
        {
            LabelContent lc = null;
            bool ok = false;
            lc = ParseContentString(content, out ok);
            if (lc != null && ok)
            {
                liste.Add(lc);
            }
        }


        /// <summary>
        /// Ersetzt die aktuellen Werte Prefix, Content, Postfix 
        /// durch die aus der Liste extrahierten. 
        /// </summary>
        /// <param name="liste">Liste der Inhalte. Wenn hier null übergeben wird, dann
        /// werden alle Inhalte geleert.</param>
        public void SetFromListLabelContent(List<LabelContent> liste)
        {
            bool hasChanged = false;
            // Wenn in der Liste nur leere Content-Strings stehen, wird 
            // diese Liste verworfen, Damit der Test auf IsEmpty funktioniert.
            if (liste != null && liste.Count > 0)
            {
                // Walking backwards keeps the remaining indexes valid while items are removed.
                // This step removes entries from the caller's list object itself, not from a copy.
                for (int i = liste.Count - 1; i >= 0; i--)
                {
                    // Only Content is checked, so an entry with an empty content but a prefix or
                    // postfix is still discarded. This keeps slot 1 non-empty whenever any entry
                    // survives, which is what IsEmpty relies on.
                    if (string.IsNullOrEmpty(liste[i].Content))
                        liste.RemoveAt(i);
                }
                // Surviving entries fill the slots in list order, so entry 0 goes to Content1, and
                // each slot beyond the list length is set to null. Example: with 3 entries left,
                // Content4 to Content14 become null.
                Content1 = SetFromListLabelContent(Content1, liste, 0, ref hasChanged);
                Content2 = SetFromListLabelContent(Content2, liste, 1, ref hasChanged);
                Content3 = SetFromListLabelContent(Content3, liste, 2, ref hasChanged);
                Content4 = SetFromListLabelContent(Content4, liste, 3, ref hasChanged);
                Content5 = SetFromListLabelContent(Content5, liste, 4, ref hasChanged);
                Content6 = SetFromListLabelContent(Content6, liste, 5, ref hasChanged);
                Content7 = SetFromListLabelContent(Content7, liste, 6, ref hasChanged);
                Content8 = SetFromListLabelContent(Content8, liste, 7, ref hasChanged);
                Content9 = SetFromListLabelContent(Content9, liste, 8, ref hasChanged);
                Content10 = SetFromListLabelContent(Content10, liste, 9, ref hasChanged);
                Content11 = SetFromListLabelContent(Content11, liste, 10, ref hasChanged);
                Content12 = SetFromListLabelContent(Content12, liste, 11, ref hasChanged);
                Content13 = SetFromListLabelContent(Content13, liste, 12, ref hasChanged);
                Content14 = SetFromListLabelContent(Content14, liste, 13, ref hasChanged);
            }
            else
            {
                // If every entry was removed by the filter above, the list still counts as given
                // and slots are reassigned through the first branch, not this one. Only a null or
                // empty list lands here.
                if (Content1 != null)
                {
                    // The change flag looks at Content1 alone; clearing a record whose Content1 is
                    // null but whose later slots hold text does not set it.
                    hasChanged = true;
                }
                Content1 = null;
                Content2 = null;
                Content3 = null;
                Content4 = null;
                Content5 = null;
                Content6 = null;
                Content7 = null;
                Content8 = null;
                Content9 = null;
                Content10 = null;
                Content11 = null;
                Content12 = null;
                Content13 = null;
                Content14 = null;
            }
            if (hasChanged)
            {
                // On a change, the linked label configuration is told through HasChanged, so it
                // learns that its label contents differ.
                if (LabelConfigurationRef != null)
                {
                    LabelConfigurationRef.HasChanged();
                }
            }
        }

        private string SetFromListLabelContent(string contentOld, List<LabelContent> liste, int i, ref bool hasChanged)
        {
            // The old text is kept when the new string is equal, so the property setter sees no
            // change and raises no notification for that slot.
            string r = contentOld;
            // An index outside the list clears the slot. Clearing a slot that held text sets
            // hasChanged, so shortening the list reaches the label configuration notice.
            if (liste.Count > i && i >= 0)
            {
                LabelContent lc = liste[i];
                string cs = GetContentString(lc);
                // The comparison is on the stored text, so an entry that was stored in three-part
                // form is rewritten as four-part form and counts as a change, even when its
                // meaning is the same.
                if (cs != contentOld)
                {
                    r = cs;
                    hasChanged = true;
                }
            }
            else
            {
                if (contentOld != null)
                    hasChanged = true;
                r = null;
            }
            return r;
        }



        /// <summary>
        /// Erzeugt ein Label-Content-Objekt aus dem übergebenen Content-String
        /// </summary>
        /// <param name="content"></param>
        /// <param name="ok">Ist ok == false, so hat content nicht das erwartete Format</param>
        /// <returns></returns>
        private LabelContent ParseContentString(string content, out bool ok)
        {
            ok = false;

            LabelContent r = null;
            if (string.IsNullOrEmpty(content))
            {
                return r;
            }
            // Each slot is stored as "content;prefix;postfix;flag" joined by ';' in that order, so
            // a content, prefix or postfix that itself contains ';' splits into extra parts and
            // the entry is dropped as malformed when read back.
            string[] list = content.Split(';');
            // Three parts are accepted as well as four, so slot texts without the display flag
            // still parse; any other count yields null with ok left false.
            if (list.Length != 4 && list.Length != 3)
            {
                return r;
            }
            r = new LabelContent();
            r.Content = list[0];
            r.Prefix = list[1];
            r.Postfix = list[2];
            // ab der Version 1.35 hinzugekommen. Für alte Projekte ebenfalls gültig. D.h hier default true wählen
            if (list.Length == 4)
            {
                // Boolean.Parse accepts only "True" or "False" (case-insensitive, surrounding
                // whitespace allowed) and throws FormatException on anything else, so a fourth
                // part that is not a boolean text aborts the whole list read rather than skipping
                // the entry.
                r.ZU = Boolean.Parse(list[3]);
            }
            else
            {
                // A three-part text carries no flag, and it is read as true so that such entries
                // stay displayed.
                r.ZU = true;
            }
            ok = true;
            return r;
        }


        /// <summary>
        /// Erzeugt aus einem Label-Content-Objekt einen entsprechenden Content-String
        /// </summary>
        /// <param name="lc"></param>
        /// <returns></returns>
        private string GetContentString(LabelContent lc)
        {
            string r = null;
            // bool.ToString() writes "True" or "False", which ParseContentString reads back
            // through Boolean.Parse. Example: content "DN", prefix "", postfix " mm", flag true
            // gives "DN;; mm;True".
            r = lc.Content + ";" + lc.Prefix + ";" + lc.Postfix + ";" + lc.ZU.ToString();
            return r;
        }

        #endregion

    }
}
