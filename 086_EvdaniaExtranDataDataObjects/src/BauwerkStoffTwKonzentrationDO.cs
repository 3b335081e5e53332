/*
 * Holds one record that links a substance and a structure to a dry-weather concentration in mg/l,
 * and writes that record through parameterised database commands. Each name property (Stoff,
 * Bauwerk) is paired with an object reference. Setting the name resolves the reference through
 * SetReferenceName, and setting the reference rewrites the name through SetReference. After
 * either, the matching static validation rule is run again. Changes mark the object modified and
 * raise started, changed and finished notifications. Copy2Old takes a snapshot of the editable
 * values and CopyFromOld puts them back through the setters, while ExecuteDbCommand chooses the
 * result or master-data parameter filler from its type argument.
 */
#define USE_ACCESS
#define USE_Oracle
#define USE_XML
namespace Evdania.Extran.Data.DataObjects {
    using System;
    using System.Data.Common;
    using Evdania.Basestructures.Enums;
    using Evdania.Business.Framework;
    using Evdania.Extran.Database;
    using Evdania.Gis.Interfaces;
    using Evdania.IO;

    /// <summary>
    /// Klasse: BauwerkStoffTwKonzentrationDO
    /// Basisklasse: EvdaniaObjektDO
    /// Summe(Zufluss von Einzeleinleitern/Siedlungstypen * Konzentration)/Summe(Zufluss von Einzeleinleitern/Siedlungstypen)
    /// </summary>
    [global::System.ComponentModel.Description("Summe(Zufluss von Einzeleinleitern/Siedlungstypen * Konzentration)/Summe(Zufluss von Einzeleinleitern/Siedlungstypen)")]
    [ResultOutput("BauwerkStoffTwKonzentration", true)]
    [DBModel("BauwerkStoffTwKonzentration", true)]
    [Serializable]
    public class BauwerkStoffTwKonzentrationDO : EvdaniaObjektDO {

		#region Member
        /// <summary>
        /// Substance name as stored; the Stoff and StoffRef setters keep it in step with
        /// m_StoffRef.
        /// </summary>
        protected string m_Stoff;
        /// <summary>
        /// Snapshot of m_Stoff, taken by Copy2Old and written back by CopyFromOld.
        /// </summary>
        protected string m_StoffOld;
        /// <summary>
        /// Resolved substance object, rewritten from m_Stoff by SetReferenceName;
        /// ruleBauwerkStoffTwKonzentrationStoffRef checks this field.
        /// </summary>
        private StoffgroesseDO m_StoffRef;
        /// <summary>
        /// Non-optional reference check on m_StoffRef with error severity, reported under the
        /// property name Stoff; the static constructor creates it once.
        /// </summary>
        public static ValidationRule<BauwerkStoffTwKonzentrationDO> ruleBauwerkStoffTwKonzentrationStoffRef;
        /// <summary>
        /// Always held rounded to two decimals, because the setter rounds before it stores.
        /// </summary>
        protected double m_TrockenwetterKonzentration;
        protected double m_TrockenwetterKonzentrationOld;
        protected string m_Bauwerk;
        protected string m_BauwerkOld;
        /// <summary>
        /// Resolved structure object, rewritten from m_Bauwerk by SetReferenceName and checked by
        /// ruleBauwerkStoffTwKonzentrationBauwerkRef.
        /// </summary>
        private BauwerkDO m_BauwerkRef;
        public static ValidationRule<BauwerkStoffTwKonzentrationDO> ruleBauwerkStoffTwKonzentrationBauwerkRef;
        /// <summary>
        /// Runs only from Validate and ValidateClass, never from a setter, and it checks Name
        /// rather than a reference field.
        /// </summary>
        public static ValidationRule<BauwerkStoffTwKonzentrationDO> ruleBauwerkStoffTwKonzentrationStoff_1;

		#endregion Member

        #region Rules
        /// <summary>
        /// Builds the three rules once per type. Each lambda reads its own static field, which
        /// works because a lambda runs only when its rule is evaluated, after the assignment has
        /// completed. Each rule gets an id from the hash code of its own name string, plus a
        /// property name (Stoff or Bauwerk).
        /// </summary>
        static BauwerkStoffTwKonzentrationDO() {
            ruleBauwerkStoffTwKonzentrationStoffRef = new ValidationRule<BauwerkStoffTwKonzentrationDO>(
                entity => ruleBauwerkStoffTwKonzentrationStoffRef.Validate<StoffgroesseDO>(entity, entity.m_StoffRef),
                new CheckElement[] {
                    new CheckReference() { Reference = "Stoff", Typ = ValidationType.Error, Optional = false, Category = "", ErrorNumber = "" }
                },
                "ruleBauwerkStoffTwKonzentrationStoffRef".GetHashCode(), "Stoff");
            ruleBauwerkStoffTwKonzentrationBauwerkRef = new ValidationRule<BauwerkStoffTwKonzentrationDO>(
                entity => ruleBauwerkStoffTwKonzentrationBauwerkRef.Validate<BauwerkDO>(entity, entity.m_BauwerkRef),
                new CheckElement[] {
                    new CheckReference() { Reference = "Bauwerk", Typ = ValidationType.Error, Optional = false, Category = "", ErrorNumber = "" }
                },
                "ruleBauwerkStoffTwKonzentrationBauwerkRef".GetHashCode(), "Bauwerk");
            // Checks the object's Name with a reference check against StoffgroesseDO, reported
            // under Stoff.
            ruleBauwerkStoffTwKonzentrationStoff_1 = new ValidationRule<BauwerkStoffTwKonzentrationDO>(
                entity => ruleBauwerkStoffTwKonzentrationStoff_1.Validate<string>(entity, entity.Name),
                new CheckElement[] {
                    new CheckReference() { Reference = "StoffgroesseDO", Typ = ValidationType.Error }
                },
                "ruleBauwerkStoffTwKonzentrationStoff_1".GetHashCode(), "Stoff");
        }
        #endregion Rules

        /// <summary>
        /// Turns off the base name validation for this type by always returning success.
        /// </summary>
        protected override bool ValidateName() { return true; }

        public override int GetHelpId() { return 0; }

        #region Stoff
        [global::System.ComponentModel.Description("")]
        [ResultOutput(30)]
        [DBModel(30)]
        [EvdaniaMetaDataAttribute("BauwerkStoffTwKonzentrationDO_Stoff", -1, false, true, false, false, true, 30, true)]
        public string Stoff { 
            get { 
                return m_Stoff;
            }
            // The order of steps matters. First the value is trimmed, so "Abc  " and "Abc" count
            // as equal when trimming is enabled. The modified flag is set before the field
            // changes, and the started notification is raised before the reference lookup.
            // Reference resolution and the rule check run even when the name is unchanged, so
            // assigning the same name again refreshes m_StoffRef.
            set {
                bool changed = false;
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null) {
                    value = value.TrimEnd(null);
                }
                if (value != m_Stoff) {
                    this.SetModified();
                    m_Stoff = value;
                    changed = true;
                }
                if (changed) {
                    NotifyPropertyChangedStarted("Stoff");
                }
                // Resolves the reference from the new name, so m_StoffRef can change here without
                // a StoffRef started notification; StoffRef changed is raised below only when the
                // name text changed.
                this.SetReferenceName(ref m_StoffRef, m_Stoff);
                ruleBauwerkStoffTwKonzentrationStoffRef.IsValid(this);
                if (changed) {
                    NotifyPropertyChanged("Stoff");
                    NotifyPropertyChanged("StoffRef");
                    NotifyPropertyChangedFinished("Stoff");
                }
            }
        }
        #endregion Stoff

        #region StoffRef
        [global::System.ComponentModel.Description("Referenz")]
        [ResultOutput("int?")]
        [DBModel("int?")]
        public StoffgroesseDO StoffRef {
            get {
                return m_StoffRef;
            }
            // Assigning the object rewrites m_Stoff through SetReference. The local m_StoffOld
            // hides the field of the same name and keeps the earlier name, so a Stoff notification
            // fires only when the name text really moved. SetModified is called only when the
            // reference compares unequal to the old one.
            set {
                bool changed = (value != m_StoffRef);
                if (changed) {
                    this.NotifyPropertyChangedStarted("StoffRef");
                }
                var m_StoffOld = m_Stoff;
                this.SetReference(ref m_StoffRef, ref m_Stoff, value);
                ruleBauwerkStoffTwKonzentrationStoffRef.IsValid(this);
                if (changed) {
                    this.SetModified();
                    this.NotifyPropertyChanged("StoffRef");
                    this.NotifyPropertyChangedFinished("StoffRef");
                }
                if (m_StoffOld != m_Stoff) {
                    this.NotifyPropertyChanged("Stoff");
                }
            }
        }
        #endregion StoffRef

        #region TrockenwetterKonzentration
        [global::System.ComponentModel.Description("")]
        [Evdania.Extran.Database.Unit("mg_l", "mg/l", "Milligramm pro Liter")]
        [ResultOutput("double")]
        [DBModel("double")]
        [EvdaniaMetaDataAttribute("BauwerkStoffTwKonzentrationDO_TrockenwetterKonzentration", 2, false, true, false, false, false, -1, true)]
        public double TrockenwetterKonzentration { 
            get { 
                return m_TrockenwetterKonzentration;
            }
            // The incoming value is rounded to two decimals before the comparison. Setting 1.237
            // stores 1.24, and setting 1.2349 while 1.23 is stored counts as no change and raises
            // nothing.
            set {
                bool changed = false;
                value = Math.Round(value, 2);
                if (value != m_TrockenwetterKonzentration) {
                    this.SetModified();
                    m_TrockenwetterKonzentration = Math.Round(value, 2);
                    changed = true;
                }
                if (changed) {
                    NotifyPropertyChangedStarted("TrockenwetterKonzentration");
                }
                if (changed) {
                    NotifyPropertyChanged("TrockenwetterKonzentration");
                    NotifyPropertyChangedFinished("TrockenwetterKonzentration");
                }
            }
        }
        #endregion TrockenwetterKonzentration

        #region Bauwerk
        [global::System.ComponentModel.Description("")]
        [ResultOutput(30)]
        [DBModel(30)]
        [EvdaniaMetaDataAttribute("BauwerkStoffTwKonzentrationDO_Bauwerk", -1, false, true, false, false, true, 30, true)]
        public string Bauwerk { 
            get { 
                return m_Bauwerk;
            }
            // Follows the same sequence as the Stoff setter: optional trailing trim, modified
            // flag, started notification, lookup through SetReferenceName, rule check, then
            // changed notifications for Bauwerk and BauwerkRef.
            set {
                bool changed = false;
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null) {
                    value = value.TrimEnd(null);
                }
                if (value != m_Bauwerk) {
                    this.SetModified();
                    m_Bauwerk = value;
                    changed = true;
                }
                if (changed) {
                    NotifyPropertyChangedStarted("Bauwerk");
                }
                this.SetReferenceName(ref m_BauwerkRef, m_Bauwerk);
                ruleBauwerkStoffTwKonzentrationBauwerkRef.IsValid(this);
                if (changed) {
                    NotifyPropertyChanged("Bauwerk");
                    NotifyPropertyChanged("BauwerkRef");
                    NotifyPropertyChangedFinished("Bauwerk");
                }
            }
        }
        #endregion Bauwerk

        #region BauwerkRef
        [global::System.ComponentModel.Description("Referenz")]
        [ResultOutput("int?")]
        [DBModel("int?")]
        public BauwerkDO BauwerkRef {
            get {
                return m_BauwerkRef;
            }
            // Mirrors StoffRef. SetReference rewrites m_Bauwerk, and the local m_BauwerkOld hides
            // the field so that Bauwerk is announced only when its text changed.
            set {
                bool changed = (value != m_BauwerkRef);
                if (changed) {
                    this.NotifyPropertyChangedStarted("BauwerkRef");
                }
                var m_BauwerkOld = m_Bauwerk;
                this.SetReference(ref m_BauwerkRef, ref m_Bauwerk, value);
                ruleBauwerkStoffTwKonzentrationBauwerkRef.IsValid(this);
                if (changed) {
                    this.SetModified();
                    this.NotifyPropertyChanged("BauwerkRef");
                    this.NotifyPropertyChangedFinished("BauwerkRef");
                }
                if (m_BauwerkOld != m_Bauwerk) {
                    this.NotifyPropertyChanged("Bauwerk");
                }
            }
        }
        #endregion BauwerkRef


#region Overrides

        #region OverrideResult
        /// <summary>
        /// Enables result output for this type; ResultTable names the target table.
        /// </summary>
        protected override bool ResultOutput { get { return true; } }

        protected override string ResultTable { get { return "BauwerkStoffTwKonzentration"; } }


        private void ExecuteDbCommandResult(DbCommand command) {
            command.Parameters["@Stoff"].Value = Stoff;
            if (StoffRef != null) {
                command.Parameters["@StoffRef"].Value = StoffRef.Id;
            }
            else {
                command.Parameters["@StoffRef"].Value = DBNull.Value;
            }
                            command.Parameters["@TrockenwetterKonzentration"].Value = TrockenwetterKonzentration;
            command.Parameters["@Bauwerk"].Value = Bauwerk;
            if (BauwerkRef != null) {
                command.Parameters["@BauwerkRef"].Value = BauwerkRef.Id;
            }
            else {
                command.Parameters["@BauwerkRef"].Value = DBNull.Value;
            }
                            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = this.Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // @Original_Id is optional: when the command has it, it receives the current Id as
            // well.
            if (command.Parameters.IndexOf("@Original_Id") >= 0) {
                command.Parameters["@Original_Id"].Value = this.Id;
            }
            // The affected-row count returned by ExecuteNonQuery is discarded.
            command.ExecuteNonQuery();
        }

        #endregion OverrideResult

        #region OverrideStamm
        protected override bool ModelOutput { get { return true; } }


        /// <summary>
        /// Sets the same parameters in the same way as ExecuteDbCommandResult, so a change to the
        /// written columns has to be made in both methods.
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command) {
            command.Parameters["@Stoff"].Value = Stoff;
            if (StoffRef != null) {
                command.Parameters["@StoffRef"].Value = StoffRef.Id;
            }
            else {
                command.Parameters["@StoffRef"].Value = DBNull.Value;
            }
                            command.Parameters["@TrockenwetterKonzentration"].Value = TrockenwetterKonzentration;
            command.Parameters["@Bauwerk"].Value = Bauwerk;
            if (BauwerkRef != null) {
                command.Parameters["@BauwerkRef"].Value = BauwerkRef.Id;
            }
            else {
                command.Parameters["@BauwerkRef"].Value = DBNull.Value;
            }
                            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = this.Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0) {
                command.Parameters["@Original_Id"].Value = this.Id;
            }
            command.ExecuteNonQuery();
        }

        #endregion OverrideStamm


        /// <summary>
        /// Snapshot for a later CopyFromOld; the Kommentar restore reads sq, which is filled here
        /// from sp. References are not saved, because restoring the names derives them again.
        /// </summary>
        protected override void Copy2Old() {
            m_StoffOld = m_Stoff;
            m_TrockenwetterKonzentrationOld = m_TrockenwetterKonzentration;
            m_BauwerkOld = m_Bauwerk;
            m_NameOld = m_Name;
            sq = sp;
        }
        /// <summary>
        /// Restores through the setters. For Stoff, TrockenwetterKonzentration and Bauwerk this
        /// means re-trimming, re-rounding, marking the object modified where values differ, raising
        /// notifications and resolving StoffRef and BauwerkRef again from the restored names.
        /// </summary>
        protected override void CopyFromOld() {
            Stoff = m_StoffOld;
            TrockenwetterKonzentration = m_TrockenwetterKonzentrationOld;
            Bauwerk = m_BauwerkOld;
            Name = m_NameOld;
            Kommentar = sq;
        }
        /// <summary>
        /// Any type argument other than ResultOutputAttribute selects the master-data filler.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command) {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute)) {
                ExecuteDbCommandResult(command);
            }
            else {
                ExecuteDbCommandStamm(command);
            }
        }

        /// <summary>
        /// &amp;= evaluates both operands, so the Stoff_1 rule runs even when base validation has
        /// already failed.
        /// </summary>
        public override bool Validate() {
            bool valid = base.Validate();
            valid &= ruleBauwerkStoffTwKonzentrationStoff_1.IsValid(this);
            return valid;
        }

        /// <summary>
        /// Combines base.ValidateClass with the Stoff_1 rule in the same way as Validate.
        /// </summary>
        public override bool ValidateClass() {
            bool valid = base.ValidateClass();
            valid &= ruleBauwerkStoffTwKonzentrationStoff_1.IsValid(this);
            return valid;
        }

        /// <summary>
        /// Resolves both references again from the values held in m_Stoff and m_Bauwerk and reruns
        /// their rules, without raising change notifications or marking the object modified.
        /// </summary>
        public override void CheckReferences() {
            base.CheckReferences();
            this.SetReferenceName(ref m_StoffRef, m_Stoff);
            ruleBauwerkStoffTwKonzentrationStoffRef.IsValid(this);
            this.SetReferenceName(ref m_BauwerkRef, m_Bauwerk);
            ruleBauwerkStoffTwKonzentrationBauwerkRef.IsValid(this);
        }
#endregion Overrides

    }
}
