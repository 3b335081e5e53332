/*
 * Holds the settings of one simulation run: the input and output file paths, user name, two
 * comment lines, start and end time, an output flag and an optional group reference, plus the
 * simulation launcher. Every property setter follows the same order: compare with the stored
 * value, mark the object modified and store only on a change, raise the started notification, run
 * that property's static validation rule, then raise the changed and finished notifications.
 * Validate and ValidateClass combine these rules with class-wide checks, some of which exempt
 * subtypes or are left for subclasses to override. Copy2Old and CopyFromOld snapshot and restore
 * the field values. ExecuteDbCommand writes the values into a prepared command for either the
 * result table or the model table. SimulationStarten starts the external simulation program with
 * arguments built from the model database and this set's name.
 */
using System;
using System.Diagnostics;
using System.Data.Common;
using Evdania.Business.Framework;
using Evdania.Basestructures;
using Evdania.Extran.Database;
using System.ComponentModel;
using Evdania.Basestructures.Enums;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Parametersatz zur Kanalnetzsimulation.
    /// </summary>
    [Serializable]
    [Description("")]
    [ResultOutput("RechenlaufParametersatz", true)]
    [DBModel("RechenlaufParametersatz", true)]
    public class RechenlaufParametersatzDO : RechenlaufBasisDO
    {
        #region Fields

        /// <summary>
        /// Nullable, so it has three states; it starts as false rather than null, and the snapshot
        /// field m_AlteAusgabeOld is declared further down next to the property.
        /// </summary>
        protected Boolean? m_AlteAusgabe = false;

        #endregion field

        #region Constructor/Denstructor

        /// <summary>
        /// Sets nothing itself, so strings start as null and both DateTime fields start as
        /// DateTime.MinValue, which CheckSimAnfang and CheckSimEnde report as not set.
        /// </summary>
        public RechenlaufParametersatzDO() { }

        /// <summary>
        /// Ob die Ergebnisdatenbank (ErgebnisAusgabedatei) des Parametersatzes als Datei vorliegt.
        /// </summary>
        public bool ErgebnisdatenbankExistiert()
        {
            // The emptiness test comes first, so File.Exists is only called for a non-empty path;
            // the result is false for null, empty, or a path with no existing file.
            return !string.IsNullOrEmpty(ErgebnisAusgabedatei) && System.IO.File.Exists(ErgebnisAusgabedatei);
        }

        /// <summary>
        /// Gibt der eingelesenen Ergebnisausgabedatei (alte Ausgabedatei) die Endung der Ergebnisdatenbank (.idbr).
        /// </summary>
        public void SetErgebnisdatenbankExtension()
        {
            if (!string.IsNullOrEmpty(ErgebnisAusgabedatei))
            {
                // ChangeExtension replaces only the last extension, or appends one if there is
                // none; for example "lauf.erg.mdb" becomes "lauf.erg.idbr" and "lauf" becomes
                // "lauf.idbr". An empty or null path is left unchanged.
                ErgebnisAusgabedatei = System.IO.Path.ChangeExtension(ErgebnisAusgabedatei, ".idbr");
            }
        }

        #endregion Constructor/Denstructor

        #region Properties

        /// <summary>
        /// Kanalnetzdatei
        /// </summary>
        protected string m_Kanalnetzdatei;
        /// <summary>
        /// Kanalnetzdatei
        /// </summary>
        protected string m_KanalnetzdateiOld;
        /// <summary>
        /// The length of 256 in the output and model attributes matches the CheckLength limit in
        /// ruleRechenlaufParametersatzKanalnetzdatei below.
        /// </summary>
        [ResultOutput(256)]
        [DBModel(256)]
        [Description("Kanalnetzdatei")]
        [EvdaniaMetaData("RechenlaufParametersatzDO_Kanalnetzdatei", -1, true, false, false, false, false, 256, true)]
        public string Kanalnetzdatei
        {
            get
            {
                return m_Kanalnetzdatei;
            }
            set
            {
                // fire records whether the value really changed; only then are SetModified and the
                // notifications called.
                Boolean fire = false;
                if ((value != m_Kanalnetzdatei))
                {
                    SetModified();
                    m_Kanalnetzdatei = value;
                    fire = true;
                }
                if (fire) { NotifyPropertyChangedStarted("Kanalnetzdatei"); }
                // The rule runs on every assignment, even when the value is unchanged, and it runs
                // between the started and changed notifications; a string longer than 256
                // characters fails it as Fatal, but it is still stored.
                bool result = ruleRechenlaufParametersatzKanalnetzdatei.IsValid(this);
                if (fire) { NotifyPropertyChanged("Kanalnetzdatei"); NotifyPropertyChangedFinished("Kanalnetzdatei"); }
            }
        }

        /// <summary>
        /// Ausgabedatei für Vergleich zwischen Extran und Hystem-Extran
        /// </summary>
        protected string m_LaufendeAusgabedateiCSV;
        /// <summary>
        /// Ausgabedatei für Vergleich zwischen Extran und Hystem-Extran
        /// </summary>
        protected string m_LaufendeAusgabedateiCSVOld;
        /// <summary>
        /// Limited to 256 characters, as in the matching CheckLength rule.
        /// </summary>
        [ResultOutput(256)]
        [DBModel(256)]
        [Description("CSV-Ausgabedatei")]
        [EvdaniaMetaData("RechenlaufParametersatzDO_LaufendeAusgabedateiCSV", -1, true, true, false, false, false, 256, true)]
        public string LaufendeAusgabedateiCSV
        {
            get
            {
                return m_LaufendeAusgabedateiCSV;
            }
            set
            {
                // Same setter order as Kanalnetzdatei: store and mark modified only on a change,
                // validate always, notify only on a change.
                Boolean fire = false;
                if ((value != m_LaufendeAusgabedateiCSV))
                {
                    SetModified();
                    m_LaufendeAusgabedateiCSV = value;
                    fire = true;
                }
                if (fire) { NotifyPropertyChangedStarted("LaufendeAusgabedateiCSV"); }
                bool result = ruleRechenlaufParametersatzLaufendeAusgabedateiCSV.IsValid(this);
                if (fire) { NotifyPropertyChanged("LaufendeAusgabedateiCSV"); NotifyPropertyChangedFinished("LaufendeAusgabedateiCSV"); }
            }
        }

        /// <summary>
        /// Anwendername
        /// </summary>
        protected string m_Anwendername;
        /// <summary>
        /// Anwendername
        /// </summary>
        protected string m_AnwendernameOld;
        /// <summary>
        /// Limited to 80 characters here and in ruleRechenlaufParametersatzAnwendername.
        /// </summary>
        [ResultOutput(80)]
        [DBModel(80)]
        [Description("Anwendername (max. 80 Zeichen)")]
        [EvdaniaMetaData("RechenlaufParametersatzDO_Anwendername", -1, true, true, false, false, false, 80, true)]
        public string Anwendername
        {
            get
            {
                return m_Anwendername;
            }
            set
            {
                Boolean fire = false;
                if ((value != m_Anwendername))
                {
                    SetModified();
                    m_Anwendername = value;
                    fire = true;
                }
                if (fire) { NotifyPropertyChangedStarted("Anwendername"); }
                // Runs the 80-character length check after the value is stored, so a longer name
                // is kept and reported as Fatal rather than rejected.
                bool result = ruleRechenlaufParametersatzAnwendername.IsValid(this);
                if (fire) { NotifyPropertyChanged("Anwendername"); NotifyPropertyChangedFinished("Anwendername"); }
            }
        }

        /// <summary>
        /// Kommentar1
        /// </summary>
        protected string m_Kommentar1;
        /// <summary>
        /// Kommentar1
        /// </summary>
        protected string m_Kommentar1Old;
        /// <summary>
        /// The first of the two 80-character comment lines; SetKommentar and GetKommentar work on
        /// the combined Kommentar property instead.
        /// </summary>
        [ResultOutput(80)]
        [DBModel(80)]
        [Description("Kommentar 1 (max. 80 Zeichen)")]
        [EvdaniaMetaData("RechenlaufParametersatzDO_Kommentar1", -1, true, true, false, false, false, 80, true)]
        public string Kommentar1
        {
            get
            {
                return m_Kommentar1;
            }
            set
            {
                Boolean fire = false;
                if ((value != m_Kommentar1))
                {
                    SetModified();
                    m_Kommentar1 = value;
                    fire = true;
                }
                if (fire) { NotifyPropertyChangedStarted("Kommentar1"); }
                // Runs the 80-character length check for Kommentar1 on every assignment.
                bool result = ruleRechenlaufParametersatzKommentar1.IsValid(this);
                if (fire) { NotifyPropertyChanged("Kommentar1"); NotifyPropertyChangedFinished("Kommentar1"); }
            }
        }

        /// <summary>
        /// Kommentar2
        /// </summary>
        protected string m_Kommentar2;
        /// <summary>
        /// Kommentar2
        /// </summary>
        protected string m_Kommentar2Old;
        /// <summary>
        /// The second 80-character comment line, with the same length limit and setter order as
        /// Kommentar1.
        /// </summary>
        [ResultOutput(80)]
        [DBModel(80)]
        [Description("Kommentar 2 (max. 80 Zeichen)")]
        [EvdaniaMetaData("RechenlaufParametersatzDO_Kommentar2", -1, true, true, false, false, false, 80, true)]
        public string Kommentar2
        {
            get
            {
                return m_Kommentar2;
            }
            set
            {
                Boolean fire = false;
                if ((value != m_Kommentar2))
                {
                    SetModified();
                    m_Kommentar2 = value;
                    fire = true;
                }
                if (fire) { NotifyPropertyChangedStarted("Kommentar2"); }
                // Runs the 80-character length check for Kommentar2 on every assignment.
                bool result = ruleRechenlaufParametersatzKommentar2.IsValid(this);
                if (fire) { NotifyPropertyChanged("Kommentar2"); NotifyPropertyChangedFinished("Kommentar2"); }
            }
        }

        /// <summary>
        /// Beginn der Simulation [dd.mm.yyyy hh:mm]
        /// </summary>
        protected DateTime m_SimulationAnfang;
        /// <summary>
        /// Beginn der Simulation [dd.mm.yyyy hh:mm]
        /// </summary>
        protected DateTime m_SimulationAnfangOld;
        /// <summary>
        /// Stored at minute precision by the setter; DateTime.MinValue means not set.
        /// </summary>
        [ResultOutput("DateTime")]
        [DBModel("DateTime")]
        [Description("Simulation Anfang")]
        [EvdaniaMetaData("RechenlaufParametersatzDO_SimulationAnfang", -1, false, true, false, false, false, -1, true)]
        public DateTime SimulationAnfang
        {
            get
            {
                return m_SimulationAnfang;
            }
            set
            {
                Boolean fire = false;
                // The check uses the incoming value before truncation, so assigning 10:15:30 when
                // 10:15:00 is stored counts as a change: it marks the object modified and notifies
                // even though the stored value stays 10:15:00.
                if ((value != m_SimulationAnfang))
                {
                    SetModified();
                    // Drops seconds and milliseconds, so 01.06.2020 10:15:42.500 is stored as
                    // 01.06.2020 10:15:00; the rebuilt value also has DateTimeKind.Unspecified
                    // whatever the kind of the input.
                    m_SimulationAnfang = new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, 0);                    
                    fire = true;
                }
                if (fire) { NotifyPropertyChangedStarted("SimulationAnfang"); }
                // Checks only that a start is set (CheckSimAnfang). The rule that the start must
                // come before the end is a separate rule that runs only in Validate and
                // ValidateClass.
                bool result = ruleRechenlaufParametersatzSimulationAnfang.IsValid(this);
                if (fire) { NotifyPropertyChanged("SimulationAnfang"); NotifyPropertyChangedFinished("SimulationAnfang"); }
            }
        }

        /// <summary>
        /// Ende der Simulation [dd.mm.yyyy hh:mm]
        /// </summary>
        protected DateTime m_SimulationEnde;
        /// <summary>
        /// Ende der Simulation [dd.mm.yyyy hh:mm]
        /// </summary>
        protected DateTime m_SimulationEndeOld;
        /// <summary>
        /// Like SimulationAnfang, it is truncated to whole minutes and DateTime.MinValue means not
        /// set.
        /// </summary>
        [ResultOutput("DateTime")]
        [DBModel("DateTime")]
        [Description("Simulation Ende")]
        [EvdaniaMetaData("RechenlaufParametersatzDO_SimulationEnde", -1, false, true, false, false, false, -1, true)]
        public DateTime SimulationEnde
        {
            get
            {
                return m_SimulationEnde;
            }
            set
            {
                Boolean fire = false;
                if ((value != m_SimulationEnde))
                {
                    SetModified();
                    // Same truncation as the start time, so both times compare at minute precision
                    // in the start-before-end rules.
                    m_SimulationEnde = new DateTime(value.Year, value.Month, value.Day, value.Hour, value.Minute, 0);
                    fire = true;
                }
                if (fire) { NotifyPropertyChangedStarted("SimulationEnde"); }
                // Checks only that an end is set (CheckSimEnde); the ordering against the start is
                // checked by ruleRechenlaufParametersatzSimulationEnde_2.
                bool result = ruleRechenlaufParametersatzSimulationEnde.IsValid(this);
                if (fire) { NotifyPropertyChanged("SimulationEnde"); NotifyPropertyChangedFinished("SimulationEnde"); }
            }
        }

        /// <summary>
        /// Angabe, ob HE6-Ausgabedateien während der Simulation erzeugt werden sollen.
        /// </summary>
        protected Boolean? m_AlteAusgabeOld;
        /// <summary>
        /// The only property here with no validation rule, so its setter goes straight from the
        /// started notification to the changed notifications.
        /// </summary>
        [ResultOutput("bool")]
        [DBModel("bool")]
        [Description("Angabe, ob HE6-Ausgabedateien während der Simulation erzeugt werden sollen.")]
        [EvdaniaMetaData("RechenlaufParametersatzDO_AlteAusgabe", -1, true, true, false, false, false, -1, true)]
        public Boolean? AlteAusgabe
        {
            get
            {
                return m_AlteAusgabe;
            }
            set
            {
                Boolean fire = false;
                // With the lifted nullable comparison, null to false, false to true and true to
                // null all count as a change.
                if ((value != m_AlteAusgabe))
                {
                    SetModified();
                    m_AlteAusgabe = value;
                    fire = true;
                }
                if (fire) { NotifyPropertyChangedStarted("AlteAusgabe"); }
                if (fire) { NotifyPropertyChanged("AlteAusgabe"); NotifyPropertyChangedFinished("AlteAusgabe"); }
            }
        }

        /// <summary>
        /// Gruppe
        /// </summary>
        protected string m_Gruppe;
        /// <summary>
        /// Gruppe
        /// </summary>
        protected string m_GruppeOld;
        /// <summary>
        /// Holds the group name; the GruppeRef object is resolved from this name, and both are kept
        /// in step by the two setters.
        /// </summary>
        [ResultOutput(30)]
        [DBModel(30)]
        [Description("Nur Datensätze der gewählten Gruppe für die Simulation verwenden.")]
        [EvdaniaMetaData("RechenlaufParametersatzDO_Gruppe", -1, true, true, false, false, true, 30, true)]
        public string Gruppe
        {
            get
            {
                return m_Gruppe;
            }
            set
            {
                Boolean fire = false;
                // Trailing whitespace is removed only when a system object exists and its TrimEnd
                // setting is on; for example "Regen  " becomes "Regen" before the comparison, so
                // only differences in trailing spaces do not count as a change.
                if (evdaniaSystem != null)
                {
                    if (evdaniaSystem.TrimEnd)
                    {
                        if (value != null)
                            value = value.TrimEnd(null);
                    }
                }
                if ((value != m_Gruppe))
                {
                    SetModified();
                    m_Gruppe = value;
                    fire = true;
                }
                if (fire) { NotifyPropertyChangedStarted("Gruppe"); }
                // Runs on every assignment, changed or not, passing the reference field by ref
                // with the stored name so that GruppeRef matches the name afterwards.
                SetReferenceName(ref m_GruppeRef, m_Gruppe);
                bool result = ruleRechenlaufParametersatzGruppe.IsValid(this);
                // The reference rule is checked as well, because the name can point to a group
                // that cannot be resolved.
                bool result3 = ruleRechenlaufParametersatzGruppeRef.IsValid(this);
                // GruppeRef is announced too, because SetReferenceName may have replaced the
                // referenced object.
                if (fire) { NotifyPropertyChanged("Gruppe"); NotifyPropertyChanged("GruppeRef"); NotifyPropertyChangedFinished("Gruppe"); }
            }
        }

        /// <summary>
        /// Not saved directly: the database gets the referenced object's Id, or DBNull when there
        /// is none, which matches the "int?" type in the attributes.
        /// </summary>
        private GruppeDO m_GruppeRef;
        [ResultOutput("int?")]
        [DBModel("int?")]
        [Description("Referenz")]
        public GruppeDO GruppeRef
        {
            get
            {
                return m_GruppeRef;
            }
            set
            {
                Boolean fire = false;
                // Uses ==, so whether two group objects count as equal depends on how GruppeDO
                // defines that operator.
                if (!(value == m_GruppeRef))
                {
                    fire = true;
                }
                if (fire) { NotifyPropertyChangedStarted("GruppeRef"); }
                // The old name is kept so that a Gruppe notification is raised only if
                // SetReference actually changed the name.
                String oldReference = m_Gruppe;
                // Updates both the reference field and the name field by ref, so after this call
                // m_Gruppe reflects the new object.
                SetReference<GruppeDO>(ref m_GruppeRef, ref m_Gruppe, value);
                bool result2 = ruleRechenlaufParametersatzGruppeRef.IsValid(this);
                if (fire)
                {
                    // Unlike the other setters, the object is marked modified only after the
                    // reference has been stored, and only when the object differed.
                    SetModified();
                    NotifyPropertyChanged("GruppeRef");
                    NotifyPropertyChangedFinished("GruppeRef");
                    if (oldReference != m_Gruppe)
                        NotifyPropertyChanged("Gruppe");
                }
            }
        }

        #endregion properties

        #region Validationregel

        /// <summary>
        /// Validator für Kanalnetzdatei
        /// </summary>
        public static ValidationRule<RechenlaufParametersatzDO> ruleRechenlaufParametersatzKanalnetzdatei = new ValidationRule<RechenlaufParametersatzDO>(delegate(RechenlaufParametersatzDO entity) { return ruleRechenlaufParametersatzKanalnetzdatei.Validate<String>(entity, (entity).Kanalnetzdatei); }, new CheckElement[]{new CheckLength() {
            // A text of more than 256 characters is a Fatal failure. Each rule delegate reads its
            // own static field when it runs, which works because the rules run only after the
            // static fields have been initialized.
            Laenge = 256, Typ = ValidationType.Fatal}}, "ruleRechenlaufParametersatzKanalnetzdatei".GetHashCode(), "Kanalnetzdatei");

        /// <summary>
        /// Validator für LaufendeAusgabedateiCSV
        /// </summary>
        public static ValidationRule<RechenlaufParametersatzDO> ruleRechenlaufParametersatzLaufendeAusgabedateiCSV = new ValidationRule<RechenlaufParametersatzDO>(delegate(RechenlaufParametersatzDO entity) { return ruleRechenlaufParametersatzLaufendeAusgabedateiCSV.Validate<String>(entity, (entity).LaufendeAusgabedateiCSV); }, new CheckElement[]{new CheckLength() {
            // Fatal length check at 256 characters; the id passed next is the hash of the rule's
            // name string.
            Laenge = 256, Typ = ValidationType.Fatal}}, "ruleRechenlaufParametersatzLaufendeAusgabedateiCSV".GetHashCode(), "LaufendeAusgabedateiCSV");

        /// <summary>
        /// Validator für Anwendername
        /// </summary>
        public static ValidationRule<RechenlaufParametersatzDO> ruleRechenlaufParametersatzAnwendername = new ValidationRule<RechenlaufParametersatzDO>(delegate(RechenlaufParametersatzDO entity) { return ruleRechenlaufParametersatzAnwendername.Validate<String>(entity, (entity).Anwendername); }, new CheckElement[]{new CheckLength() {
            // Fatal length check at 80 characters for Anwendername.
            Laenge = 80, Typ = ValidationType.Fatal}}, "ruleRechenlaufParametersatzAnwendername".GetHashCode(), "Anwendername");

        /// <summary>
        /// Validator für Kommentar1
        /// </summary>
        public static ValidationRule<RechenlaufParametersatzDO> ruleRechenlaufParametersatzKommentar1 = new ValidationRule<RechenlaufParametersatzDO>(delegate(RechenlaufParametersatzDO entity) { return ruleRechenlaufParametersatzKommentar1.Validate<String>(entity, (entity).Kommentar1); }, new CheckElement[]{new CheckLength() {
            // Fatal length check at 80 characters for Kommentar1.
            Laenge = 80, Typ = ValidationType.Fatal}}, "ruleRechenlaufParametersatzKommentar1".GetHashCode(), "Kommentar1");

        /// <summary>
        /// Validator für Kommentar2
        /// </summary>
        public static ValidationRule<RechenlaufParametersatzDO> ruleRechenlaufParametersatzKommentar2 = new ValidationRule<RechenlaufParametersatzDO>(delegate(RechenlaufParametersatzDO entity) { return ruleRechenlaufParametersatzKommentar2.Validate<String>(entity, (entity).Kommentar2); }, new CheckElement[]{new CheckLength() {
            // Fatal length check at 80 characters for Kommentar2.
            Laenge = 80, Typ = ValidationType.Fatal}}, "ruleRechenlaufParametersatzKommentar2".GetHashCode(), "Kommentar2");

        /// <summary>
        /// Validator für SimulationAnfang
        /// </summary>
        public static ValidationRule<RechenlaufParametersatzDO> ruleRechenlaufParametersatzSimulationAnfang = new ValidationRule<RechenlaufParametersatzDO>(delegate(RechenlaufParametersatzDO entity) { return ruleRechenlaufParametersatzSimulationAnfang.Validate<DateTime>(entity, (entity).SimulationAnfang); }, new CheckElement[]{new CheckCondition<RechenlaufParametersatzDO>() {
            // Fatal when the start is still DateTime.MinValue; the message text comes from the
            // resource key shown, and the rule is listed under the Extran category.
            Condition = delegate(RechenlaufParametersatzDO Me) { return Me.CheckSimAnfang(); }, Message = GetResourceString("RechenlaufParametersatzDO_SimulationAnfang_ConditionValidator2"), Typ = ValidationType.Fatal, Category = "Extran"}}, "ruleRechenlaufParametersatzSimulationAnfang".GetHashCode(), "SimulationAnfang");

        /// <summary>
        /// Validator für SimulationEnde
        /// </summary>
        public static ValidationRule<RechenlaufParametersatzDO> ruleRechenlaufParametersatzSimulationEnde = new ValidationRule<RechenlaufParametersatzDO>(delegate(RechenlaufParametersatzDO entity) { return ruleRechenlaufParametersatzSimulationEnde.Validate<DateTime>(entity, (entity).SimulationEnde); }, new CheckElement[]{new CheckCondition<RechenlaufParametersatzDO>() {
            // Fatal when the end is still DateTime.MinValue; the message comes from the resource
            // key shown.
            Condition = delegate(RechenlaufParametersatzDO Me) { return Me.CheckSimEnde(); }, Message = GetResourceString("RechenlaufParametersatzDO_SimulationEnde_ConditionValidator2"), Typ = ValidationType.Fatal, Category = "Extran"}}, "ruleRechenlaufParametersatzSimulationEnde".GetHashCode(), "SimulationEnde");

        /// <summary>
        /// Validator für Gruppe
        /// </summary>
        public static ValidationRule<RechenlaufParametersatzDO> ruleRechenlaufParametersatzGruppe = new ValidationRule<RechenlaufParametersatzDO>(delegate(RechenlaufParametersatzDO entity) { return ruleRechenlaufParametersatzGruppe.Validate<String>(entity, (entity).Gruppe); }, new CheckElement[]{new CheckCondition<RechenlaufParametersatzDO>() {
            // The group rule holds four conditions: duplicate groups in a variant, a variant on a
            // set that is not an Extran set, and variant file conflicts are Fatal, while a variant
            // combined with a dry-weather file is only a Warning.
            Condition = delegate(RechenlaufParametersatzDO Me) { return Me.CheckGruppeVariante_Element(); }, Message = GetResourceString("RechenlaufParametersatzDO_Gruppe_ConditionValidator1"), Typ = ValidationType.Fatal, Category = "Extran"}, new CheckCondition<RechenlaufParametersatzDO>() {
            Condition = delegate(RechenlaufParametersatzDO Me) { return Me.CheckGruppeVariante_nurExtranParam(); }, Message = GetResourceString("RechenlaufParametersatzDO_Gruppe_ConditionValidator2"), Typ = ValidationType.Fatal, Category = "Extran"}, new CheckCondition<RechenlaufParametersatzDO>() {
            Condition = delegate(RechenlaufParametersatzDO Me) { return Me.CheckGruppeVariante_Dateien(); }, Message = GetResourceString("RechenlaufParametersatzDO_Gruppe_ConditionValidator3"), Typ = ValidationType.Fatal, Category = "Extran"}, new CheckCondition<RechenlaufParametersatzDO>() {
            Condition = delegate(RechenlaufParametersatzDO Me) { return Me.CheckGruppeVariante_ohneTrockenwetterdatei(); }, Message = GetResourceString("RechenlaufParametersatzDO_Gruppe_ConditionValidator4"), Typ = ValidationType.Warning, Category = "Extran"}}, "ruleRechenlaufParametersatzGruppe".GetHashCode(), "Gruppe");

        /// <summary>
        /// Validator für GruppeRef
        /// </summary>
        public static ValidationRule<RechenlaufParametersatzDO> ruleRechenlaufParametersatzGruppeRef = new ValidationRule<RechenlaufParametersatzDO>(delegate(RechenlaufParametersatzDO entity) { return ruleRechenlaufParametersatzGruppeRef.Validate<GruppeDO>(entity, (entity).m_GruppeRef); }, new CheckElement[]{new CheckReference() {
            // Optional = true, so having no group passes, while a group name that cannot be
            // resolved is reported. The delegate reads the field m_GruppeRef directly, not the
            // property. Validate does not include this rule; the Gruppe and GruppeRef setters and
            // CheckReferences run it.
            Reference = "Gruppe", Typ = ValidationType.Fatal, Optional = true, Category = "", ErrorNumber = ""}}, "ruleRechenlaufParametersatzGruppeRef".GetHashCode(), "Gruppe");

        /// <summary>
        /// Validator für Berechnungsübergreifende Regeln
        /// </summary>
        public static ValidationRule<RechenlaufParametersatzDO> ruleRechenlaufParametersatz = new ValidationRule<RechenlaufParametersatzDO>(delegate(RechenlaufParametersatzDO entity) { return ruleRechenlaufParametersatz.Validate<String>(entity, (entity).Name); }, new CheckElement[]{new CheckCondition<RechenlaufParametersatzDO>() {
            // A class-wide rule keyed on Name. The two parallel-simulation checks always pass in
            // this class and only have an effect in subclasses that override them. The 1900
            // minimum is Fatal and, unlike the others, has no category.
            Condition = delegate(RechenlaufParametersatzDO Me) { return Me.CheckParallelSimZeiten(); }, Message = GetResourceString("RechenlaufParametersatzDO_CV_ConditionClassValidator1"), Typ = ValidationType.Warning, Category = "Extran"}, new CheckCondition<RechenlaufParametersatzDO>() {
            Condition = delegate(RechenlaufParametersatzDO Me) { return Me.CheckSimAnfangMinimum(); }, Message = GetResourceString("RechenlaufParametersatzDO_CV_ConditionClassValidator2"), Typ = ValidationType.Fatal}, new CheckCondition<RechenlaufParametersatzDO>() {
            Condition = delegate(RechenlaufParametersatzDO Me) { return Me.CheckParallelSimZeitenError(); }, Message = GetResourceString("RechenlaufParametersatzDO_CV_ConditionClassValidator3"), Typ = ValidationType.Fatal, Category = "Extran"}}, "ruleRechenlaufParametersatz".GetHashCode(), "");

        /// <summary>
        /// Validator für SimulationAnfang
        /// </summary>
        public static ValidationRule<RechenlaufParametersatzDO> ruleRechenlaufParametersatzSimulationAnfang_1 = new ValidationRule<RechenlaufParametersatzDO>(delegate(RechenlaufParametersatzDO entity) { return ruleRechenlaufParametersatzSimulationAnfang_1.Validate<String>(entity, (entity).Name); }, new CheckElement[]{new CheckCondition<RechenlaufParametersatzDO>() {
            // Strictly before: equal times such as 01.01.2020 00:00 for both fail.
            // ZebevParametersatzDO and BemessungParametersatzDO are exempt whatever their times.
            Condition = delegate(RechenlaufParametersatzDO Me) { return Me.SimulationAnfang < Me.SimulationEnde || Me is ZebevParametersatzDO || Me is BemessungParametersatzDO; }, Message = GetResourceString("RechenlaufParametersatzDO_SimulationAnfang_ConditionValidator1"), Typ = ValidationType.Fatal}}, "ruleRechenlaufParametersatzSimulationAnfang_1".GetHashCode(), "SimulationAnfang");

        /// <summary>
        /// Validator für SimulationEnde
        /// </summary>
        public static ValidationRule<RechenlaufParametersatzDO> ruleRechenlaufParametersatzSimulationEnde_2 = new ValidationRule<RechenlaufParametersatzDO>(delegate(RechenlaufParametersatzDO entity) { return ruleRechenlaufParametersatzSimulationEnde_2.Validate<String>(entity, (entity).Name); }, new CheckElement[]{new CheckCondition<RechenlaufParametersatzDO>() {
            // The same condition as the _1 rule, registered under SimulationEnde so the message is
            // attached to the end time as well.
            Condition = delegate(RechenlaufParametersatzDO Me) { return Me.SimulationAnfang < Me.SimulationEnde || Me is ZebevParametersatzDO || Me is BemessungParametersatzDO; }, Message = GetResourceString("RechenlaufParametersatzDO_SimulationEnde_ConditionValidator1"), Typ = ValidationType.Fatal}}, "ruleRechenlaufParametersatzSimulationEnde_2".GetHashCode(), "SimulationEnde");
        #endregion Validationregel

        /// <summary>
        /// No help topic is assigned to this type.
        /// </summary>
        public override int GetHelpId()
        {
            return 0;
        }

        #region Database-Access
        /// <summary>
        /// Turns on writing to the result table named below, which selects the
        /// ExecuteDbCommandResult branch.
        /// </summary>
        protected override Boolean ResultOutput { get { return true; } }
        protected override string ResultTable { get { return "RechenlaufParametersatz"; } }
        private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
        {
            command.Parameters["@Kanalnetzdatei"].Value = Kanalnetzdatei;
            command.Parameters["@LaufendeAusgabedateiCSV"].Value = LaufendeAusgabedateiCSV;
            command.Parameters["@Anwendername"].Value = Anwendername;
            command.Parameters["@Kommentar1"].Value = Kommentar1;
            command.Parameters["@Kommentar2"].Value = Kommentar2;
            // The date is converted per command by EvdaniaDateTimeConverter instead of being
            // passed as a DateTime.
            command.Parameters["@SimulationAnfang"].Value = EvdaniaDateTimeConverter.ToDbObject(command, SimulationAnfang);
            command.Parameters["@SimulationEnde"].Value = EvdaniaDateTimeConverter.ToDbObject(command, SimulationEnde);
            command.Parameters["@AlteAusgabe"].Value = AlteAusgabe;
            command.Parameters["@Gruppe"].Value = Gruppe;
            // The group is saved by its referenced Id; with no referenced object DBNull is
            // written, even if a group name is set.
            if (GruppeRef != null)
                command.Parameters["@GruppeRef"].Value = GruppeRef.Id;
            else
                command.Parameters["@GruppeRef"].Value = DBNull.Value;
            command.Parameters["@ErgebnisAusgabedatei"].Value = ErgebnisAusgabedatei;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // Set only when the command declares it, and it gets the same current Id as @Id.
            if (command.Parameters.IndexOf("@Original_Id") >= 0) { command.Parameters["@Original_Id"].Value = Id; } 
            // Executes at once; the affected-row count is not checked.
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Turns on writing to the model table, which selects the ExecuteDbCommandStamm branch.
        /// </summary>
        protected override Boolean ModelOutput { get { return true; } }
        private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
        {
            command.Parameters["@Kanalnetzdatei"].Value = Kanalnetzdatei;
            command.Parameters["@LaufendeAusgabedateiCSV"].Value = LaufendeAusgabedateiCSV;
            command.Parameters["@Anwendername"].Value = Anwendername;
            command.Parameters["@Kommentar1"].Value = Kommentar1;
            command.Parameters["@Kommentar2"].Value = Kommentar2;
            command.Parameters["@SimulationAnfang"].Value = EvdaniaDateTimeConverter.ToDbObject(command, SimulationAnfang);
            command.Parameters["@SimulationEnde"].Value = EvdaniaDateTimeConverter.ToDbObject(command, SimulationEnde);
            command.Parameters["@AlteAusgabe"].Value = AlteAusgabe;
            command.Parameters["@Gruppe"].Value = Gruppe;
            if (GruppeRef != null)
                command.Parameters["@GruppeRef"].Value = GruppeRef.Id;
            else
                command.Parameters["@GruppeRef"].Value = DBNull.Value;
            command.Parameters["@ErgebnisAusgabedatei"].Value = ErgebnisAusgabedatei;
            // The only parameter the model table gets and the result table does not.
            command.Parameters["@Bildschirmausgabe"].Value = Bildschirmausgabe;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id") >= 0) { command.Parameters["@Original_Id"].Value = Id; } 
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Copies the fields directly, without setters, so taking the snapshot marks nothing
        /// modified and raises no notifications. The group object itself is not saved, only its
        /// name.
        /// </summary>
        protected override void Copy2Old()
        {
            m_KanalnetzdateiOld = m_Kanalnetzdatei;
            m_LaufendeAusgabedateiCSVOld = m_LaufendeAusgabedateiCSV;
            m_AnwendernameOld = m_Anwendername;
            m_Kommentar1Old = m_Kommentar1;
            m_Kommentar2Old = m_Kommentar2;
            m_SimulationAnfangOld = m_SimulationAnfang;
            m_SimulationEndeOld = m_SimulationEnde;
            m_AlteAusgabeOld = m_AlteAusgabe;
            m_GruppeOld = m_Gruppe;
            m_ErgebnisAusgabedateiOld = m_ErgebnisAusgabedatei;
            m_BildschirmausgabeOld = m_Bildschirmausgabe;
            m_NameOld = m_Name;
            _kommentarOld = _kommentar;
        }

        /// <summary>
        /// Restores through the property setters, so each restored difference marks the object
        /// modified, notifies and revalidates. Restoring Gruppe resolves GruppeRef again from the
        /// saved name, and the restored times are truncated again, which changes nothing because
        /// they already are whole minutes.
        /// </summary>
        protected override void CopyFromOld()
        {
            Kanalnetzdatei = m_KanalnetzdateiOld;
            LaufendeAusgabedateiCSV = m_LaufendeAusgabedateiCSVOld;
            Anwendername = m_AnwendernameOld;
            Kommentar1 = m_Kommentar1Old;
            Kommentar2 = m_Kommentar2Old;
            SimulationAnfang = m_SimulationAnfangOld;
            SimulationEnde = m_SimulationEndeOld;
            AlteAusgabe = m_AlteAusgabeOld;
            Gruppe = m_GruppeOld;
            ErgebnisAusgabedatei = m_ErgebnisAusgabedateiOld;
            Bildschirmausgabe = m_BildschirmausgabeOld;
            Name = m_NameOld;
            Kommentar = _kommentarOld;
        }
        /// <summary>
        /// The generic argument chooses the table: ResultOutputAttribute writes the result row, and
        /// every other attribute type writes the model row.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            { ExecuteDbCommandResult(command); return; }
            ExecuteDbCommandStamm(command);
        }

        #endregion Database-Access

        #region Validate

        /// <summary>
        /// Führt die Validierung der Prpoerties des Objekts aus. Ist das Objekt gültig, wird
        /// <see langword="true"/> zurückgegeben, andernfalls <see langword="false"/>.
        /// </summary>
        /// <returns><see langword="true"/> wenn alle Validierungsregeln erfüllt sind,
        /// andernfalls <see langword="false"/>.</returns>
        public override bool Validate()
        {
            // &= is not short-circuiting, so every rule runs and records its result even after an
            // earlier rule has failed.
            bool retValue = base.Validate();
            retValue &= ruleRechenlaufParametersatzKanalnetzdatei.IsValid(this);
            retValue &= ruleRechenlaufParametersatzLaufendeAusgabedateiCSV.IsValid(this);
            retValue &= ruleRechenlaufParametersatzAnwendername.IsValid(this);
            retValue &= ruleRechenlaufParametersatzKommentar1.IsValid(this);
            retValue &= ruleRechenlaufParametersatzKommentar2.IsValid(this);
            retValue &= ruleRechenlaufParametersatzSimulationAnfang.IsValid(this);
            retValue &= ruleRechenlaufParametersatzSimulationEnde.IsValid(this);
            // Only the name rule for the group is run here; the GruppeRef reference rule is run by
            // CheckReferences.
            retValue &= ruleRechenlaufParametersatzGruppe.IsValid(this);
            // The class-wide rules are included, so Validate also covers everything ValidateClass
            // checks.
            retValue &= ruleRechenlaufParametersatz.IsValid(this);
            retValue &= ruleRechenlaufParametersatzSimulationAnfang_1.IsValid(this);
            retValue &= ruleRechenlaufParametersatzSimulationEnde_2.IsValid(this);
            return retValue;
        }

        /// <summary>
        /// Validiert alle berechnungsübergreifenden Regeln.
        /// </summary>
        /// <returns><see langword="true"/> wenn alle Validierungsregeln erfüllt sind,
        /// andernfalls <see langword="false"/>.</returns>
        public override bool ValidateClass()
        {
            // Runs only the class-wide rules and the two start-before-end rules, not the
            // per-property length and group rules.
            bool retValue = base.ValidateClass();
            retValue &= ruleRechenlaufParametersatz.IsValid(this);
            retValue &= ruleRechenlaufParametersatzSimulationAnfang_1.IsValid(this);
            retValue &= ruleRechenlaufParametersatzSimulationEnde_2.IsValid(this);
            return retValue;
        }

        /// <summary>
        /// Prüft alle Referenzen ab.
        /// </summary>
        public override void CheckReferences()
        {
            // The base references are checked first, then the group reference is resolved again
            // from the stored name and checked.
            base.CheckReferences();
            SetReferenceName(ref m_GruppeRef, m_Gruppe);
            bool result2 = ruleRechenlaufParametersatzGruppeRef.IsValid(this);
        }
        #endregion Validate

        /// <summary>
        /// Setzen der Parametersatz Kommentare
        /// </summary>
        public void SetKommentar(string kommentar1, string kommentar2)
        {
            // Only trailing whitespace is removed. A null argument throws NullReferenceException.
            // For example ("Lauf A  ", " Test ") gives "Lauf A", a newline, then " Test"; ("",
            // "B") gives just "B" with no leading newline.
            Kommentar = kommentar1.TrimEnd(null);
            kommentar2 = kommentar2.TrimEnd(null);
            if (kommentar2.Length > 0)
            {
                if (Kommentar.Length > 0)
                    Kommentar += System.Environment.NewLine;
                Kommentar += kommentar2;
            }
        }

        /// <summary>
        /// Für Kompatibilitätsgründe HE6:
        /// bei Serienberechnung wurden keine Ausgaben der Rechenben geschrieben.
        /// </summary>
        public bool Seriensimulation { get; set; }

        /// <summary>
        /// ermittelt den jeweiligen Parametersatz-Kommentar
        /// </summary>
        public string GetKommentar(int zeile)
        {
            // zeile is 1-based. For "A" + NewLine + "B", zeile 2 returns "B" and zeile 3 returns
            // "". zeile 0 or below throws IndexOutOfRangeException, and a null Kommentar throws
            // NullReferenceException. Lines are split on Environment.NewLine, so the split matches
            // what SetKommentar joined on the same platform.
            string komm = "";
            string[] kommentar = Kommentar.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);
            if (zeile <= kommentar.Length)
            {
                komm = kommentar[zeile - 1];
            }          
            return komm;
        }


        #region CheckMethoden

        /// <summary>
        /// Prüft, dass der Simulationsanfang nicht vor 01.01.1900 liegt.
        /// </summary>
        /// <returns><see langword="true"/> wenn Simulationsanfang nicht vor 01.01.1900,
        /// andernfalls <see langword="false"/>.</returns>
        protected virtual bool CheckSimAnfangMinimum()
        {
            // The bound is inclusive: exactly 01.01.1900 00:00 passes and anything earlier fails.
            // DateTime.MinValue, the unset value, also fails here.
            if (SimulationAnfang < new DateTime(1900, 1, 1)) // Minimaler Datum-Wert
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Prüft die Einstellungen der parallelen Simulation
        /// </summary>
        /// <returns><see langword="true"/> wenn alles OK ist,
        /// andernfalls <see langword="false"/>.</returns>
        protected virtual bool CheckParallelSimZeiten()
        {
            // Always passes here; a subclass can override it to produce the Warning from the class
            // rule.
            return true;
        }

        /// <summary>
        /// Prüft die Einstellungen der parallelen Simulation auf Fehler
        /// </summary>
        /// <returns><see langword="true"/> wenn alles OK ist,
        /// andernfalls <see langword="false"/>.</returns>
        protected virtual bool CheckParallelSimZeitenError()
        {
            // Always passes here; a subclass can override it to produce the Fatal error from the
            // class rule.
            return true;
        }
        /// <summary>
        /// DateTime.MinValue is the default of an unset start, so only an unset start fails.
        /// </summary>
        protected virtual bool CheckSimAnfang()
        {
            if (SimulationAnfang == DateTime.MinValue)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// As with the start, only the DateTime.MinValue default counts as not set.
        /// </summary>
        protected virtual bool CheckSimEnde()
        {
            if (SimulationEnde == DateTime.MinValue)
            {
                return false;
            }
            return true;
        }
        #endregion CheckMethoden

        /// <summary>
        /// Startart einer Simulation
        /// </summary>
        public enum EStartTyp
        {
            /// <summary>
            /// Extran-Simulation
            /// </summary>
            Extran,
            /// <summary>
            /// HYSTEM-Simulation
            /// </summary>
            Hystem,
            /// <summary>
            /// ZEB-EV-Simulation
            /// </summary>
            Zebev,
            /// <summary>
            /// HYSTEM-Extran
            /// </summary>
            HystemExtran
        };

        /// <summary>
        /// Startet eine Simulation
        /// </summary>
        public void SimulationStarten(EStartTyp was)
        {
            // Stays empty if was matches none of the cases, in which case the program is started
            // with no arguments.
            string arguments = "";
            // The name is passed through PrepareStringForBatch before it is placed in quotes on
            // the command line.
            string name = Evdania.Basestructures.CmdLineHelper.PrepareStringForBatch(this.Name);
            switch (was)
            {
                case EStartTyp.Extran:
                    arguments = String.Format("-modeldb \"{0}\" -ext \"{1}\"", evdaniaSystem.ModelDatabaseName, name);
                    break;
                case EStartTyp.Hystem:
                    arguments = String.Format("-modeldb \"{0}\" -hys \"{1}\"", evdaniaSystem.ModelDatabaseName, name);
                    break;
                case EStartTyp.HystemExtran:
                    // Uses the Hystem set named on this object. If this object is not an
                    // ExtranParametersatzDO, the as cast yields null and the call throws
                    // NullReferenceException.
                    arguments = String.Format("-modeldb \"{0}\" -hys \"{1}\" -ext \"{2}\"", evdaniaSystem.ModelDatabaseName, (this as ExtranParametersatzDO).HystemParametersatz, name);
                    break;
                case EStartTyp.Zebev:
                    arguments = String.Format("-modeldb \"{0}\" -zeb \"{1}\"", evdaniaSystem.ModelDatabaseName, name);
                    break;
            }

            // Returns as soon as the process has started, without waiting for it to exit or
            // reading its result; a missing program file makes Start throw.
            Process process = new Process();
            ProcessStartInfo processStartInfo = new ProcessStartInfo();
            // The program is expected in the application's startup directory.
            processStartInfo.FileName = System.IO.Path.Combine(Evdania.Business.Framework.ConfigurationLoadInfo.StartupPath, "HE-Simulation.exe");
            processStartInfo.Arguments = arguments;
            process.StartInfo = processStartInfo;
            process.Start();
        }
        
        /// <summary>
        /// false, wenn die Ergebnisdatei denselben Namen wie die Modelldatenbank trägt (wie ExtranParametersatzDO.CheckNameErgebnisdateiSer).
        /// </summary>
        public bool CheckNameErgebnisdatei()
        {
            // Compares the whole stored text with the model database's bare file name, ordinal and
            // case-sensitive. A stored "model.idbm" conflicts with a database named "model.idbm",
            // but a stored path like "D:\x\model.idbm" or "Model.idbm" does not. An empty name
            // always passes.
            return string.IsNullOrEmpty(ErgebnisAusgabedatei) || ErgebnisAusgabedatei != System.IO.Path.GetFileName(evdaniaSystem.ModelDatabase.DatabaseName);
        }

        /// <summary>
        /// Liefert <see langword="true"/>, wenn der Parametersatz keine Metagruppen-Variante referenziert, bzw. wenn
        /// die referenzierte Metagruppen-Variante keine zweifach enthaltenen Gruppen aufweist. 
        /// Liefert <see langword="false"/>, wenn der Parametersatz eine Metagruppen-Variante referenziert, die eine Gruppe doppelt enthält. 
        /// </summary>
        public bool CheckGruppeVariante_Element()
        {
            // The null-conditional test covers both a missing group and a group that is not a
            // metagroup, and returns true in either case.
            if (GruppeRef?.IstMetagruppe != true)
                return true;
            // Sets that are not Extran sets pass here, because CheckGruppeVariante_nurExtranParam
            // reports variants on those sets.
            if(!(this is ExtranParametersatzDO))
                return true;
            MetagruppeDO metagruppe = GruppeRef.GetMetagruppe();
            MetagruppeVarianteDO variante = metagruppe as MetagruppeVarianteDO;
            // A metagroup that is not a variant makes variante null, and null != false is true, so
            // only a variant containing a duplicate group fails.
            return variante?.OnlyDistinctGroups() != false;

        }

        /// <summary>
        /// Liefert <see langword="true"/>, wenn der Parametersatz keine Metagruppen-Variante referenziert, bzw. wenn
        /// die referenzierte Metagruppen-Variante keine Konflikte bei den Eingabedateien oder auch fehlende Eingabedateien aufweist. 
        /// Liefert <see langword="false"/>, wenn der Parametersatz eine Metagruppen-Variante referenziert, die Konflikte bei den Eingabedateien
        /// aufweist oder die referenzierte Metagruppe fehlende Eingabedateien enthält.
        /// </summary>
        public bool CheckGruppeVariante_Dateien()
        {
            // Same early exits as CheckGruppeVariante_Element: no metagroup, or a set that is not
            // an Extran set, passes.
            if (GruppeRef?.IstMetagruppe != true)
                return true;
            if (!(this is ExtranParametersatzDO))
                return true;
            MetagruppeDO metagruppe = GruppeRef.GetMetagruppe();
            MetagruppeVarianteDO variante = metagruppe as MetagruppeVarianteDO;
            if (variante != null)
            {
                // The file-existence check runs only after the variant check has passed, so a
                // conflict is reported without touching the file system.
                bool wert = variante.CheckVarianten();
                if (wert)//noch konfig-Dateien prüfen
                    wert = variante.CheckFilesExists();
                return wert;
            }
            return true;
        }

        /// <summary>
        /// Liefert <see langword="true"/>, wenn der Parametersatz keine Variante referenziert, wenn der Parametersatz 
        /// ein Extran-Parametersatz ist -bzw.- kein Extran-Parametersatz eine Variante enthält.
        /// Liefert <see langword="false"/>, wenn der Parametersatz, ein anderer als der Extran-Parametersatz eine Variante enthält.
        /// </summary>
        public bool CheckGruppeVariante_nurExtranParam()
        {
            // No group or a plain group passes; the check below applies to every set type.
            if (GruppeRef?.IstMetagruppe != true)
                return true;
            MetagruppeDO metagruppe = GruppeRef.GetMetagruppe();
            bool isVariante = (metagruppe is MetagruppeVarianteDO);
            // A variant is allowed only on an Extran set; a plain metagroup passes on any set.
            if (isVariante && !(this is ExtranParametersatzDO))
                return false;
            return true;
        }
        
        /// <summary>
        /// Liefert <see langword="true"/>, wenn der Parametersatz keine Metagruppen-Variante referenziert, wenn der Parametersatz 
        /// keine Trockenwetterdatei -bzw.- keine Variante referenziert.
        /// Liefert <see langword="false"/>, wenn der Parametersatz eine Trockenwetterdatei und eine Variante enthält.
        /// </summary>
        public bool CheckGruppeVariante_ohneTrockenwetterdatei()
        {
            // Its failure is registered as a Warning, so a variant combined with a dry-weather
            // file does not block the run the way the Fatal group checks do.
            if (GruppeRef?.IstMetagruppe != true)
                return true;
            MetagruppeDO metagruppe = GruppeRef.GetMetagruppe();
            bool isVariante = (metagruppe is MetagruppeVarianteDO);
            ExtranParametersatzDO param = this as ExtranParametersatzDO;
            // Only Extran sets have a dry-weather file, so every other set type passes.
            if (param != null)
            {
                string trockenwetterDatei = param.TrockenwetterEingabedatei;
                // Fails only when both hold: the group is a variant and the dry-weather file name
                // is not empty.
                if (isVariante && !string.IsNullOrEmpty(trockenwetterDatei))
                    return false;
            }
            return true;
        }
    }

}
