/*
 * Models a time series of nullable values keyed by DateTime, spaced by the inherited
 * Intervallbreite in minutes, together with descriptive fields and a reference to a
 * RegenschreiberDO resolved from its name. Each property setter follows one sequence: compare,
 * SetModified, started notification, the static validation rule, then changed and finished
 * notifications. Copy2Old and CopyFromOld snapshot and restore the fields. ExecuteDbCommand fills
 * either a result column set or a master column set. The remaining methods read Niederschlag to
 * derive sums, maxima, lookups, gap-filled series, 5-minute resampling and the duration lost to
 * null values.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.ComponentModel;

using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using System.Linq;

namespace Evdania.Extran.Data.DataObjects
{
    [Serializable]
    [Description("")]
    [ResultOutput("Regenreihe", true)]
    [DBModel("Regenreihe", true)]
    public class RegenreiheDO : ZeitreiheDO, Basestructures.ExtranDataObjectInterfaces.IRegenreiheDO
    {
        #region class variables
        /// <summary>
        /// TryGetValueByTime leaves this in its out value whenever it returns false.
        /// </summary>
        public const double AusfallValue = -9999;
        /// <summary>
        /// InternalPropertyChanged puts this into an empty Station when Modellregen becomes true.
        /// It clears Station back to an empty string only if Station still holds exactly this
        /// value.
        /// </summary>
        public static String DEFAULTMODELLSTATION = "XXXX";
        #endregion

        #region validation rules
        /// <summary>
        /// The rules are static and shared by every instance. The static constructor builds them,
        /// and the setters, Validate, ValidateClass and CheckReferences run them against the
        /// instance passed in.
        /// </summary>
        public static ValidationRule<RegenreiheDO> ruleRegenreiheStation;
        public static ValidationRule<RegenreiheDO> ruleRegenreiheRegenschreiberRef;
        public static ValidationRule<RegenreiheDO> ruleRegenreiheDauerstufe;
        public static ValidationRule<RegenreiheDO> ruleRegenreiheWiederkehrzeit;
        public static ValidationRule<RegenreiheDO> ruleRegenreihe;
        #endregion validation rules

        #region properties
        #region Station
        /// <summary>
        /// Copy2Old copies each current field into its Old partner without notifications.
        /// CopyFromOld writes the Old values back through the setters.
        /// </summary>
        protected String m_Station;
        protected String m_StationOld;

        [ResultOutputAttribute(5), DBModelAttribute(5)]
		[Description("Bezeichnung der Station")]
        [EvdaniaMetaData("RegenreiheDO_Station", -1, false, true, false, false, false, 5, true)]
        public String Station
        {
            get { return m_Station; }
            // Unlike the Regenschreiber setter, this one never trims. The Station rule runs on
            // every assignment, even an unchanged one, while notifications fire only when the
            // value differs.
            set
            {
                bool sendPropertyChanged = false;
                // String comparison is ordinal and case-sensitive, so changing only the case
                // counts as a change and marks the object modified.
                if (value != m_Station)
                {
                    //Value changed
                    SetModified();

                    m_Station = value;

                    sendPropertyChanged = true;
                }

                // notify anyone who listens to this property that the property is changing
                // presentationmodels of UI will set UI to "dirty" when model is "dirty"
                if (sendPropertyChanged) NotifyPropertyChangedStarted("Station"); 

                // do validation rule
                ruleRegenreiheStation.IsValid(this);

                // notify anyone who listens to this property that the property has changed
                // presentationmodels of UI will set UI to "dirty" when model is "dirty"
                if (sendPropertyChanged)
                {
                    NotifyPropertyChanged("Station");
                    NotifyPropertyChangedFinished("Station");
                }
            }
        }
        #endregion Station
        #region Regenschreiber
        protected String m_Regenschreiber;
        protected String m_RegenschreiberOld;
        /// <summary>
        /// Holds the object resolved for the name in m_Regenschreiber. The name setter and
        /// CheckReferences re-resolve it through SetReferenceName, and the RegenschreiberRef setter
        /// replaces it through SetReference.
        /// </summary>
        private RegenschreiberDO m_RegenschreiberRef;

        [ResultOutputAttribute(30), DBModelAttribute(30)]
		[Description("Standardregenschreiber")]
        [EvdaniaMetaData("RegenreiheDO_Regenschreiber", -1, true, true, false, false, true, 30, true)]
        public String Regenschreiber
        {
            get { return m_Regenschreiber; }
            // Trimming happens before the comparison. With TrimEnd on, assigning "AB  " when "AB"
            // is stored counts as no change, and nothing is marked modified.
            set
            {
                bool sendPropertyChanged = false;
                // When evdaniaSystem is null, no trimming takes place and the value is compared as
                // given.
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd)
                {
                    if (value != null)
                    {
                        value = value.TrimEnd();
                    }
                }
                // The reference is re-resolved from the name after this block on every assignment,
                // even an unchanged one, so a reference can appear once its foreign table is
                // loaded.
                if (value != m_Regenschreiber)
                {
                    //Value changed
                    SetModified();

                    m_Regenschreiber = value;

                    sendPropertyChanged = true;
                }

                // notify anyone who listens to this property that the property is changing
                // presentationmodels of UI will set UI to "dirty" when model is "dirty"
                if (sendPropertyChanged) NotifyPropertyChangedStarted("Regenschreiber"); 

				// rebuild reference object if the foreign table is loaded in own table
                SetReferenceName<RegenschreiberDO>(ref m_RegenschreiberRef, m_Regenschreiber);

                // do validation rule
                ruleRegenreiheRegenschreiberRef.IsValid(this);

                // notify anyone who listens to this property that the property has changed
                // presentationmodels of UI will set UI to "dirty" when model is "dirty"
                if (sendPropertyChanged)
                {
                    // RegenschreiberRef is announced too, because re-resolving the name can
                    // replace the reference object.
                    NotifyPropertyChanged("Regenschreiber");
                    NotifyPropertyChanged("RegenschreiberRef");
                    NotifyPropertyChangedFinished("Regenschreiber");
                }
            }
        }

        [ResultOutputAttribute("int?"), DBModelAttribute("int?")]
		[Description("Referenz")]
        public RegenschreiberDO RegenschreiberRef
        {
            get { return m_RegenschreiberRef; }
            // Unlike the value setters, this setter marks the object modified only after the
            // reference has been swapped, and only when the new object differs from the old one by
            // reference.
            set
            {
                // The difference has to be taken before SetReference runs, because afterwards the
                // field already equals value.
                bool sendPropertyChanged = m_RegenschreiberRef != value;

                // notify anyone who listens to this property that the property is changing
                // presentationmodels of UI will set UI to "dirty" when model is "dirty"
                if (sendPropertyChanged) NotifyPropertyChangedStarted("RegenschreiberRef"); 

                // rebuild reference object
                String oldValue = m_Regenschreiber;
                // Both the reference and the name field go in by ref, so the name can change here
                // as well. The name from before the call is kept so such a change can still be
                // announced.
                SetReference(ref m_RegenschreiberRef, ref m_Regenschreiber, value);

                // do validation rule
                ruleRegenreiheRegenschreiberRef.IsValid(this);

                // notify anyone who listens to this property that the property has changed
                // presentationmodels of UI will set UI to "dirty" when model is "dirty"
                // only if something changed
                if (sendPropertyChanged)
                {
                    SetModified();
                    NotifyPropertyChanged("RegenschreiberRef");
                    NotifyPropertyChangedFinished("RegenschreiberRef");
                    // The Regenschreiber notification fires only when SetReference really changed
                    // the name, for example when assigning an object whose name differs from the
                    // stored one.
                    if (oldValue != m_Regenschreiber)
                    {
                        NotifyPropertyChanged("Regenschreiber");
                    }
                }
            }
        }
        #endregion RegenschreiberRef
        #region Modellregen
        /// <summary>
        /// No validation rule guards this flag. InternalPropertyChanged reacts to the property name
        /// "Modellregen" by adjusting Station.
        /// </summary>
        protected bool m_Modellregen;
        protected bool m_ModellregenOld;

        [ResultOutputAttribute("bool"), DBModelAttribute("bool")]
		[Description("")]
        [EvdaniaMetaData("RegenreiheDO_Modellregen", -1, false, true, false, false, false, -1, true)]
        public bool Modellregen
        {
            get { return m_Modellregen; }
            set
            {
                bool sendPropertyChanged = false;
                if (value != m_Modellregen)
                {
                    //Value changed
                    SetModified();

                    m_Modellregen = value;

                    sendPropertyChanged = true;
                }

                // notify anyone who listens to this property that the property is changing
                // presentationmodels of UI will set UI to "dirty" when model is "dirty"
                if (sendPropertyChanged) NotifyPropertyChangedStarted("Modellregen"); 

                // notify anyone who listens to this property that the property has changed
                // presentationmodels of UI will set UI to "dirty" when model is "dirty"
                if (sendPropertyChanged)
                {
                    NotifyPropertyChanged("Modellregen");
                    NotifyPropertyChangedFinished("Modellregen");
                }
            }
        }
        #endregion Modellregen
        #region Dauerstufe
        /// <summary>
        /// Dauerstufe is nullable. Its rule warns for values that are not strictly greater than 0.
        /// </summary>
        protected Int32? m_Dauerstufe;
        protected Int32? m_DauerstufeOld;

        [ResultOutputAttribute("int"), DBModelAttribute("int")]
		[Description("")]
        [Unit("min", "min", "Minute")]
        [EvdaniaMetaData("RegenreiheDO_Dauerstufe", 2, true, true, false, false, false, -1, false)]
        public Int32? Dauerstufe
        {
            get { return m_Dauerstufe; }
            set
            {
                bool sendPropertyChanged = false;
                if (value != m_Dauerstufe)
                {
                    //Value changed
                    SetModified();

                    m_Dauerstufe = value;

                    sendPropertyChanged = true;
                }

                // notify anyone who listens to this property that the property is changing
                // presentationmodels of UI will set UI to "dirty" when model is "dirty"
                if (sendPropertyChanged) NotifyPropertyChangedStarted("Dauerstufe"); 

                // do validation rule
                ruleRegenreiheDauerstufe.IsValid(this);

                // notify anyone who listens to this property that the property has changed
                // presentationmodels of UI will set UI to "dirty" when model is "dirty"
                if (sendPropertyChanged)
                {
                    NotifyPropertyChanged("Dauerstufe");
                    NotifyPropertyChangedFinished("Dauerstufe");
                }
            }
        }
        #endregion Dauerstufe
        #region Wiederkehrzeit
        protected Double? m_Wiederkehrzeit;
        protected Double? m_WiederkehrzeitOld;

        [ResultOutputAttribute("double"), DBModelAttribute("double")]
		[Description("")]
        [Unit("a", "a", "Jahre")]
        [EvdaniaMetaData("RegenreiheDO_Wiederkehrzeit", 3, true, true, false, false, false, -1, false)]
        public Double? Wiederkehrzeit
        {
            get { return m_Wiederkehrzeit; }
            set
            {
                bool sendPropertyChanged = false;
                // Rounding to three decimals happens before the comparison. If 1.234 is stored,
                // assigning 1.23449 rounds to 1.234 and changes nothing, so no notification is
                // sent.
                if(value.HasValue)
                    value = Math.Round(value.Value, 3);
                if (value != m_Wiederkehrzeit)
                {
                    //Value changed
                    SetModified();

                    if (value.HasValue)
                        m_Wiederkehrzeit = Math.Round(value.Value, 3);
                    else
                        m_Wiederkehrzeit = value;
                    
                    sendPropertyChanged = true;
                }

                // notify anyone who listens to this property that the property is changing
                // presentationmodels of UI will set UI to "dirty" when model is "dirty"
                if (sendPropertyChanged) NotifyPropertyChangedStarted("Wiederkehrzeit"); 

                // do validation rule
                ruleRegenreiheWiederkehrzeit.IsValid(this);

                // notify anyone who listens to this property that the property has changed
                // presentationmodels of UI will set UI to "dirty" when model is "dirty"
                if (sendPropertyChanged)
                {
                    NotifyPropertyChanged("Wiederkehrzeit");
                    NotifyPropertyChangedFinished("Wiederkehrzeit");
                }
            }
        }
        #endregion Wiederkehrzeit
        #region Regensumme
        /// <summary>
        /// Regensumme has no setter and no DBModel attribute. It is recomputed over the whole
        /// series on every read and is written only by the result command.
        /// </summary>
        [ResultOutputAttribute("double"), 
        Description(""), Unit("mm", "mm", "Millimeter "),
        EvdaniaMetaData("RegenreiheDO_Regensumme", 2, false, true, false, true, false, -1, false)
        ]
        public Double Regensumme
        {
            get { return CalcRegensumme(); }
        }

        #endregion Regensumme
        #region MaxRegenhoehe
        /// <summary>
        /// Like Regensumme, MaxRegenhoehe is recomputed on each read from CalcMaxRegenhoehe and
        /// appears only in the result column set.
        /// </summary>
        [ResultOutputAttribute("double"),
        Description("Max. Regenhöhe in Intervall"),
        Unit("mm", "mm", "Millimeter "),
        EvdaniaMetaData("RegenreiheDO_MaxRegenhoehe", 2, false, true, false, true, false, -1, true)
        ]
        public double MaxRegenhoehe
        {
            get { return CalcMaxRegenhoehe(); }
        }

        #endregion MaxRegenhoehe
        #region Datengrundlage
        /// <summary>
        /// Datengrundlage and Methode have plain setters with no validation rule.
        /// </summary>
        protected String m_Datengrundlage;
        protected String m_DatengrundlageOld;

        [ResultOutputAttribute("string"), DBModelAttribute("string")]
		[Description("")]
        [EvdaniaMetaData("RegenreiheDO_Datengrundlage", -1, true, true, false, false, false, -1, false)]
        public String Datengrundlage
        {
            get { return m_Datengrundlage; }
            set
            {
                bool sendPropertyChanged = false;
                if (value != m_Datengrundlage)
                {
                    //Value changed
                    SetModified();

                    m_Datengrundlage = value;

                    sendPropertyChanged = true;
                }

                // notify anyone who listens to this property that the property is changing
                // presentationmodels of UI will set UI to "dirty" when model is "dirty"
                if (sendPropertyChanged) NotifyPropertyChangedStarted("Datengrundlage"); 

                // notify anyone who listens to this property that the property has changed
                // presentationmodels of UI will set UI to "dirty" when model is "dirty"
                if (sendPropertyChanged)
                {
                    NotifyPropertyChanged("Datengrundlage");
                    NotifyPropertyChangedFinished("Datengrundlage");
                }
            }
        }
        #endregion Datengrundlage
        #region Methode
        protected String m_Methode;
        protected String m_MethodeOld;

        [ResultOutputAttribute("string"), DBModelAttribute("string")]
		[Description("")]
        [EvdaniaMetaData("RegenreiheDO_Methode", -1, true, true, false, false, false, -1, false)]
        public String Methode
        {
            get { return m_Methode; }
            set
            {
                bool sendPropertyChanged = false;
                if (value != m_Methode)
                {
                    //Value changed
                    SetModified();

                    m_Methode = value;

                    sendPropertyChanged = true;
                }

                // notify anyone who listens to this property that the property is changing
                // presentationmodels of UI will set UI to "dirty" when model is "dirty"
                if (sendPropertyChanged) NotifyPropertyChangedStarted("Methode"); 

                // notify anyone who listens to this property that the property has changed
                // presentationmodels of UI will set UI to "dirty" when model is "dirty"
                if (sendPropertyChanged)
                {
                    NotifyPropertyChanged("Methode");
                    NotifyPropertyChangedFinished("Methode");
                }
            }
        }
        #endregion Methode
        #endregion properties

        #region base members
        public override int GetHelpId()
        {
            return 0;
        }

        protected override bool ResultOutput => true;

        protected override string ResultTable => "Regenreihe";

        private void ExecuteDbCommandResult(DbCommand command)
        {
          command.Parameters["@Station"].Value = Station;
          command.Parameters["@Regenschreiber"].Value = Regenschreiber;
          // The reference is stored by its Id. When no object could be resolved, the column gets
          // DBNull even if a Regenschreiber name is present.
          if (RegenschreiberRef != null)
            command.Parameters["@RegenschreiberRef"].Value = RegenschreiberRef.Id;
          else
            command.Parameters["@RegenschreiberRef"].Value = DBNull.Value;
          command.Parameters["@Modellregen"].Value = Modellregen;
          command.Parameters["@Dauerstufe"].Value = Dauerstufe;
          command.Parameters["@Wiederkehrzeit"].Value = Wiederkehrzeit;
          command.Parameters["@Regensumme"].Value = Regensumme;
          command.Parameters["@MaxRegenhoehe"].Value = MaxRegenhoehe;
          command.Parameters["@Datengrundlage"].Value = Datengrundlage;
          command.Parameters["@Methode"].Value = Methode;
          command.Parameters["@Daten"].Value = Daten;
          // Dates go through EvdaniaDateTimeConverter so the stored form follows the command's
          // provider.
          command.Parameters["@Regenbeginn"].Value = command.ToDbObject(new DateTime?(Regenbeginn));
          command.Parameters["@Regenende"].Value = command.ToDbObject(new DateTime?(Regenende));
          command.Parameters["@Intervallbreite"].Value = Intervallbreite;
          command.Parameters["@Typ"].Value = Typ;
          command.Parameters["@Name"].Value = Name;
          command.Parameters["@Id"].Value = Id;
          command.Parameters["@Kommentar"].Value = Kommentar;
          command.Parameters["@LastModified"].Value = command.ToDbObject(new DateTime?(LastModified));
          // @Original_Id is filled only if the command declares it, and then receives the same Id
          // as @Id.
          if (command.Parameters.IndexOf("@Original_Id") >= 0)
            command.Parameters["@Original_Id"].Value = Id;
          command.ExecuteNonQuery();
        }

        protected override bool ModelOutput => true;

        /// <summary>
        /// Fills the master column set. Unlike the result set, it adds Color, ColorIndex and
        /// ColorLayerName and leaves out the computed Regensumme and MaxRegenhoehe.
        /// </summary>
        private void ExecuteDbCommandStamm(DbCommand command)
        {
            command.Parameters["@Station"].Value = Station;
            command.Parameters["@Regenschreiber"].Value = Regenschreiber;
            if (RegenschreiberRef != null)
                command.Parameters["@RegenschreiberRef"].Value = RegenschreiberRef.Id;
            else
                command.Parameters["@RegenschreiberRef"].Value = DBNull.Value;
            command.Parameters["@Modellregen"].Value = Modellregen;
            command.Parameters["@Dauerstufe"].Value = Dauerstufe;
            command.Parameters["@Wiederkehrzeit"].Value = Wiederkehrzeit;
            command.Parameters["@Datengrundlage"].Value = Datengrundlage;
            command.Parameters["@Methode"].Value = Methode;
            command.Parameters["@Daten"].Value = Daten;
            command.Parameters["@Regenbeginn"].Value = command.ToDbObject(new DateTime?(Regenbeginn));
            command.Parameters["@Regenende"].Value = command.ToDbObject(new DateTime?(Regenende));
            command.Parameters["@Intervallbreite"].Value = Intervallbreite;
            command.Parameters["@Typ"].Value = Typ;
            command.Parameters["@Color"].Value = Color;
            command.Parameters["@ColorIndex"].Value = ColorIndex;
            command.Parameters["@ColorLayerName"].Value = ColorLayerName;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = command.ToDbObject(new DateTime?(LastModified));
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
                command.Parameters["@Original_Id"].Value = Id;
            command.ExecuteNonQuery();
            
        }

        /// <summary>
        /// Raw field copies without setters, so no notification, validation or SetModified happens
        /// here. Id and LastModified are not part of the snapshot.
        /// </summary>
        protected override void Copy2Old()
        {
            m_StationOld = m_Station;
            m_RegenschreiberOld = m_Regenschreiber;
            m_ModellregenOld = m_Modellregen;
            m_DauerstufeOld = m_Dauerstufe;
            m_WiederkehrzeitOld = m_Wiederkehrzeit;
            m_DatengrundlageOld = m_Datengrundlage;
            m_MethodeOld = m_Methode;
            m_DatenOld = m_Daten;
            m_RegenbeginnOld = m_Regenbeginn;
            m_RegenendeOld = m_Regenende;
            m_IntervallbreiteOld = m_Intervallbreite;
            m_TypOld = m_Typ;
            m_ColorOld = m_Color;
            m_ColorIndexOld = m_ColorIndex;
            m_ColorLayerNameOld = m_ColorLayerName;
            m_NameOld = m_Name;
            m_KommentarOld = m_Kommentar;
        }

        /// <summary>
        /// Restoring goes through the property setters. Every field that differs is marked
        /// modified, notified and validated again, and the Regenschreiber assignment re-resolves
        /// its reference object.
        /// </summary>
        protected override void CopyFromOld()
        {
            Station = m_StationOld;
            Regenschreiber = m_RegenschreiberOld;
            Modellregen = m_ModellregenOld;
            Dauerstufe = m_DauerstufeOld;
            Wiederkehrzeit = m_WiederkehrzeitOld;
            Datengrundlage = m_DatengrundlageOld;
            Methode = m_MethodeOld;
            Daten = m_DatenOld;
            Regenbeginn = m_RegenbeginnOld;
            Regenende = m_RegenendeOld;
            Intervallbreite = m_IntervallbreiteOld;
            Typ = m_TypOld;
            Color = m_ColorOld;
            ColorIndex = m_ColorIndexOld;
            ColorLayerName = m_ColorLayerNameOld;
            Name = m_NameOld;
            Kommentar = m_KommentarOld;
        }

        /// <summary>
        /// A ResultOutputAttribute type argument selects the result columns. Any other type
        /// argument falls through to the master columns.
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
        {
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
            }
            else
            {
                ExecuteDbCommandStamm(command);
            }
        }

        /// <summary>
        /// &amp;= evaluates both operands, so every rule runs and records its outcome even after an
        /// earlier one fails. The Regenschreiber reference rule is not called here; it runs in the
        /// Regenschreiber setters and in CheckReferences.
        /// </summary>
        public override bool Validate()
        {
            bool isValid = base.Validate();
            isValid &= ruleRegenreiheStation.IsValid(this);
            isValid &= ruleRegenreiheDauerstufe.IsValid(this);
            isValid &= ruleRegenreiheWiederkehrzeit.IsValid(this);
            isValid &= ruleRegenreihe.IsValid(this);
            return isValid;
        }

        /// <summary>
        /// Beyond the base checks, this method runs only the uniqueness rule on Name.
        /// </summary>
        public override bool ValidateClass()
        {
            bool isValid = base.ValidateClass();
            isValid &= ruleRegenreihe.IsValid(this);
            return isValid;
        }

        /// <summary>
        /// The base call comes first so the foreign tables are loaded before the name is resolved
        /// to an object. Validation runs after that resolution.
        /// </summary>
        public override void CheckReferences()
        {
            base.CheckReferences();// need this to load the references

            #region RegenschreiberRef
            // rebuild reference object if the foreign table is loaded in own table
            SetReferenceName<RegenschreiberDO>(ref m_RegenschreiberRef, m_Regenschreiber);

            #endregion RegenschreiberRef
            // do validation rule
            ruleRegenreiheRegenschreiberRef.IsValid(this);
        }
        #endregion base members

        #region HEO
        /// <summary>
        /// A cursor into m_Datenreihe that NiederschlagGreaterThen keeps between calls, where -1
        /// means no entry has been located yet. Only NiederschlagGreaterThen moves it.
        /// </summary>
        private int LastIndexReihe = -1;
        public bool Temporaer { get { return temporaer; } set { temporaer = value; } }
        bool temporaer = false;

        public double HEOCurrentNiederschlag { get; set; }
        public DateTime HEONiederschlagTime { get; set; }
        public bool HEOSendNiederschlagToMofa { get; set; }
        #endregion HEO

        #region constructors
        /// <summary>
        /// Each rule's lambda reads the static field that is being assigned. This works because the
        /// lambda runs only at validation time, after the assignment has finished.
        /// </summary>
        static RegenreiheDO()
        {
            ruleRegenreiheStation = new ValidationRule<RegenreiheDO>(
                entity => ruleRegenreiheStation.Validate<string>(entity, entity.Station),
                new CheckElement[]
                {
                    new CheckCondition<RegenreiheDO>
                    {
                        // Station checks: an empty value is an error, a value that CheckStation
                        // rejects is a warning, and CheckLength with Laenge 5 adds an error-level
                        // check. Because CheckStation returns true for empty strings, an empty
                        // Station gets only the first message.
                        Condition = Me => !String.IsNullOrEmpty(Me.Station),
                        Message = EvdaniaObjektDO.GetResourceString("RegenreiheDO_Station_ConditionValidator1"),
                        Typ = ValidationType.Error,
                        Category = "Hystem"
                    },
                    new CheckCondition<RegenreiheDO>
                    {
                        Condition = Me => Me.CheckStation(),
                        Message = EvdaniaObjektDO.GetResourceString("RegenreiheDO_Station_ConditionValidator2"),
                        Typ = ValidationType.Warning
                    },
                    new CheckLength
                    {
                        Laenge = 5,
                        Typ = ValidationType.Error
                    }
                },
                "ruleRegenreiheStation".GetHashCode(), "Station");

            // This rule checks the resolved m_RegenschreiberRef object, not the name string.
            ruleRegenreiheRegenschreiberRef = new ValidationRule<RegenreiheDO>(
                entity => ruleRegenreiheRegenschreiberRef.Validate<RegenschreiberDO>(entity, entity.m_RegenschreiberRef),
                new CheckElement[]
                {
                    new CheckReference
                    {
                        // Because Optional is true, a missing reference is not reported the way a
                        // required one would be.
                        Reference = "Regenschreiber",
                        Typ = ValidationType.Error,
                        Optional = true,
                        Category = "",
                        ErrorNumber = ""
                    }
                },
                "ruleRegenreiheRegenschreiberRef".GetHashCode(), "Regenschreiber");

            ruleRegenreiheDauerstufe = new ValidationRule<RegenreiheDO>(
                entity => ruleRegenreiheDauerstufe.Validate<Int32?>(entity, entity.Dauerstufe),
                new CheckElement[]
                {
                    new CheckInt
                    {
                        // Since the lower bound 0 is excluded, a Dauerstufe of 0 or less draws a
                        // warning, not an error.
                        Lower = 0,
                        IncludeBoundaries = false,
                        Typ = ValidationType.Warning
                    }
                },
                "ruleRegenreiheDauerstufe".GetHashCode(), "Dauerstufe");

            ruleRegenreiheWiederkehrzeit = new ValidationRule<RegenreiheDO>(
                entity => ruleRegenreiheWiederkehrzeit.Validate<Double?>(entity, entity.Wiederkehrzeit),
                new CheckElement[]
                {
                    new CheckDouble
                    {
                        // As with Dauerstufe, a Wiederkehrzeit of 0 or less raises only a warning.
                        Lower = 0d,
                        IncludeBoundaries = false,
                        Typ = ValidationType.Warning
                    }
                },
                "ruleRegenreiheWiederkehrzeit".GetHashCode(), "Wiederkehrzeit");

            // Checks Name for uniqueness at error level. It is registered with an empty property
            // name, so it is not tied to a single property.
            ruleRegenreihe = new ValidationRule<RegenreiheDO>(
                entity => ruleRegenreihe.Validate<string>(entity, entity.Name),
                new CheckElement[]
                {
                    new CheckUnique<RegenreiheDO>
                    {
                        Typ = ValidationType.Error,
                        Category = "Hystem"
                    }
                },
                "ruleRegenreihe".GetHashCode(), "");
        }

        /// <summary>
        /// Every new instance starts with Typ set to Stummel, so callers must overwrite Typ for any
        /// other kind of series.
        /// </summary>
        public RegenreiheDO()
        {
            Typ = Simulation.EZeitreihe.Stummel;
        }
        #endregion constructors

        #region methods
        /// <summary>
        /// The base handler runs first. A Station the user typed is never overwritten, because only
        /// an empty Station is filled and only the default value is cleared.
        /// </summary>
        protected override void InternalPropertyChanged(String property)
        {
            base.InternalPropertyChanged(property);
            if (property == "Modellregen")
            {
                if (Modellregen)
                {
                    // A whitespace-only Station counts as non-empty here and is kept.
                    if (String.IsNullOrEmpty(Station))
                    {
                        Station = DEFAULTMODELLSTATION;
                    }
                }
                else
                {
                    // Clearing sets an empty string rather than null. The Station rule reports an
                    // error for both.
                    if ((Station == DEFAULTMODELLSTATION))
                    {
                        Station = String.Empty;
                    }
                }
            }
        }
        #endregion methods

        #region virtual properties
        #region Niederschlag
        /// <summary>
        /// The getter returns the inherited list itself, not a copy, so changes a caller makes to
        /// it change this series. The methods below treat the list as ordered by ascending Key.
        /// </summary>
        public List<EvdaniaKeyValuePair<DateTime, double?>> Niederschlag 
        { 
            get { return m_Datenreihe; } 
            set { m_Datenreihe = value; } 
        }
        #endregion Niederschlag
        #endregion virtual properties

        /// <summary>
        /// Walks the series one interval per call. It returns the value stored one Intervallbreite
        /// after dt and advances dt by that amount. With width 5 and keys 10:00, 10:05, 10:10, a
        /// call with 10:00 returns the 10:05 value and leaves dt at 10:05. The next call returns
        /// the 10:10 value. The call after that returns 0 because no later entry exists.
        /// </summary>
        public double NiederschlagGreaterThen(ref DateTime dt)
        {
            //Wert (aus Zeitreihe) größer oder gleich dem angegebenen Zeitpunkt (Parameter 1) - Old: NiederschlagGreaterThen
            if (m_Datenreihe == null || m_Datenreihe.Count == 0)
                return 0;
            // Out-of-range or empty series return 0 before dt is advanced, so the caller's dt is
            // unchanged in these cases.
            if (m_Datenreihe[0].Key > dt || m_Datenreihe[m_Datenreihe.Count - 1].Key < dt)
                return 0;

            // The exact key dt is looked up only on the first successful call. Later calls ignore
            // the position of dt and continue from the stored cursor.
            if (LastIndexReihe < 0)
            {
                DateTime dtFind = dt;
                var RegenreiheEntry = m_Datenreihe.Find(n => n.Key == dtFind);
                if (RegenreiheEntry == null)
                    return 0;

                LastIndexReihe = m_Datenreihe.IndexOf(RegenreiheEntry);
            }
            // dt is a ref parameter, so the caller sees the advanced time even when the method
            // returns 0 or -1 below.
            dt = dt.Add(new TimeSpan(0, Intervallbreite, 0));
            if (m_Datenreihe[LastIndexReihe].Key == dt)
                return m_Datenreihe[LastIndexReihe].Value ?? 0;
            else
            {
                // The entry after the cursor is tried next. If it sits exactly at the advanced dt,
                // the cursor stays on it for the following call.
                LastIndexReihe++;
                if((m_Datenreihe.Count - 1) < LastIndexReihe)
                {
                    LastIndexReihe--;
                    return 0;
                }

                var ergNiederra = m_Datenreihe[LastIndexReihe];
                if (ergNiederra.Key == dt)
                    return ergNiederra.Value ?? 0;
                --LastIndexReihe;
            }
            // Returns -1 when a next entry exists but not exactly one interval later, meaning the
            // series has a gap. The cursor has already been stepped back to where it was.
            return -1;
        }

        /// <summary>
        /// liefert Niederschlag auf 5 Minuten normiert zurück<br />
        /// bei normiert = false geht der Zeitschritt von der ersten Regenzeit aus<br />
        /// auf diesem Zeitschritt wird dann aufsummiert<br />
        /// bei normiert = true beginnt die Aufsummierung immer mit 0 bzw 5 Minuten
        /// </summary>
        /// <param name="normiert"></param>
        /// <returns></returns>
        public List<EvdaniaKeyValuePair<DateTime, double>> Niederschlag5Min(bool normiert = false)
        {
            // Returns an empty list for a null or empty series. The 1-minute branch labels each
            // 5-minute sum with its end time. The other two branches label with start times.
            List<EvdaniaKeyValuePair<DateTime, double>> ret = new List<EvdaniaKeyValuePair<DateTime, double>>();
            if (Niederschlag == null || Niederschlag.Count == 0)
                return ret;

            DateTime lastendeTime = DateTime.MinValue;
            // 1-minute data are summed into blocks that end at endewert, and the end minute is
            // included. Without normiert, the first block ends 4 minutes after the first key, so
            // keys 10:01 to 10:05 make one block labelled 10:05.
            if (Intervallbreite == 1)
            {
                List<EvdaniaKeyValuePair<DateTime, double>> tempList = new List<EvdaniaKeyValuePair<DateTime, double>>();
                double sum = 0;
                DateTime endewert = Niederschlag[0].Key;
                // normiert moves the end to the next multiple of 5 minutes. A first key at 10:03
                // gives 10:05, while a first key at 10:05 gives 10:10.
                if (normiert)
                    endewert = endewert.AddMinutes(5 - (endewert.Minute % 5));
                else
                    endewert = endewert.AddMinutes(4);
                foreach (var regk in Niederschlag)
                {
                    DateTime curtime = regk.Key;
                    // Reaching or passing the block end closes the block. The value at exactly the
                    // end belongs to the closing block, while a value past it (after a gap) starts
                    // the next block.
                    if (curtime >= endewert)
                    {
                        if (curtime == endewert)
                            sum += regk.Value.GetValueOrDefault();

                        tempList.Add(new EvdaniaKeyValuePair<DateTime, double>(endewert, sum));
                        // After a gap, the value at curtime starts the new sum. Otherwise the sum
                        // resets to 0.
                        if (curtime > endewert)
                            sum = regk.Value.GetValueOrDefault();
                        else
                            sum = 0;

                        // With normiert, the new end again snaps to the next multiple of 5 minutes
                        // after curtime.
                        if (normiert)
                            endewert = curtime.AddMinutes(5 - (curtime.Minute % 5));
                        else
                        {
                            // Without normiert, the original grid is kept. If the end was 10:05
                            // and a gap jumps to 10:08, then val is 3 and the next end is 10:10.
                            double val = (curtime - endewert).TotalMinutes % 5;
                            endewert = curtime.AddMinutes(5 - val);
                        }
                        continue;
                    }
                    sum += regk.Value.GetValueOrDefault();
                }
                // A trailing partial block is kept only if it holds rain or no block exists yet,
                // so a dry tail after earlier blocks adds no entry.
                if (sum > 0 || tempList.Count == 0)
                    tempList.Add(new EvdaniaKeyValuePair<DateTime, double>(endewert, sum));

                // tempList is never empty here, because the series has at least one entry and the
                // tail block is added whenever the loop added none.
                endewert = tempList[0].Key;
                // Inserts zero entries on the 5-minute grid, starting from the first block end, so
                // gaps between blocks appear explicitly. Blocks at 10:05 and 10:20 yield 10:05,
                // 10:10 (0), 10:15 (0) and 10:20.
                foreach (var regk in tempList)
                {
                    DateTime curtime = regk.Key;
                    while (curtime > endewert)
                    {
                        ret.Add(new EvdaniaKeyValuePair<DateTime, double>(endewert, 0));
                        endewert = endewert.AddMinutes(5);
                    }
                    ret.Add(new EvdaniaKeyValuePair<DateTime, double>(curtime, regk.Value));
                    endewert = endewert.AddMinutes(5);
                }
            }
            else if (Intervallbreite < 5)
            {
                // Wert im Intervall einfach auf Minutenwerte aufteilen
                // und später gleich 5-Minutenwerte bestimmen

                Queue<double> que2 = new Queue<double>();
                // 5-minute sums in this branch are labelled with currentTime, which starts at the
                // first key and steps by 5 minutes per emitted block.
                DateTime currentTime = Niederschlag[0].Key;
                // normiert moves currentTime back to the preceding 5-minute mark, keeping the
                // seconds. It also sets lastendeTime one interval before that mark, so the gap
                // logic below pads zeros up to the first key. With width 2 and a first key at
                // 10:03, three zero minutes are added for 10:00 to 10:02.
                if (normiert)
                {
                    // ersten Zeitschritt auf Intervallanfang setzen
                    double minuteDiff = currentTime.Minute % 5;
                    if (minuteDiff > 0)
                    {
                        currentTime = currentTime.AddMinutes(-minuteDiff);
                        lastendeTime = currentTime.AddMinutes(-Intervallbreite);
                    }
                }
                foreach (var regk in Niederschlag)
                {
                    DateTime curtime = regk.Key;

                    double intervallwert = 0d;
                    if (regk.Value.HasValue)
                        intervallwert = regk.Value.Value / Intervallbreite;

                    // A gap exists when two keys are more than one interval apart. Each missing
                    // minute is queued as 0, so with width 2, keys 10:00 and 10:06 add four zeros.
                    if (lastendeTime != DateTime.MinValue)
                    {
                        if (Math.Round((curtime - lastendeTime).TotalMinutes, 0) > Intervallbreite)
                        {
                            // fülle Lücken auf
                            var count = (int)Math.Round((curtime - lastendeTime).TotalMinutes, 0) - Intervallbreite;
                            for (int i = 0; i < count; i++)
                                que2.Enqueue(0);
                        }
                    }
                    // Each value is split evenly over Intervallbreite one-minute slots. With width
                    // 2, a value of 4 becomes 2 and 2.
                    for (int i = 0; i < Intervallbreite; i++)
                    {
                        que2.Enqueue(intervallwert);
                        curtime = curtime.AddMinutes(1);
                    }
                    lastendeTime = regk.Key;

                    // Full 5-minute blocks are emitted as soon as enough slots are queued. With
                    // width 2 and values 4, 2, 6, the slots 2, 2, 1, 1, 3 give 9 at the first
                    // label, leaving one slot of 3.
                    while (que2.Count >= 5)
                    {
                        double wert5min = 0;
                        for (int i = 0; i < 5; i++)
                            wert5min += que2.Dequeue();

                        ret.Add(new EvdaniaKeyValuePair<DateTime, double>(currentTime, wert5min));
                        currentTime = currentTime.AddMinutes(5);
                    }
                }
                // Leftover slots form a shorter last block, which keeps the total of the series
                // unchanged.
                if (que2.Count > 0)
                {
                    double Rest5Min = 0;
                    while (que2.Count > 0)
                        Rest5Min += que2.Dequeue();
                    ret.Add(new EvdaniaKeyValuePair<DateTime, double>(currentTime, Rest5Min));
                }
            }
            else
            {
                // Zeitintervall des Zeitreihenwertes teilt sich durch 5
                // DIP-Daten haben i.d.R. ein Zeitintervall von 15 Minuten
                int dauerfaktor = Intervallbreite / 5;
                // This branch ignores normiert. Each value is split into Intervallbreite / 5 equal
                // 5-minute parts by integer division, so a 15-minute value of 6 becomes three
                // entries of 2 at the key, the key plus 5 and the key plus 10.
                foreach (var regk in Niederschlag)
                {
                    double intervallwert = 0d;
                    if (regk.Value.HasValue)
                        intervallwert = regk.Value.Value / dauerfaktor;
                    DateTime curtime = regk.Key;
                    if (lastendeTime != DateTime.MinValue)
                    {
                        // Gaps wider than one interval are filled with zero entries in 5-minute
                        // steps, using integer division for the count.
                        if (Math.Round((curtime - lastendeTime).TotalMinutes, 0) > Intervallbreite)
                        {
                            // fülle Lücken auf
                            var count = ((int)Math.Round((curtime - lastendeTime).TotalMinutes, 0) - Intervallbreite) / 5;
                            // Filling starts at the end of the previous interval. With width 15
                            // and keys 10:00 and 10:30, count is 3 and zeros are added at 10:15,
                            // 10:20 and 10:25.
                            lastendeTime = lastendeTime.AddMinutes(Intervallbreite - 5);
                            for (int i = 0; i < count; i++)
                            {
                                lastendeTime = lastendeTime.AddMinutes(5); ;
                                ret.Add(new EvdaniaKeyValuePair<DateTime, double>(lastendeTime, 0));
                            }
                        }
                    }
                    for (int i = 0; i < dauerfaktor; i++)
                    {
                        ret.Add(new EvdaniaKeyValuePair<DateTime, double>(curtime, intervallwert));
                        curtime = curtime.AddMinutes(5);
                    }

                    lastendeTime = regk.Key;
                }
            }
            return ret;
        }
        /// <summary>
        /// prüft die Station auf Länge und Großbuchstaben
        /// </summary>
        /// <returns>true = Station ist ok</returns>
        public bool CheckStation()
        {
            // An empty Station passes here because the separate empty-value condition in the
            // Station rule already reports it as an error.
            if (String.IsNullOrEmpty(Station))
                return true;

            // Only 4 or 5 characters are accepted. For example, "AB12" passes and "AB123X" fails.
            if (Station.Length < 4 || Station.Length > 5)
                return false;

            // Any lowercase letter makes the value differ from its upper-case form, so "ab12"
            // fails, while digits and symbols are unaffected.
            var strUpper = Station.ToUpper();
            if (strUpper != Station)
                return false;

            // These characters pass the upper-case test, because 'ß' has no single-character upper
            // case in ToUpper and the umlauts shown are already upper case. So they are rejected
            // explicitly.
            char[] toCheck = new char[] { 'Ä', 'Ü', 'Ö', 'ß' };
            if (strUpper.IndexOfAny(toCheck) != -1)
                return false;

            return true;
        }

        /// <summary>
        /// Finds the first entry whose interval [Key, Key + Intervallbreite) contains zeitpunkt.
        /// With width 5 and an entry at 10:00, 10:04:59 matches and 10:05 does not. A missing
        /// entry, a null value and a null series all return false with value -9999.
        /// </summary>
        public bool TryGetValueByTime(DateTime zeitpunkt, out double value)
        {
            value = AusfallValue;
            if (Niederschlag == null)
                return false;

            var intervall = new TimeSpan(0, Intervallbreite, 0);
            var index = Niederschlag.FindIndex(0, x => x.Key <= zeitpunkt && x.Key + intervall > zeitpunkt);
            if (index < 0)
                return false;
            
            double? v = Niederschlag[index].Value;
            if (v != null)
            {
                value = v.Value;
                return true;
            }
            return false;
        }

        /// <summary>
        ///     Berechnet die Dauer der Regenreihe, um in Abhängigkeit von durchgeführten Änderungen
        ///     (neue Werte, Werte löschen...) dieses Attribut dynamisch zu erlauben.
        /// </summary>
        public TimeSpan DauerRegenreihe { get { return Regenende - Regenbeginn; } }

        /// <summary>
        /// Liefert die Anzahl von Jahren innerhalb einer Regenreihe
        /// </summary>
        public double JahreRegenreihe
        {
            // Days counts whole days only, so 730 days and 12 hours give 730 / 365.25, which is
            // about 1.9986.
            get { return DauerRegenreihe.Days/365.25; }
        }

        /// <summary>
        /// Ermittlung effektiver (Wert != -9999) Regenreihendauer
        /// </summary>
        /// <param name="begin">Start der Zeitabfrage</param>
        /// <param name="ende">Ende der Zeitabfrage</param>
        /// <returns></returns>
        public TimeSpan BerechneRegenreiheAusfall(DateTime? begin = null, DateTime? ende = null)
        {
            // Missing bounds fall back to Regenbeginn and Regenende. The result is the span minus
            // one interval for each entry whose value is null and whose key lies in [begin, end).
            // Over 10 days, 6 null hourly entries leave 9 days and 18 hours.
            DateTime regenreiheBegin = begin ?? Regenbeginn;
            DateTime regenreiheEnde = ende ?? Regenende;

            // Regenreihendauer
            TimeSpan regenreiheDauer = regenreiheEnde - regenreiheBegin;

            if (Niederschlag == null)
                return regenreiheDauer;

            int badData = 0;
            foreach (var datensatz in Niederschlag)
            {
                if (datensatz.Key >= regenreiheBegin && datensatz.Key < regenreiheEnde)
                {
                    if (datensatz.Value == null)
                    {
                        badData++;
                    }
                }
            }
            // Hilfszeitspanne
            TimeSpan hilfTS = new TimeSpan(0, (badData * Intervallbreite), 0);

            // Maßgebliche Regenreihendauer
            TimeSpan relRegenreiheDauer = regenreiheDauer - hilfTS;
            return relRegenreiheDauer;
        }

        /// <summary>
        /// Returns true at the first null value. lzpar must not be null whenever the series is
        /// non-null. With UseOwnTimePeriod set, entries outside the inclusive range from
        /// RegenBeginn to RegenEnde are skipped; otherwise the whole series is checked.
        /// </summary>
        public bool HatAusfallZeiten(LangzeitParametersatzDO lzpar)
        {
            if (Niederschlag == null)
                return false;
            for (int i = 0; i < Niederschlag.Count; ++i)
            {
                var ent = Niederschlag[i];
                if ((lzpar.UseOwnTimePeriod && (ent.Key < lzpar.RegenBeginn || ent.Key > lzpar.RegenEnde)))
                    continue;

                if (ent.Value == null)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Null values count as 0, and a null series sums to 0.
        /// </summary>
        public double CalcRegensumme()
        {
            double summe = 0;

            Niederschlag?.ForEach(ent => { summe += ent.Value.GetValueOrDefault(); });
            
            return summe;
        }

        /// <summary>
        /// Each entry covers [Key, Key + Intervallbreite) and contributes its value in proportion
        /// to how much of that span overlaps [von, bis). A null series, a width of 0 or less, or
        /// bis not after von returns 0.
        /// </summary>
        public double CalcRegensumme(DateTime von, DateTime bis)
        {
            if(Niederschlag == null || Intervallbreite <= 0 || bis <= von)
                return 0;

            double summe = 0;
            TimeSpan intervallspanne = TimeSpan.FromMinutes(Intervallbreite);
            foreach (var item in Niederschlag)
            {
                DateTime start = item.Key;
                DateTime ende = start.Add(intervallspanne);
                
                // The overlap is clipped to both ranges. An entry with value 6 at 10:00, width 60,
                // and von 10:30 overlap for 30 minutes, so it adds 3.
                DateTime relStart = start > von ? start : von;
                DateTime relEnde = ende < bis ? ende : bis;

                if (relEnde <= relStart)
                    continue;

                double length = (relEnde - relStart).TotalMinutes / Intervallbreite;
                summe += item.Value.GetValueOrDefault() * length;
            }
            return summe;
        }

        /// <summary>
        /// Returns one entry per interval step from von to bis inclusive. Stored entries sitting
        /// exactly on a step are kept, and other steps get a value of 0 rather than null. Entries
        /// between steps are dropped.
        /// </summary>
        public List<EvdaniaKeyValuePair<DateTime, double?>> GetNiederschlagLueckenlos(DateTime von, DateTime bis)
        {
            var intern = new Dictionary<DateTime, EvdaniaKeyValuePair<DateTime, double?>>();
            // Niederschlag must be non-null here. Dictionary.Add throws if two entries in the
            // range share the same key.
            foreach (var item in Niederschlag)
            {
                if (item.Key >= von && item.Key <= bis)
                {
                    intern.Add(item.Key, item);
                }
            }

            var ret = new List<EvdaniaKeyValuePair<DateTime, double?>>();
            // The cast applies to TotalMinutes before the integer division. With von 10:00, bis
            // 10:20 and width 5, anz is 4, and the loop below yields the five steps 10:00 to
            // 10:20.
            int anz = (int)(bis - von).TotalMinutes / Intervallbreite;
            DateTime akt = new DateTime(von.Ticks);
            for (int i = 0; i <= anz; i++)
            {
                if (intern.ContainsKey(akt))
                {
                    ret.Add(intern[akt]);
                }
                else
                {
                    // A missing step gets 0 rather than null, so callers cannot tell a gap from a
                    // recorded zero.
                    ret.Add(new EvdaniaKeyValuePair<DateTime, double?>(akt, 0));
                }
                akt = akt.AddMinutes(Intervallbreite);
            }

            return ret;
        }

        /// <summary>
        /// The maximum starts at 0 and null values are skipped, so an empty or null series, or one
        /// with only negative values, yields 0.
        /// </summary>
        public double CalcMaxRegenhoehe()
        {
            double max = 0;

            Niederschlag?.ForEach(ent => { max = ent.Value.HasValue ? Math.Max(max, ent.Value.Value) : max; });

            return max;
        }
    }
}
