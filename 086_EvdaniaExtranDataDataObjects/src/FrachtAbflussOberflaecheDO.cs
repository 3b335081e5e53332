/*
 * Holds one result row for the pollutant load in surface runoff: a pipe and a substance quantity,
 * each kept both as a name string and as a resolved object reference, plus load and concentration
 * values. The string and reference setters keep each name/reference pair in step, run the matching
 * static validation rule on every assignment and raise started, changed and finished notifications
 * only when the value really changes. When results are written, ExecuteDbCommand dispatches on its
 * type argument, and only the result-output path fills the command's parameters and executes it.
 * CheckReferences repeats the same resolve-and-validate steps for both references.
 */
using System;
using System.Data.Common;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using System.ComponentModel;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Fracht im Oberflächenabfluss
    /// </summary>
    [Serializable]
    [Description("")]
    [ResultOutput("FrachtAbflussOberflaeche", true)]
    public class FrachtAbflussOberflaecheDO : EvdaniaObjektDO
    {
        #region Membervariables
        /// <summary>
        /// Pipe name; it is paired with m_RohrRef, and both the Rohr and RohrRef setters update the
        /// pair together.
        /// </summary>
        protected string m_Rohr;
        #region Reference Members
        /// <summary>
        /// Referenz auf das Rohr
        /// </summary>
        private RohrDO m_RohrRef;
        // Validierungsregel für RohrRef
        public static ValidationRule<FrachtAbflussOberflaecheDO> ruleFrachtAbflussOberflaecheRohrRef;
        #endregion
        /// <summary>
        /// Substance quantity name; it is paired with m_StoffgroesseRef in the same way as m_Rohr
        /// with m_RohrRef.
        /// </summary>
        protected string m_Stoffgroesse;
        #region Reference Members
        /// <summary>
        /// Referenz auf die Stoffgröße
        /// </summary>
        private StoffgroesseDO m_StoffgroesseRef;
        // Validierungsregel für StoffgroesseRef
        public static ValidationRule<FrachtAbflussOberflaecheDO> ruleFrachtAbflussOberflaecheStoffgroesseRef;
        #endregion
        // Frachtrate im Zeitschritt
        protected double m_FrachtrateZeitschritt;
        // Gesamtfracht im Zeitbereich
        protected double m_Gesamtfracht;
        // die Konzentration
        protected double m_Konzentration;
        #endregion
        #region DataObject Members

        /// <summary>
        /// Always returns 0 for this type.
        /// </summary>
        public override int GetHelpId()
        {
            return 0;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the Rohr.
        /// </summary>
        [ResultOutput(30)]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("FrachtAbflussOberflaecheDO_Rohr", -1, false, true, false, false, true, 30, true)]
        public string Rohr
        {
            get
            {
                return m_Rohr;
            }
            set
            {
                bool changed = false;
                // Trailing whitespace is trimmed only when a system object exists and its TrimEnd
                // flag is set. String.TrimEnd(null) removes trailing whitespace, so "R12  "
                // becomes "R12".
                if (evdaniaSystem != null)
                {
                    if (evdaniaSystem.TrimEnd)
                    {
                        if (value != null)
                            value = value.TrimEnd(null);
                    }
                }

                // The comparison uses the trimmed value, so assigning "R12 " while "R12" is stored
                // counts as no change: no modification flag and no notifications.
                if (value != m_Rohr)
                {
                    SetModified();
                    m_Rohr = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("Rohr"); ;
                // The reference is resolved from the name on every assignment, even an unchanged
                // one, and the rule runs afterwards so it checks the current reference.
                SetReferenceName(ref m_RohrRef, m_Rohr);
                // Validierungsregel anstossen
                ruleFrachtAbflussOberflaecheRohrRef.IsValid(this);
                if (changed)
                {
                    // RohrRef is announced too, because the name change may have replaced the
                    // reference object.
                    NotifyPropertyChanged("Rohr");
                    NotifyPropertyChanged("RohrRef");
                    NotifyPropertyChangedFinished("Rohr");
                }
            }
        }
        /// <summary>
        /// Gets or sets the RohrRef.
        /// </summary>
        /// <remarks>
        /// Typ RohrDO
        /// </remarks>
        [ResultOutput("int?")]
        [System.ComponentModel.Description("Referenz")]
        public RohrDO RohrRef
        {
            get
            {

                return m_RohrRef;
            }
            set
            {

                // Change is judged by object identity, not by Id or name.
                bool changed = !ReferenceEquals(value, m_RohrRef);
                if (changed)
                    NotifyPropertyChangedStarted("RohrRef");
                // The old name is saved because SetReference receives m_Rohr by ref and may
                // rewrite it; Rohr is announced only if that name really differs afterwards.
                string oldName = m_Rohr;
                SetReference(ref m_RohrRef, ref m_Rohr, value);
                // Validierungsregel anstossen
                ruleFrachtAbflussOberflaecheRohrRef.IsValid(this);
                if (changed)
                {
                    // Unlike the Rohr setter, the modified flag is set only after the reference
                    // has been stored.
                    SetModified();
                    NotifyPropertyChanged("RohrRef");
                    NotifyPropertyChangedFinished("RohrRef");
                    if (oldName != m_Rohr)
                        NotifyPropertyChanged("Rohr");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Stoffgroesse.
        /// </summary>
        [ResultOutput(30)]
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("FrachtAbflussOberflaecheDO_Stoffgroesse", -1, false, true, false, false, true, 30, true)]
        public string Stoffgroesse
        {
            get
            {
                return m_Stoffgroesse;
            }
            set
            {
                // Same flow as the Rohr setter: optional trimming, compare, flag, resolve the
                // reference, validate, then notify.
                bool changed = false;
                if (evdaniaSystem != null)
                {
                    if (evdaniaSystem.TrimEnd)
                    {
                        if (value != null)
                            value = value.TrimEnd(null);
                    }
                }

                if (value != m_Stoffgroesse)
                {
                    SetModified();
                    m_Stoffgroesse = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("Stoffgroesse"); ;
                SetReferenceName(ref m_StoffgroesseRef, m_Stoffgroesse);
                // Validierungsregel anstossen
                ruleFrachtAbflussOberflaecheStoffgroesseRef.IsValid(this);
                if (changed)
                {
                    NotifyPropertyChanged("Stoffgroesse");
                    // StoffgroesseRef is announced as well, since the name drives which reference
                    // is held.
                    NotifyPropertyChanged("StoffgroesseRef");
                    NotifyPropertyChangedFinished("Stoffgroesse");
                }
            }
        }
        /// <summary>
        /// Gets or sets the StoffgroesseRef.
        /// </summary>
        /// <remarks>
        /// Typ StoffgroesseDO
        /// </remarks>
        [ResultOutput("int?")]
        [System.ComponentModel.Description("Referenz")]
        public StoffgroesseDO StoffgroesseRef
        {
            get
            {

                return m_StoffgroesseRef;
            }
            set
            {

                // Identity comparison again; assigning a different object with the same Id still
                // counts as a change.
                bool changed = !ReferenceEquals(value, m_StoffgroesseRef);
                if (changed)
                    NotifyPropertyChangedStarted("StoffgroesseRef");
                // Captured before SetReference, which may rewrite m_Stoffgroesse through its ref
                // parameter.
                string oldName = m_Stoffgroesse;
                SetReference(ref m_StoffgroesseRef, ref m_Stoffgroesse, value);
                // Validierungsregel anstossen
                ruleFrachtAbflussOberflaecheStoffgroesseRef.IsValid(this);
                if (changed)
                {
                    SetModified();
                    NotifyPropertyChanged("StoffgroesseRef");
                    NotifyPropertyChangedFinished("StoffgroesseRef");
                    if (oldName != m_Stoffgroesse)
                        NotifyPropertyChanged("Stoffgroesse");
                }
            }
        }

        /// <summary>
        /// Gets or sets the FrachtrateZeitschritt.
        /// </summary>
        [System.ComponentModel.Description("")]
        [EvdaniaMetaData("FrachtAbflussOberflaecheDO_FrachtrateZeitschritt", -1, false, true, false, false, false, -1, true)]
        public double FrachtrateZeitschritt
        {
            get
            {
                return m_FrachtrateZeitschritt;
            }
            set
            {
                bool changed = false;
                // Comparison with != on double treats NaN as unequal to itself, so assigning NaN
                // counts as a change every time. This setter does not call SetModified.
                if (value != m_FrachtrateZeitschritt)
                {
                    m_FrachtrateZeitschritt = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("FrachtrateZeitschritt"); ;
                if (changed)
                {
                    NotifyPropertyChanged("FrachtrateZeitschritt");
                    NotifyPropertyChangedFinished("FrachtrateZeitschritt");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Gesamtfracht.
        /// </summary>
        [ResultOutput("double")]
        [System.ComponentModel.Description("")]
        [Unit("kg", "kg", "Kilogramm ")]
        [EvdaniaMetaData("FrachtAbflussOberflaecheDO_Gesamtfracht", -1, false, true, false, false, false, -1, true)]
        public double Gesamtfracht
        {
            get
            {
                return m_Gesamtfracht;
            }
            set
            {
                bool changed = false;
                // Stored in kilograms per the Unit attribute; the same NaN rule as above applies.
                if (value != m_Gesamtfracht)
                {
                    SetModified();
                    m_Gesamtfracht = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("Gesamtfracht"); ;
                if (changed)
                {
                    NotifyPropertyChanged("Gesamtfracht");
                    NotifyPropertyChangedFinished("Gesamtfracht");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Konzentration.
        /// </summary>
        [ResultOutput("double")]
        [System.ComponentModel.Description("")]
        [Unit("mg_l", "mg/l", "Milligramm pro Liter")]
        [EvdaniaMetaData("FrachtAbflussOberflaecheDO_Konzentration", -1, false, true, false, false, false, -1, true)]
        public double Konzentration
        {
            get
            {
                return m_Konzentration;
            }
            set
            {
                bool changed = false;
                // Stored in milligrams per litre per the Unit attribute; assigning an equal value
                // raises no notifications.
                if (value != m_Konzentration)
                {
                    SetModified();
                    m_Konzentration = value;
                    changed = true;
                }
                if (changed)
                    NotifyPropertyChangedStarted("Konzentration"); ;
                if (changed)
                {
                    NotifyPropertyChanged("Konzentration");
                    NotifyPropertyChangedFinished("Konzentration");
                }
            }
        }

        /// <summary>
        /// Ergebnis ausgeben
        /// </summary>
        protected override bool ResultOutput { get { return true; } }

        /// <summary>
        /// Table name for result output; it matches the name in the class-level ResultOutput
        /// attribute.
        /// </summary>
        protected override string ResultTable { get { return "FrachtAbflussOberflaeche"; } }

        /// <summary>
        /// The command must already contain every named parameter used here; each value is read
        /// through the public properties.
        /// </summary>
        private void ExecuteDbCommandResult(DbCommand command)
        {
            command.Parameters["@Rohr"].Value = Rohr;
            // A missing reference is written as DBNull rather than as an Id, while the name string
            // is still written unchanged.
            if (RohrRef != null)
                command.Parameters["@RohrRef"].Value = RohrRef.Id;
            else
                command.Parameters["@RohrRef"].Value = DBNull.Value;
            command.Parameters["@Stoffgroesse"].Value = Stoffgroesse;
            if (StoffgroesseRef != null)
                command.Parameters["@StoffgroesseRef"].Value = StoffgroesseRef.Id;
            else
                command.Parameters["@StoffgroesseRef"].Value = DBNull.Value;
            command.Parameters["@Gesamtfracht"].Value = Gesamtfracht;
            command.Parameters["@Konzentration"].Value = Konzentration;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = this.Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            // The timestamp goes through the converter together with the command, not as a raw
            // DateTime.
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // @Original_Id is optional: it is filled only when the command defines it, so one
            // method serves commands with and without it.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            // Executes once per call; the affected row count is discarded.
            command.ExecuteNonQuery();
        }
        /// <summary>
        /// Stammdaten ausgeben
        /// </summary>
        protected override bool ModelOutput { get { return false; } }

        /// <summary>
        /// No master-data parameters are filled and nothing is executed for this type.
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
        }

        /// <summary>
        /// ExecuteDbCommand für den angegebenen Typ mit Hilfe des CommandObjectes.
        /// </summary>
        /// <param name="command"></param>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            // Dispatch is on the generic type argument only; any other attribute type takes the
            // master-data path.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                this.ExecuteDbCommandResult(command);
                return;
            }
            // Every type argument except ResultOutputAttribute ends here.
            this.ExecuteDbCommandStamm(command);
        }
        #endregion

        #region Object Member
        /// <summary>
        /// CheckReferences
        /// </summary>
        public override void CheckReferences()
        {
            // Base checks run first; then each reference is re-resolved from its stored name and
            // validated in the same order as in the setters.
            base.CheckReferences();
            // Referenz auf Rohr überprüfen
            SetReferenceName(ref m_RohrRef, m_Rohr);
            // Validierungsregel anstossen
            ruleFrachtAbflussOberflaecheRohrRef.IsValid(this);
            // Referenz auf Stoffgröße überprüfen
            SetReferenceName(ref m_StoffgroesseRef, m_Stoffgroesse);
            // Validierungsregel anstossen
            ruleFrachtAbflussOberflaecheStoffgroesseRef.IsValid(this);
        }

        /// <summary>
        /// Validierung des Namens.
        /// </summary>
        /// <remarks>
        /// Vermeidet die doppelte Überprüfung des Namens
        /// </remarks>
        protected override bool ValidateName()
        {
            // Name validation always succeeds here, so any name, including null or empty, passes
            // this check.
            return true;
        }
        #endregion
        #region Constructor

        /// <summary>
        /// Fields start as null strings, null references and zero values; the validation rules are
        /// already set by the static constructor.
        /// </summary>
        public FrachtAbflussOberflaecheDO()
        {
        }

        // ValidationRules setzen
        static FrachtAbflussOberflaecheDO()
        {
            // The lambda reads the static field itself, which works because the rule is called
            // only after this assignment has completed. The rule checks m_RohrRef as a
            // non-optional reference of error type, and its id comes from the hash of the rule's
            // name string.
            ruleFrachtAbflussOberflaecheRohrRef = new ValidationRule<FrachtAbflussOberflaecheDO>((FrachtAbflussOberflaecheDO entity) => ruleFrachtAbflussOberflaecheRohrRef.Validate<RohrDO>(entity, entity.m_RohrRef), new CheckElement[] { new CheckReference() { Typ = ValidationType.Error, Optional = false, Category = "", ErrorNumber = "", Reference = "Rohr" } }, "ruleFrachtAbflussOberflaecheRohrRef".GetHashCode(), "Rohr");
            // Built the same way as the pipe rule, for m_StoffgroesseRef with the reference key
            // "Stoffgroesse".
            ruleFrachtAbflussOberflaecheStoffgroesseRef = new ValidationRule<FrachtAbflussOberflaecheDO>((FrachtAbflussOberflaecheDO entity) => ruleFrachtAbflussOberflaecheStoffgroesseRef.Validate<StoffgroesseDO>(entity, entity.m_StoffgroesseRef), new CheckElement[] { new CheckReference() { Typ = ValidationType.Error, Optional = false, Category = "", ErrorNumber = "", Reference = "Stoffgroesse" } }, "ruleFrachtAbflussOberflaecheStoffgroesseRef".GetHashCode(), "Stoffgroesse");
        }
        #endregion

    }
}
