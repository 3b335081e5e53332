/*
 * Holds one model rain event of the Otter/Königer group on top of the RegenEreignisDO base. It
 * stores a parameter set and a rain series, each as a name string paired with a reference object,
 * together with a rain sum and a duration level in minutes. The setters keep each pair consistent
 * and run that pair's validation rule, while Validate and CheckReferences run the rules again for
 * the whole object. ExecuteDbCommand sends a write either to the result columns or to the master
 * columns. Copy2Old and CopyFromOld take and restore a snapshot of the editable values, and a
 * changed rain sum asks the parameter set to rebuild the model rain.
 */
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects.Properties;
using Evdania.Extran.Database;
using System;
using System.ComponentModel;
using System.Data.Common;

//====================================================================
//
// 'Evdania.Extran.Data.DataObjects', Assembly Interface       (v8.9.2.0)
//
// OtterKoenigerEreignisDO:
// Einer der Modellregen aus der Otter/Königer Modellregengruppe
//
//====================================================================

namespace Evdania.Extran.Data.DataObjects
{
    #region Entity OtterKoenigerEreignisDO

    /// <summary>
    /// The type is marked for both the result output and the database model under the table name
    /// "OtterKoenigerEreignis", which matches ResultTable below.
    /// </summary>
    [Serializable]
    [Description("Einer der Modellregen aus der Otter/Königer Modellregengruppe")]
    [ResultOutput("OtterKoenigerEreignis", true)]
    [DBModel("OtterKoenigerEreignis", true)]
    public class OtterKoenigerEreignisDO : RegenEreignisDO
    {
        #region Attributes

        /// <summary>
        /// Vorlage der Otter/Königer - Modellregengruppe
        /// </summary>
        protected string m_OtterKoenigerParametersatz;

        /// <summary>
        /// Snapshot of the parameter set name, filled by Copy2Old and written back through the
        /// property setter by CopyFromOld.
        /// </summary>
        protected string m_OtterKoenigerParametersatzOld;

        /// <summary>
        /// Reference object paired with the name in m_OtterKoenigerParametersatz; on writes only
        /// its Id goes to the database, or DBNull when it is null.
        /// </summary>
        private OtterKoenigerParametersatzDO m_OtterKoenigerParametersatzRef;

        #region Rule Definition

        /// <summary>
        /// The lambda refers to the static field it is assigned to, which works because the lambda
        /// runs only when the rule is evaluated, after the field has been initialised; the key is
        /// the hash of the rule's own name.
        /// </summary>
        public static ValidationRule<OtterKoenigerEreignisDO> ruleOtterKoenigerEreignisOtterKoenigerParametersatzRef =
            new ValidationRule<OtterKoenigerEreignisDO>(
            (OtterKoenigerEreignisDO entity) =>
            {
                // The rule checks the resolved reference object, not the name string, so a name
                // that resolves to nothing is reported as a missing required reference (Optional =
                // false) at warning level.
                return ruleOtterKoenigerEreignisOtterKoenigerParametersatzRef.Validate(entity, entity.m_OtterKoenigerParametersatzRef);
            },
            new CheckElement[]{
                    new CheckReference
                    {
                        Reference = nameof(OtterKoenigerParametersatz),
                        Typ = Evdania.Basestructures.Enums.ValidationType.Warning,
                        Optional = false,
                        Category = "Extran",
                        ErrorNumber = ""
                    }
                }
, nameof(ruleOtterKoenigerEreignisOtterKoenigerParametersatzRef).GetHashCode(), nameof(OtterKoenigerParametersatz));

        #endregion

        /// <summary>
        /// Regensumme des Hauptregens für 24h (nicht h1- Regensumme)
        /// </summary>
        protected double m_Regensumme;

        /// <summary>
        /// Snapshot of the rain sum for Copy2Old and CopyFromOld.
        /// </summary>
        protected double m_RegensummeOld;

        #region Rule Definition

        /// <summary>
        /// Warning-level rule that only accepts a strictly positive rain sum, so a value of 0 or
        /// below is reported but still stored.
        /// </summary>
        public static ValidationRule<OtterKoenigerEreignisDO> ruleOtterKoenigerEreignisRegensumme =
            new ValidationRule<OtterKoenigerEreignisDO>(
            (OtterKoenigerEreignisDO entity) =>
            {
                return ruleOtterKoenigerEreignisRegensumme.Validate(entity, entity.Regensumme);
            },
            new CheckElement[]{
                    new CheckCondition<OtterKoenigerEreignisDO>()
                    {
                        Condition =(Me) => Me.Regensumme > 0,
                        Message = GetResourceString("OtterKoenigerEreignisDO_Regensumme_ConditionValidator1"),
                        Typ = Evdania.Basestructures.Enums.ValidationType.Warning,
                        Category = "Extran"
                    }
                }
, nameof(ruleOtterKoenigerEreignisRegensumme).GetHashCode(), nameof(Regensumme));

        #endregion

        /// <summary>
        /// Duration level in minutes; it is the divisor in CalcRegenspende, and it is also checked
        /// before the model rain is rebuilt in InternalPropertyChanged.
        /// </summary>
        protected int m_Dauerstufe;

        protected int m_DauerstufeOld;

        /// <summary>
        /// Name des Regenmusters
        /// </summary>
        protected String m_Regenreihe;

        protected String m_RegenreiheOld;

        /// <summary>
        /// Reference object paired with m_Regenreihe and written to the database as its Id or
        /// DBNull.
        /// </summary>
        private RegenreiheDO m_RegenreiheRef;

        #region Rule Definition

        /// <summary>
        /// Same required-reference check as for the parameter set, here applied to the resolved
        /// rain series object.
        /// </summary>
        public static ValidationRule<OtterKoenigerEreignisDO> ruleOtterKoenigerEreignisRegenreiheRef =
            new ValidationRule<OtterKoenigerEreignisDO>(
            (OtterKoenigerEreignisDO entity) =>
            {
                return ruleOtterKoenigerEreignisRegenreiheRef.Validate(entity, entity.m_RegenreiheRef);
            },
            new CheckElement[]{
                    new CheckReference
                    {
                        Reference = nameof(Regenreihe),
                        Typ = Evdania.Basestructures.Enums.ValidationType.Warning,
                        Optional = false,
                        Category = "Extran",
                        ErrorNumber = ""
                    }
                }
, nameof(ruleOtterKoenigerEreignisRegenreiheRef).GetHashCode(), nameof(Regenreihe));

        #endregion

        #endregion Attributes

        #region Properties

        /// <summary>
        /// Vorlage der Otter/Königer - Modellregengruppe
        /// </summary>
        [ResultOutput(30), DBModel(30)]
        [Description("")]
        [EvdaniaMetaData("OtterKoenigerEreignisDO_OtterKoenigerParametersatz", -1, false, true, true, false, true, 30, true)]
        public string OtterKoenigerParametersatz
        {
            get { return m_OtterKoenigerParametersatz; }
            set
            {
                Boolean _change = false;
                // Trailing blanks are cut only when evdaniaSystem exists and asks for it, so "A1
                // " and "A1" then count as the same value and cause no change.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd)
                {
                    if (value != null) value = value.TrimEnd();
                }
                if (value != m_OtterKoenigerParametersatz)
                {
                    SetModified();
                    m_OtterKoenigerParametersatz = value;
                    _change = true;
                }
                // Change notifications start only on a real change, but the steps that re-pair the
                // reference and check the rule below run on every assignment.
                if (_change) NotifyPropertyChangedStarted(nameof(OtterKoenigerParametersatz));
                // The name is handed to SetReferenceName together with the reference field, so the
                // reference is paired again even when the same name is set.
                SetReferenceName(ref m_OtterKoenigerParametersatzRef, m_OtterKoenigerParametersatz);
                ruleOtterKoenigerEreignisOtterKoenigerParametersatzRef.IsValid(this);
                if (_change)
                {
                    NotifyPropertyChanged(nameof(OtterKoenigerParametersatz));
                    // The reference property is announced as well because the step that pairs the
                    // name may have replaced the reference object.
                    NotifyPropertyChanged(nameof(OtterKoenigerParametersatzRef));
                    NotifyPropertyChangedFinished(nameof(OtterKoenigerParametersatz));
                }
            }
        }

        /// <summary>
        /// Vorlage der Otter/Königer - Modellregengruppe
        /// </summary>
        [ResultOutput("int?"), DBModel("int?")]
        [Description("Referenz")]
        public OtterKoenigerParametersatzDO OtterKoenigerParametersatzRef
        {
            get { return m_OtterKoenigerParametersatzRef; }
            set
            {
                // A change is detected by object identity, so assigning a different instance
                // counts as a change even if it represents the same record.
                Boolean _change = !ReferenceEquals(value, m_OtterKoenigerParametersatzRef);
                if (_change) NotifyPropertyChangedStarted(nameof(OtterKoenigerParametersatzRef));
                // The old name is kept so that, after SetReference has updated both fields, the
                // code can tell whether the name string really changed.
                string _oldPropvalue = m_OtterKoenigerParametersatz;
                SetReference(ref m_OtterKoenigerParametersatzRef, ref m_OtterKoenigerParametersatz, value);
                ruleOtterKoenigerEreignisOtterKoenigerParametersatzRef.IsValid(this);
                if (_change)
                {
                    // Only a new reference object marks the entity as modified; setting the same
                    // instance again still re-runs SetReference and the rule.
                    SetModified();
                    NotifyPropertyChanged(nameof(OtterKoenigerParametersatzRef));
                    NotifyPropertyChangedFinished(nameof(OtterKoenigerParametersatzRef));
                    // The name property is announced only when SetReference actually changed the
                    // string.
                    if (_oldPropvalue != m_OtterKoenigerParametersatz)
                    {
                        NotifyPropertyChanged(nameof(OtterKoenigerParametersatz));
                    }
                }
            }
        }

        /// <summary>
        /// Regensumme des Hauptregens für 24h (nicht h1- Regensumme)
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("Regensumme des Hauptregens")]
        [Unit("mm", "mm", "Millimeter")]
        [EvdaniaMetaData("OtterKoenigerEreignisDO_Regensumme", 2, false, true, false, false, false, -1, true)]
        public double Regensumme
        {
            get { return m_Regensumme; }
            set
            {
                Boolean _change = false;
                // The value is rounded to two decimals before the comparison, so 12.3456 is stored
                // as 12.35 and a value that rounds to the stored one is no change.
                value = Math.Round(value, 2);
                if (value != m_Regensumme)
                {
                    SetModified();
                    m_Regensumme = Math.Round(value, 2);
                    _change = true;
                }
                if (_change) NotifyPropertyChangedStarted(nameof(Regensumme));
                // The positivity rule is checked on every assignment, even when the value is
                // unchanged.
                ruleOtterKoenigerEreignisRegensumme.IsValid(this);
                if (_change)
                {
                    NotifyPropertyChanged(nameof(Regensumme));
                    NotifyPropertyChangedFinished(nameof(Regensumme));
                }
            }
        }

        /// <summary>
        /// Derived value with ResultOutput but no DBModel attribute, so it is written only by
        /// ExecuteDbCommandResult and never kept in the master data.
        /// </summary>
        [ResultOutput("double")]
        [Description("")]
        [Unit("Regenspende", "l/(s*ha)", "")]
        [EvdaniaMetaData("OtterKoenigerEreignisDO_Regenspende", 1, false, true, true, true, false, -1, false)]
        public double Regenspende
        {
            // Computed again on each read from the current Regensumme and Dauerstufe, with no
            // caching.
            get { return CalcRegenspende(); }
        }

        /// <summary>
        /// Duration level with no validation rule and no trimming or rounding; the setter only
        /// flags changes and sends notifications.
        /// </summary>
        [ResultOutput("int"), DBModel("int")]
        [Description("")]
        [Unit("min", "min", "Minuten")]
        [EvdaniaMetaData("OtterKoenigerEreignisDO_Dauerstufe", -1, false, true, true, false, false, -1, false)]
        public int Dauerstufe
        {
            get { return m_Dauerstufe; }
            set
            {
                Boolean _change = false;
                if (value != m_Dauerstufe)
                {
                    SetModified();
                    m_Dauerstufe = value;
                    _change = true;
                }
                if (_change) NotifyPropertyChangedStarted(nameof(Dauerstufe));
                if (_change)
                {
                    NotifyPropertyChanged(nameof(Dauerstufe));
                    NotifyPropertyChangedFinished(nameof(Dauerstufe));
                }
            }
        }

        /// <summary>
        /// Name des Regenmusters
        /// </summary>
        [ResultOutput(30), DBModel(30)]
        [Description("")]
        [EvdaniaMetaData("OtterKoenigerEreignisDO_Regenreihe", -1, false, true, true, false, true, 30, true)]
        public string Regenreihe
        {
            get { return m_Regenreihe; }
            set
            {
                // Same handling as OtterKoenigerParametersatz: optional trimming, a change check,
                // then pairing of the reference and a rule check on every assignment.
                Boolean _change = false;
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd)
                {
                    if (value != null) value = value.TrimEnd();
                }
                if (value != m_Regenreihe)
                {
                    SetModified();
                    m_Regenreihe = value;
                    _change = true;
                }
                if (_change) NotifyPropertyChangedStarted(nameof(Regenreihe));
                SetReferenceName(ref m_RegenreiheRef, m_Regenreihe);
                ruleOtterKoenigerEreignisRegenreiheRef.IsValid(this);
                if (_change)
                {
                    NotifyPropertyChanged(nameof(Regenreihe));
                    NotifyPropertyChanged(nameof(RegenreiheRef));
                    NotifyPropertyChangedFinished(nameof(Regenreihe));
                }
            }
        }

        /// <summary>
        /// Name des Regenmusters
        /// </summary>
        [ResultOutput("int?"), DBModel("int?")]
        [Description("Referenz")]
        public RegenreiheDO RegenreiheRef
        {
            get { return m_RegenreiheRef; }
            set
            {
                // Same handling as OtterKoenigerParametersatzRef: identity comparison,
                // SetReference updates both the reference and the name, then the name is announced
                // only if it changed.
                Boolean _change = !ReferenceEquals(value, m_RegenreiheRef);
                if (_change) NotifyPropertyChangedStarted(nameof(RegenreiheRef));
                string _oldPropvalue = m_Regenreihe;
                SetReference(ref m_RegenreiheRef, ref m_Regenreihe, value);
                ruleOtterKoenigerEreignisRegenreiheRef.IsValid(this);
                if (_change)
                {
                    SetModified();
                    NotifyPropertyChanged(nameof(RegenreiheRef));
                    NotifyPropertyChangedFinished(nameof(RegenreiheRef));
                    if (_oldPropvalue != m_Regenreihe)
                    {
                        NotifyPropertyChanged(nameof(Regenreihe));
                    }
                }
            }
        }

        #endregion Properties

        #region Database-Operations

        /// <summary>
        /// Turns on the result-output path for this type, which ends in ExecuteDbCommandResult.
        /// </summary>
        protected override bool ResultOutput { get { return true; } }

        /// <summary>
        /// Table that receives the result rows; it matches the table name in the class attributes.
        /// </summary>
        protected override string ResultTable
        {
            get
            {
                return "OtterKoenigerEreignis";
            }
        }

        /// <summary>
        /// Executes the database column definitions
        /// </summary>
        private void ExecuteDbCommandResult(DbCommand command)
        {
            // Each named parameter is expected to exist in the command; only @Original_Id is first
            // looked up with IndexOf.
            command.Parameters["@OtterKoenigerParametersatz"].Value = OtterKoenigerParametersatz;
            if (OtterKoenigerParametersatzRef != null)
            {
                command.Parameters["@OtterKoenigerParametersatzRef"].Value = OtterKoenigerParametersatzRef.Id;
            }
            else
            {
                command.Parameters["@OtterKoenigerParametersatzRef"].Value = DBNull.Value;
            }
            command.Parameters["@Regensumme"].Value = Regensumme;
            // Regenspende and Auswerten are written only on this result path, and Regenspende is
            // computed at the moment of writing.
            command.Parameters["@Regenspende"].Value = Regenspende;
            command.Parameters["@Dauerstufe"].Value = Dauerstufe;
            command.Parameters["@Regenreihe"].Value = Regenreihe;
            if (RegenreiheRef != null)
            {
                command.Parameters["@RegenreiheRef"].Value = RegenreiheRef.Id;
            }
            else
            {
                command.Parameters["@RegenreiheRef"].Value = DBNull.Value;
            }
            command.Parameters["@Auswerten"].Value = Auswerten;
            command.Parameters["@Berechnen"].Value = Berechnen;
            // The duration is stored as fractional total minutes, for example 1 h 30 min becomes
            // 90.
            command.Parameters["@Dauer"].Value = Dauer.TotalMinutes;
            // Date values go through EvdaniaDateTimeConverter together with the command instead of
            // being assigned directly.
            command.Parameters["@Ende"].Value = EvdaniaDateTimeConverter.ToDbObject(command, Ende);
            command.Parameters["@ErgebnisVorhanden"].Value = ErgebnisVorhanden;
            command.Parameters["@Nr"].Value = Nr;
            command.Parameters["@Beginn"].Value = EvdaniaDateTimeConverter.ToDbObject(command, Beginn);
            command.Parameters["@EinzelRegel"].Value = EinzelRegel;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // @Original_Id is filled only when the command declares it, so commands without that
            // parameter still run.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            // The command is run right away, after all parameters have been set.
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Turns on the model-output path, which ExecuteDbCommand sends to ExecuteDbCommandStamm
        /// for any attribute type other than ResultOutputAttribute.
        /// </summary>
        protected override bool ModelOutput { get { return true; } }

        /// <summary>
        /// Executes the database column definitions
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            // Fills the master columns: the same set as the result path minus the derived
            // Regenspende and Auswerten.
            command.Parameters["@OtterKoenigerParametersatz"].Value = OtterKoenigerParametersatz;
            if (OtterKoenigerParametersatzRef != null)
            {
                command.Parameters["@OtterKoenigerParametersatzRef"].Value = OtterKoenigerParametersatzRef.Id;
            }
            else
            {
                command.Parameters["@OtterKoenigerParametersatzRef"].Value = DBNull.Value;
            }
            command.Parameters["@Regensumme"].Value = Regensumme;
            command.Parameters["@Dauerstufe"].Value = Dauerstufe;
            command.Parameters["@Regenreihe"].Value = Regenreihe;
            if (RegenreiheRef != null)
            {
                command.Parameters["@RegenreiheRef"].Value = RegenreiheRef.Id;
            }
            else
            {
                command.Parameters["@RegenreiheRef"].Value = DBNull.Value;
            }
            command.Parameters["@Berechnen"].Value = Berechnen;
            command.Parameters["@Dauer"].Value = Dauer.TotalMinutes;
            command.Parameters["@Ende"].Value = EvdaniaDateTimeConverter.ToDbObject(command, Ende);
            command.Parameters["@ErgebnisVorhanden"].Value = ErgebnisVorhanden;
            command.Parameters["@Nr"].Value = Nr;
            command.Parameters["@Beginn"].Value = EvdaniaDateTimeConverter.ToDbObject(command, Beginn);
            command.Parameters["@EinzelRegel"].Value = EinzelRegel;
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

        #endregion Database-Operations

        #region Methods

        /// <summary>
        /// Snapshots the editable values, including those of the base class; Auswerten, Ende, Id,
        /// LastModified and the reference objects are not copied, and the references are paired
        /// again from the names when the snapshot is restored.
        /// </summary>
        protected override void Copy2Old()
        {
            m_OtterKoenigerParametersatzOld = m_OtterKoenigerParametersatz;
            m_RegensummeOld = m_Regensumme;
            m_DauerstufeOld = m_Dauerstufe;
            m_RegenreiheOld = m_Regenreihe;
            m_BerechnenOld = m_Berechnen;
            m_DauerOld = m_Dauer;
            m_ErgebnisVorhandenOld = m_ErgebnisVorhanden;
            m_NrOld = m_Nr;
            m_BeginnOld = m_Beginn;
            m_EinzelRegelOld = m_EinzelRegel;
            m_NameOld = m_Name;
            kommentarOld = Kommentar;
        }

        /// <summary>
        /// Restores through the property setters, so each value is again trimmed or rounded, marks
        /// the entity as modified if it differs, sends notifications and re-pairs its reference by
        /// name.
        /// </summary>
        protected override void CopyFromOld()
        {
            OtterKoenigerParametersatz = m_OtterKoenigerParametersatzOld;
            Regensumme = m_RegensummeOld;
            Dauerstufe = m_DauerstufeOld;
            Regenreihe = m_RegenreiheOld;
            Berechnen = m_BerechnenOld;
            Dauer = m_DauerOld;
            ErgebnisVorhanden = m_ErgebnisVorhandenOld;
            Nr = m_NrOld;
            Beginn = m_BeginnOld;
            EinzelRegel = m_EinzelRegelOld;
            Name = m_NameOld;
            Kommentar = kommentarOld;
        }

        /// <summary>
        /// Generic execution of the object based DbCommand.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            // Only ResultOutputAttribute selects the result columns; every other type argument
            // falls through to the master columns.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
                return;
            }
            ExecuteDbCommandStamm(command);
        }

        /// <summary>
        /// The &amp;= operator always evaluates the right side, so the Regensumme rule runs even
        /// when the base validation has already failed; the reference rules are run in the setters
        /// and in CheckReferences instead.
        /// </summary>
        public override bool Validate()
        {
            bool result = base.Validate();
            result &= ruleOtterKoenigerEreignisRegensumme.IsValid(this);
            return result;
        }

        /// <summary>
        /// Runs the base checks first, then pairs each name with its reference and checks the rule
        /// for each pair.
        /// </summary>
        public override void CheckReferences()
        {
            base.CheckReferences();
            SetReferenceName(ref m_OtterKoenigerParametersatzRef, m_OtterKoenigerParametersatz);
            ruleOtterKoenigerEreignisOtterKoenigerParametersatzRef.IsValid(this);
            SetReferenceName(ref m_RegenreiheRef, m_Regenreihe);
            ruleOtterKoenigerEreignisRegenreiheRef.IsValid(this);
        }

        /// <summary>
        /// Turns millimetres over the duration level in minutes into l/(s*ha): 1 mm equals 10 000
        /// l/ha, divided by minutes times 60. For example, 30 mm over 60 min gives 300000 / 60 / 60
        /// ≈ 83.33. With a Dauerstufe of 0 the double division gives Infinity, or NaN when
        /// Regensumme is also 0.
        /// </summary>
        public double CalcRegenspende()
        {
            return Regensumme * 10000 / Dauerstufe / 60;
        }

        /// <summary>
        /// Total duration in minutes, fractional where the span is not whole minutes.
        /// </summary>
        public double CalcDauerMinuten()
        {
            return Dauer.TotalMinutes;
        }

        /// <summary>
        /// OtterKoenigerParametersatzRef is dereferenced without a check, so it must be set.
        /// Without an ExtranRef the name stays empty before it is passed to CreateFilename.
        /// Otherwise "Netz.idbr" with Dauerstufe 15 gives "Netz_" plus the load-case text plus
        /// "D015.idbr".
        /// </summary>
        public override string Ergebnisdatenbank()
        {
            string resultDbName = "";
            if (OtterKoenigerParametersatzRef.ExtranRef != null)
            {
                // Replace removes every occurrence of ".idbr" from the output file name, not just
                // the one at the end.
                string name = OtterKoenigerParametersatzRef.ExtranRef.ErgebnisAusgabedatei.Replace(".idbr", "");
                string sn = OtterKoenigerParametersatzRef.GetHinweistextLastfall() + GetHinweistextDauerstufe();
                resultDbName = name + "_" + sn + ".idbr";
            }
            return OtterKoenigerParametersatzRef.CreateFilename(resultDbName, Nr);
        }

        internal string GetHinweistextDauerstufe()
        {
            // The duration level is zero-padded to at least three digits: 5 becomes "D005", 15
            // becomes "D015" and 1440 stays "D1440".
            return string.Format("D{0:000}", Dauerstufe);
        }

        /// <summary>
        /// Gets the strings to show in diagram and plan attributes of an entity.
        /// </summary>
        /// <returns>Property name or translated tooltip</returns>
        public override string GetDisplayName(string property)
        {
            // For "Ende" and "Dauer" the base text gets a second line taken from the resources;
            // any other name, including null or empty, is passed to the base class unchanged.
            string erg = "";
            if (!string.IsNullOrEmpty(property))
            {
                if (property.Equals("Ende") || property.Equals("Dauer"))
                {
                    if (property.Equals("Ende"))
                    {
                        erg = base.GetDisplayName(property) + "\n" + Resources.OtterK_inklusivNachregen;
                    }
                    if (property.Equals("Dauer"))
                    {
                        erg = base.GetDisplayName(property) + "\n" + Resources.Modellregen;
                    }
                    return erg;
                }
            }
            return base.GetDisplayName(property);
        }


        /// <summary>
        /// A change of Regensumme asks the parameter set to build the model rain for this event,
        /// but only when a parameter set is linked and Dauerstufe is positive; changes to
        /// Dauerstufe do not start a rebuild here.
        /// </summary>
        protected override void InternalPropertyChanged(string property)
        {
            if (property == nameof(Regensumme))
            {
                if ((OtterKoenigerParametersatzRef != null) && (Dauerstufe > 0))
                {
                    OtterKoenigerParametersatzRef.CreateModellregen(this);
                }
            }
            // The base handling runs for every property, after the rebuild step above.
            base.InternalPropertyChanged(property);
        }


        /// <summary>
        /// Uses the linked parameter set's name, so OtterKoenigerParametersatzRef must not be null
        /// when this is called.
        /// </summary>
        protected override string GetNameSerienparametersatz()
        {
            return OtterKoenigerParametersatzRef.Name;
        }

        /// <summary>
        /// Provides Help-Id for Statusbar-Help
        /// </summary>
        public override int GetHelpId()
        {
            // This entity returns help id 0.
            return 0;
        }

        #endregion
    }

    #endregion Entity OtterKoenigerEreignisDO
}
