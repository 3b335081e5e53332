/*
 * Holds the parameters of an open compound channel cross-section: a main channel between a left
 * and a right foreland, with roughness values per zone. It validates them, writes them to the
 * master-data and result databases, and converts the section's table into a 26-row He6Profil. Each
 * property setter marks the object modified, re-runs that property's static validation rule and
 * raises started/changed/finished notifications. InternalPropertyChanged then keeps each roughness
 * value (NLinks, NKanal, NRechts) and its ...Anzeige counterpart as reciprocals of each other.
 * Copy2Old and CopyFromOld take and restore a snapshot of all editable fields, including inherited
 * ones, and most checks compare the transitions with the Keys of the Tabelle list.
 */
using Evdania.Extran.Database;
using System;
using System.ComponentModel;
using Evdania.Business.Framework;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Speicher für die Parameter eines kompoundierten Vorlandes
    /// </summary>
    [Serializable]
    [DBModel("OffenesSonderprofil", true)]
    [ResultOutput("OffenesSonderprofil", true)]
    [Description("Parameter für das Vorland eines offenen Grabenprofils")]
    public class OffenesSonderprofilDO : SonderprofilDO, 
                                            Evdania.Extran.Simulation.ISonderprofil, 
                                            Evdania.Extran.Simulation.IOffenesSonderprofilZusatz,
                                            ITabelle
    {
        #region Attributes speichern Wert

        //db=double geo=false name=UebergangLinks  temptable=false Umgeswitch
        protected double? m_UebergangLinks = null;
        /// <summary>
        /// Backup of UebergangLinks. Copy2Old fills it and CopyFromOld restores it; every field
        /// below with the Old suffix follows the same pattern for its property.
        /// </summary>
        protected double? m_UebergangLinksOld = null;
        /// <summary>
        /// Per-property rule for UebergangLinks. The lambda refers to the static field it is
        /// assigned to; this works because the lambda only runs later, when IsValid is called on a
        /// constructed instance. Its only condition requires the transition to sit on one of the
        /// table Keys (CheckUbergangLinksPunkt, compared at 4 decimals).
        /// </summary>
        public static ValidationRule<OffenesSonderprofilDO> ruleOffenesSonderprofilUebergangLinks =
		        new ValidationRule<OffenesSonderprofilDO>(
                (OffenesSonderprofilDO entity) =>{ return ruleOffenesSonderprofilUebergangLinks.Validate(entity, entity.UebergangLinks); }, 
			    new CheckElement[] { 
                    new CheckCondition<OffenesSonderprofilDO>{
                       // An Error-level result is reported when CheckUbergangLinksPunkt returns
                       // false, using the message resource named below.
                       Typ      = ValidationType.Error,
                       Condition = (OffenesSonderprofilDO Me) => Me.CheckUbergangLinksPunkt(),
                       Message  =  EvdaniaObjektDO.GetResourceString("OffenesSonderprofilDO_UebergangLinks_ConditionValidator1"),
                       Category = "Extran"},
                    },
                "ruleOffenesSonderprofilUebergangLinks".GetHashCode(), "UebergangLinks"
		    );

        //db=double geo=false name=UebergangRechts  temptable=false
        protected double? m_UebergangRechts = null;
        protected double? m_UebergangRechtsOld = null;
        /// <summary>
        /// Same rule shape as for the left transition, but it checks UebergangRechts with
        /// CheckUbergangRechtsPunkt.
        /// </summary>
        public static ValidationRule<OffenesSonderprofilDO> ruleOffenesSonderprofilUebergangRechts =
		        new ValidationRule<OffenesSonderprofilDO>(
                (OffenesSonderprofilDO entity) =>{ return ruleOffenesSonderprofilUebergangRechts.Validate(entity, entity.UebergangRechts); }, 
			    new CheckElement[] { 
                    new CheckCondition<OffenesSonderprofilDO>{
                       Typ      = ValidationType.Error,
                       Condition = (OffenesSonderprofilDO Me) => Me.CheckUbergangRechtsPunkt(),
                       Message  =  EvdaniaObjektDO.GetResourceString("OffenesSonderprofilDO_UebergangRechts_ConditionValidator1"),
                       Category = "Extran"},
                    },
                "ruleOffenesSonderprofilUebergangRechts".GetHashCode(), "UebergangRechts"
		    );

        //db=double geo=false name=NLinks  temptable=false
        protected double? m_NLinks = null;
        /// <summary>
        /// NLinks, NRechts and NKanal have no per-property rule, so their setters run no
        /// validation. They are only checked indirectly, through the rules of the ...Anzeige
        /// properties and the class rule.
        /// </summary>
        protected double? m_NLinksOld = null;
        //db=double geo=false name=NRechts  temptable=false
        protected double? m_NRechts = null;
        protected double? m_NRechtsOld = null;
        //db=double geo=false name=NKanal  temptable=false
        protected double? m_NKanal = null;
        protected double? m_NKanalOld = null;
        //db=bool geo=false name=Rauigkeitsansatz  temptable=false
        protected bool m_Rauigkeitsansatz = false;
        protected bool m_RauigkeitsansatzOld = false;
        /// <summary>
        /// The condition holds only while Rauigkeitsansatz is false, so setting it to true makes
        /// this rule report an Error; only the false setting passes validation.
        /// </summary>
        public static ValidationRule<OffenesSonderprofilDO> ruleOffenesSonderprofilRauigkeitsansatz =
		        new ValidationRule<OffenesSonderprofilDO>(
                (OffenesSonderprofilDO entity) =>{ return ruleOffenesSonderprofilRauigkeitsansatz.Validate(entity, entity.Rauigkeitsansatz); }, 
			    new CheckElement[] { 
                    new CheckCondition<OffenesSonderprofilDO>
                                    {
                                        Typ = ValidationType.Error,
                                        Condition = (OffenesSonderprofilDO Me) => !Me.Rauigkeitsansatz,
                                        Message = EvdaniaObjektDO.GetResourceString("OffenesSonderprofilDO_Rauigkeitsansatz_ConditionValidator1"), 
                                        Category = "Extran"}
                    },
                "ruleOffenesSonderprofilRauigkeitsansatz".GetHashCode(), "Rauigkeitsansatz"
		    );

        //db=double geo=false name=NLinksAnzeige  temptable=false Umgeswitch
        protected double? m_NLinksAnzeige = null;
        protected double? m_NLinksAnzeigeOld = null;
        /// <summary>
        /// Rule for the displayed left-foreland value, with two checks. CheckDouble is configured
        /// with a lower bound of 0 and boundaries excluded. CheckNKanalLinks requires NLinks to be
        /// set unless the left transition coincides with the first table Key.
        /// </summary>
        public static ValidationRule<OffenesSonderprofilDO> ruleOffenesSonderprofilNLinksAnzeige =
		        new ValidationRule<OffenesSonderprofilDO>(
                (OffenesSonderprofilDO entity) =>{ return ruleOffenesSonderprofilNLinksAnzeige.Validate(entity, entity.NLinksAnzeige); }, 
			    new CheckElement[] { 
				   new CheckDouble(){
                    // Lower = 0 with IncludeBoundaries = false configures the check so the
                    // boundary 0 itself is excluded from the allowed range.
                    Typ      = ValidationType.Error,
                    Lower = 0,
                    IncludeBoundaries = false,
                    Category = "Extran"},
                    new CheckCondition<OffenesSonderprofilDO>{
                       Typ      = ValidationType.Error,
                       Condition = (OffenesSonderprofilDO Me) => Me.CheckNKanalLinks(),
                       Message  =  EvdaniaObjektDO.GetResourceString("OffenesSonderprofilDO_NLinksAnzeige_ConditionValidator1"),
                       Category = "Extran"},
                    },
                "ruleOffenesSonderprofilNLinksAnzeige".GetHashCode(), "NLinksAnzeige"
		    );

        //db=double geo=false name=NKanalAnzeige  temptable=false Umgeswitch
        protected double? m_NKanalAnzeige = null;
        protected double? m_NKanalAnzeigeOld = null;
        /// <summary>
        /// Rule for the displayed main-channel value. It has the same lower-bound check, and
        /// CheckNKanal requires NKanal, the reciprocal partner maintained by SyncNKanal, to be
        /// non-null.
        /// </summary>
        public static ValidationRule<OffenesSonderprofilDO> ruleOffenesSonderprofilNKanalAnzeige =
		        new ValidationRule<OffenesSonderprofilDO>(
                (OffenesSonderprofilDO entity) =>{ return ruleOffenesSonderprofilNKanalAnzeige.Validate(entity, entity.NKanalAnzeige); }, 
			    new CheckElement[] { 
				   new CheckDouble(){
                    Typ      = ValidationType.Error,
                    Lower = 0,
                    IncludeBoundaries = false,
                    Category = "Extran"},
                    new CheckCondition<OffenesSonderprofilDO>{
                       Typ      = ValidationType.Error,
                       Condition = (OffenesSonderprofilDO Me) => Me.CheckNKanal(),
                       Message  =  EvdaniaObjektDO.GetResourceString("OffenesSonderprofilDO_NKanalAnzeige_ConditionValidator1"),
                       Category = "Extran"},
                    },
                "ruleOffenesSonderprofilNKanalAnzeige".GetHashCode(), "NKanalAnzeige"
		    );

        //db=double geo=false name=NRechtsAnzeige  temptable=false Umgeswitch
        protected double? m_NRechtsAnzeige = null;
        protected double? m_NRechtsAnzeigeOld = null;
        /// <summary>
        /// Rule for the displayed right-foreland value. It has the same lower-bound check, and
        /// CheckNKanalRechts requires NRechts unless the right transition coincides with the last
        /// table Key.
        /// </summary>
        public static ValidationRule<OffenesSonderprofilDO> ruleOffenesSonderprofilNRechtsAnzeige =
		        new ValidationRule<OffenesSonderprofilDO>(
                (OffenesSonderprofilDO entity) =>{ return ruleOffenesSonderprofilNRechtsAnzeige.Validate(entity, entity.NRechtsAnzeige); }, 
			    new CheckElement[] { 
				   new CheckDouble(){
                    Typ      = ValidationType.Error,
                    Lower = 0,
                    IncludeBoundaries = false,
                    Category = "Extran"},
                    new CheckCondition<OffenesSonderprofilDO>{
                       Typ      = ValidationType.Error,
                       Condition = (OffenesSonderprofilDO Me) => Me.CheckNKanalRechts(),
                       Message  =  EvdaniaObjektDO.GetResourceString("OffenesSonderprofilDO_NRechtsAnzeige_ConditionValidator1"),
                       Category = "Extran"},
                    },
                "ruleOffenesSonderprofilNRechtsAnzeige".GetHashCode(), "NRechtsAnzeige"
		    );

        /// <summary>
        /// Klassenvalidierung des offenen Sonderprofils
        /// </summary>
        public static ValidationRule<OffenesSonderprofilDO> ruleOffenesSonderprofil =
		        new ValidationRule<OffenesSonderprofilDO>(
                (OffenesSonderprofilDO entity) =>{ return ruleOffenesSonderprofil.Validate(entity, entity.Name); }, 
			    new CheckElement[] { 
                    new CheckCondition<OffenesSonderprofilDO>{
                       // Class-level rule, run by Validate and ValidateClass. The value it passes
                       // is Name and its property name is empty, because the conditions test the
                       // object as a whole. Every condition is an Error except the last,
                       // CheckRauigkeitGroesse, which only yields a Warning for roughness values
                       // outside 5 to 120.
                       Typ      = ValidationType.Error,
                       Condition = (OffenesSonderprofilDO Me) => Me.CheckRauigkeit(),
                       Message  =  EvdaniaObjektDO.GetResourceString("OffenesSonderprofilDO_CV_ConditionClassValidator1"),
                       Category = "Extran"},
                    new CheckCondition<OffenesSonderprofilDO>{
                       Typ      = ValidationType.Error,
                       Condition = (OffenesSonderprofilDO Me) => Me.CheckProfilbreiten(),
                       Message  =  EvdaniaObjektDO.GetResourceString("OffenesSonderprofilDO_CV_ConditionClassValidator3"),
                       Category = "Extran"},
                    new CheckCondition<OffenesSonderprofilDO>{
                       Typ      = ValidationType.Error,
                       Condition = (OffenesSonderprofilDO Me) => Me.CheckWertePositiv(),
                       Message  =  EvdaniaObjektDO.GetResourceString("OffenesSonderprofilDO_CV_ConditionClassValidator5"),
                       Category = "Extran"},
                    new CheckCondition<OffenesSonderprofilDO>{
                       Typ      = ValidationType.Error,
                       Condition = (OffenesSonderprofilDO Me) => Me.CheckAnzahlStuetzstellen(),
                       Message  =  EvdaniaObjektDO.GetResourceString("OffenesSonderprofilDO_CV_ConditionClassValidator4"),
                       Category = "Extran"},
                    new CheckCondition<OffenesSonderprofilDO>{
                       Typ      = ValidationType.Error,
                       Condition = (OffenesSonderprofilDO Me) => Me.CheckUebergaenge(),
                       Message  =  EvdaniaObjektDO.GetResourceString("OffenesSonderprofilDO_CV_ConditionClassValidator6"),
                       Category = "Extran"},
                    new CheckCondition<OffenesSonderprofilDO>{
                       Typ      = ValidationType.Error,
                       Condition = (OffenesSonderprofilDO Me) => Me.CheckUebergangOrder(),
                       Message  =  EvdaniaObjektDO.GetResourceString("OffenesSonderprofilDO_CV_ConditionClassValidator8"),
                       Category = "Extran"},
                    new CheckCondition<OffenesSonderprofilDO>{
                       Typ      = ValidationType.Error,
                       Condition = (OffenesSonderprofilDO Me) => Me.CheckGerinneForm(),
                       Message  =  EvdaniaObjektDO.GetResourceString("OffenesSonderprofilDO_CV_ConditionClassValidator9"),
                       Category = "Extran"},
                    new CheckCondition<OffenesSonderprofilDO>{
                       Typ      = ValidationType.Warning,
                       Condition = (OffenesSonderprofilDO Me) => Me.CheckRauigkeitGroesse(),
                       Message  =  EvdaniaObjektDO.GetResourceString("OffenesSonderprofilDO_CV_ConditionClassValidator10"),
                       Category = "Extran"},
                    },
                "ruleOffenesSonderprofil".GetHashCode(), ""
		    );

        #endregion

        #region Properties zum Zugriff auf die Attribute

        /// <summary>
        /// Übergang vom linken Vorland zum Hauptgerinne (d.h. X-Koordinate vom Übergangspunkt)
        /// </summary>
        [DBModel("double")]
        [ResultOutput("double")]
        [Description("Übergang vom linken Vorland zum Hauptgerinne (d.h. X-Koordinate vom Übergangspunkt)")]
        [Unit("m", "m", "Meter ")]
        [Evdania.Business.Framework.EvdaniaMetaData("OffenesSonderprofilDO_UebergangLinks", -1, true, true, false, false, false, -1, true)]
        public double? UebergangLinks
        {
            get { return m_UebergangLinks; }
            // Assigning a value equal to the stored one neither marks the object modified nor
            // raises notifications. The validation rule still runs on every assignment, so its
            // result is re-evaluated even when only Tabelle or the other transition changed.
            set
            {
                bool changed = false;
                if (value != m_UebergangLinks)
                {
                    this.SetModified();
                    m_UebergangLinks = value;
                    changed = true;
                } 
                // The notifications bracket the rule check: Started comes before IsValid, Changed
                // and Finished come after it, and none of them is raised for an unchanged value.
                if (changed) NotifyPropertyChangedStarted("UebergangLinks");
                ruleOffenesSonderprofilUebergangLinks.IsValid(this); 
                if (changed)
                { 
                    NotifyPropertyChanged("UebergangLinks");
                    NotifyPropertyChangedFinished("UebergangLinks");
                }
            }
        }

        /// <summary>
        /// Übergang vom Hauptgerinne zum rechten Vorland (d.h. X-Koordinate vom Übergangspunkt)
        /// </summary>
        [Description("Übergang vom Hauptgerinne zum rechten Vorland (d.h. X-Koordinate vom Übergangspunkt)")]
        [Unit("m", "m", "Meter ")]
        [DBModel("double")]
        [ResultOutput("double")]
        [Evdania.Business.Framework.EvdaniaMetaData("OffenesSonderprofilDO_UebergangRechts", -1, true, true, false, false, false, -1, true)]
        public double? UebergangRechts
        {
            get { return m_UebergangRechts; }
            // Same sequence as the UebergangLinks setter, with the right-transition rule.
            set
            {
                bool changed = false;
                if (value != m_UebergangRechts)
                {
                    this.SetModified();
                    m_UebergangRechts = value;
                    changed = true;
                } 
                if (changed) NotifyPropertyChangedStarted("UebergangRechts");
                ruleOffenesSonderprofilUebergangRechts.IsValid(this); 
                if (changed)
                { 
                    NotifyPropertyChanged("UebergangRechts");
                    NotifyPropertyChangedFinished("UebergangRechts");
                }
            }
        }

        /// <summary>
        /// Rauheitsbeiwert für das linke Vorland
        /// </summary>
        [DBModel("double")]
        [ResultOutput("double")]
        [Description("Rauheitsbeiwert nach Manning-Strickler für das linke Vorland")]
        [Evdania.Business.Framework.EvdaniaMetaData("OffenesSonderprofilDO_NLinks", -1, true, false, false, false, false, -1, true)]
        public double? NLinks
        {
            get { return m_NLinks; }
            // Unlike the transition setters, this one runs no rule; only the change notifications
            // follow a real change. Reciprocal syncing with NLinksAnzeige happens in
            // InternalPropertyChanged.
            set
            {
                bool changed = false;
                if (value != m_NLinks)
                {
                    this.SetModified();
                    m_NLinks = value;
                    changed = true;
                } 
                if (changed) NotifyPropertyChangedStarted("NLinks");
                if (changed)
                { 
                    NotifyPropertyChanged("NLinks");
                    NotifyPropertyChangedFinished("NLinks");
                }
            }
        }

        /// <summary>
        /// Rauheitsbeiwert für das rechte Vorland
        /// </summary>
        [DBModel("double")]
        [ResultOutput("double")]
        [Description("Rauheitsbeiwert  nach Manning-Strickler für das rechte Vorland")]
        [Evdania.Business.Framework.EvdaniaMetaData("OffenesSonderprofilDO_NRechts", -1, true, false, false, false, false, -1, true)]
        public double? NRechts
        {
            get { return m_NRechts; }
            // Same shape as the NLinks setter, for the right foreland.
            set
            {
                bool changed = false;
                if (value != m_NRechts)
                {
                    this.SetModified();
                    m_NRechts = value;
                    changed = true;
                } 
                if (changed) NotifyPropertyChangedStarted("NRechts");
                if (changed)
                { 
                    NotifyPropertyChanged("NRechts");
                    NotifyPropertyChangedFinished("NRechts");
                }
            }
        }

        /// <summary>
        /// Rauheitsbeiwert für den Kanal
        /// </summary>
        [DBModel("double")]
        [ResultOutput("double")]
        [Description("Rauheitsbeiwert nach Manning-Strickler für das Hauptgerinne")]
        [Evdania.Business.Framework.EvdaniaMetaData("OffenesSonderprofilDO_NKanal", -1, true, false, false, false, false, -1, true)]
        public double? NKanal
        {
            get { return m_NKanal; }
            // Same shape as the NLinks setter, for the main channel; NKanalAnzeige is derived from
            // it in SyncNKanal.
            set
            {
                bool changed = false;
                if (value != m_NKanal)
                {
                    this.SetModified();
                    m_NKanal = value;
                    changed = true;
                } 
                if (changed) NotifyPropertyChangedStarted("NKanal");
                if (changed)
                { 
                    NotifyPropertyChanged("NKanal");
                    NotifyPropertyChangedFinished("NKanal");
                }
            }
        }
        /// <summary>
        /// Parameter der den Ansatz für den Reibungsverlustbeiwert angibt (false = Manning-Strickler, true = Prandt-Colebrook)
        /// </summary>
        [DBModel("bool")]
        [ResultOutput("bool")]
        [Description("Rauheitsansatz, true=Prandtl-Colebrook, false=Manning-Strickler")]
        [Evdania.Business.Framework.EvdaniaMetaData("OffenesSonderprofilDO_Rauigkeitsansatz", -1, false, true, true, false, false, -1, true)]
        public bool Rauigkeitsansatz
        {
            get { return m_Rauigkeitsansatz; }
            // The rule is re-checked on every assignment; per its condition, only false passes.
            set
            {
                bool changed = false;
                if (value != m_Rauigkeitsansatz)
                {
                    this.SetModified();
                    m_Rauigkeitsansatz = value;
                    changed = true;
                } 
                if (changed) NotifyPropertyChangedStarted("Rauigkeitsansatz");
                ruleOffenesSonderprofilRauigkeitsansatz.IsValid(this); 
                if (changed)
                { 
                    NotifyPropertyChanged("Rauigkeitsansatz");
                    NotifyPropertyChangedFinished("Rauigkeitsansatz");
                }
            }
        }
        /// <summary>
        /// Rauheitsbeiwert für das linke Vorland
        /// </summary>
        [DBModel("double")]
        [ResultOutput("double")]
        [Description("Rauheitsbeiwert nach Manning-Strickler für das linke Vorland")]
        [Unit("(m^1/3)/s", "(m^1/3)/s", "Kst")]
        [Evdania.Business.Framework.EvdaniaMetaData("OffenesSonderprofilDO_NLinksAnzeige", 2, true, true, false, false, false, -1, true)]
        public double? NLinksAnzeige
        {
            get { return m_NLinksAnzeige; }
            // The displayed value is kept to two decimals before the comparison. For example, with
            // 30.00 stored, assigning 30.004 rounds to 30.0, counts as unchanged and raises no
            // notifications.
            set
            {
                bool changed = false;
                if (value.HasValue) { value = Math.Round(value.Value, 2); }
                if (value != m_NLinksAnzeige)
                {
                    this.SetModified();
                    // A null value is stored as null; Math.Round is only applied when a value is
                    // present.
                    if (value == null) { m_NLinksAnzeige = value; }
                    else { m_NLinksAnzeige = Math.Round(value.Value, 2); }
                    changed = true;
                } 
                if (changed) NotifyPropertyChangedStarted("NLinksAnzeige");
                // Runs the lower-bound check and CheckNKanalLinks, whether or not the value
                // changed.
                ruleOffenesSonderprofilNLinksAnzeige.IsValid(this); 
                if (changed)
                { 
                    NotifyPropertyChanged("NLinksAnzeige");
                    NotifyPropertyChangedFinished("NLinksAnzeige");
                }
            }
        }

        /// <summary>
        /// Rauheitsbeiwert für das Hauptgerinne
        /// </summary>
        [DBModel("double")]
        [ResultOutput("double")]
        [Description("Rauheitsbeiwert nach Manning-Strickler für das Hauptgerinne")]
        [Unit("(m^1/3)/s", "(m^1/3)/s", "Kst")]
        [Evdania.Business.Framework.EvdaniaMetaData("OffenesSonderprofilDO_NKanalAnzeige", 2, true, true, false, false, false, -1, true)]
        public double? NKanalAnzeige
        {
            get { return m_NKanalAnzeige; }
            // Same rounding-before-compare sequence as NLinksAnzeige. A value assigned by
            // SyncNKanal, for example 1/0.035 = 28.5714..., is stored as 28.57.
            set
            {
                bool changed = false;
                if (value.HasValue) { value = Math.Round(value.Value, 2); }
                if (value != m_NKanalAnzeige)
                {
                    this.SetModified();
                    if (value == null) { m_NKanalAnzeige = value; }
                    else { m_NKanalAnzeige = Math.Round(value.Value, 2); }
                    changed = true;
                } 
                if (changed) NotifyPropertyChangedStarted("NKanalAnzeige");
                ruleOffenesSonderprofilNKanalAnzeige.IsValid(this); 
                if (changed)
                { 
                    NotifyPropertyChanged("NKanalAnzeige");
                    NotifyPropertyChangedFinished("NKanalAnzeige");
                }
            }
        }

        /// <summary>
        /// Rauheitsbeiwert für das rechte Vorland
        /// </summary>
        [DBModel("double")]
        [ResultOutput("double")]
        [Description("Rauheitsbeiwert  nach Manning-Strickler für das rechte Vorland")]
        [Unit("(m^1/3)/s", "(m^1/3)/s", "Kst")]
        [Evdania.Business.Framework.EvdaniaMetaData("OffenesSonderprofilDO_NRechtsAnzeige", 2, true, true, false, false, false, -1, true)]
        public double? NRechtsAnzeige
        {
            get { return m_NRechtsAnzeige; }
            // Same rounding-before-compare sequence as NLinksAnzeige, validated by the
            // right-foreland rule.
            set
            {
                bool changed = false;
                if (value.HasValue) { value = Math.Round(value.Value, 2); }
                if (value != m_NRechtsAnzeige)
                {
                    this.SetModified();
                    if (value == null) { m_NRechtsAnzeige = value; }
                    else { m_NRechtsAnzeige = Math.Round(value.Value, 2); }
                    changed = true;
                } 
                if (changed) NotifyPropertyChangedStarted("NRechtsAnzeige");
                ruleOffenesSonderprofilNRechtsAnzeige.IsValid(this); 
                if (changed)
                { 
                    NotifyPropertyChanged("NRechtsAnzeige");
                    NotifyPropertyChangedFinished("NRechtsAnzeige");
                }
            }
        }

        #endregion

        #region DO-Methoden für die Ergebnisdatenbank

        /// <summary>
        /// Returns 0 as the help identifier for this type.
        /// </summary>
        public override int GetHelpId()
        {
            return 0;
        }

        /// <summary>
        /// Enables output of this object to the result database.
        /// </summary>
        protected override bool ResultOutput
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Standard Namen für die Ergebnisdatenbank, undefiniert auch möglich
        /// gibt den Datenbanktabellennamen an
        /// </summary>
        protected override string ResultTable
        {
            // The result table name matches the name given in the class-level DBModel and
            // ResultOutput attributes.
            get { return "OffenesSonderprofil"; }
        }

        /// <summary>
        /// überschreibt die Befehle die die Datenbank verwendet für die Ergebnisdatenbank
        /// </summary>
        /// <param name="command"></param>
        private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
        {
            // Every parameter named here must already be defined on the command that is passed in.
            // The values are read through the properties, so the stored values are what get
            // written.
            command.Parameters["@UebergangLinks"].Value = UebergangLinks;
            command.Parameters["@UebergangRechts"].Value = UebergangRechts;
            command.Parameters["@NLinks"].Value = NLinks;
            command.Parameters["@NRechts"].Value = NRechts;
            command.Parameters["@NKanal"].Value = NKanal;
            command.Parameters["@Rauigkeitsansatz"].Value = Rauigkeitsansatz;
            command.Parameters["@NLinksAnzeige"].Value = NLinksAnzeige;
            command.Parameters["@NKanalAnzeige"].Value = NKanalAnzeige;
            command.Parameters["@NRechtsAnzeige"].Value = NRechtsAnzeige;
            command.Parameters["@Geschlossen"].Value = Geschlossen;
            command.Parameters["@Normiert"].Value = Normiert;
            command.Parameters["@Kurzbezeichnung"].Value = Kurzbezeichnung;
            command.Parameters["@Langbezeichnung"].Value = Langbezeichnung;
            command.Parameters["@Profilhoehe"].Value = Profilhoehe;
            command.Parameters["@Profilbreite"].Value = Profilbreite;
            command.Parameters["@MaxProfilHoehe"].Value = MaxProfilHoehe;
            // The picture and the real profile are stored as binary data through BLOBConverter.
            command.Parameters["@Profilbild"].Value = BLOBConverter.ToBLOB(Profilbild);
            command.Parameters["@Realprofil"].Value = BLOBConverter.ToBLOB(Realprofil);
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            // The conversion receives the command, so the date representation can be chosen for
            // that command's provider.
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // @Original_Id is optional: it is filled with the current Id only when the command
            // defines it. Commands without it are executed without error.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = Id;
            }
            // Runs the command once with all parameters set; the returned row count is not used.
            command.ExecuteNonQuery();
        } 

        /// <summary>
        /// Überschreibt die Eigenschaft aus den EvdaniaPropertyAttributes ob Tabelle zur Ausgabe kommt
        /// </summary>
        protected override bool ModelOutput
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// überschreibt die Befehle die die Datenbank verwendet für ein Stammdaten
        /// </summary>
        /// <param name="command"></param>
        private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
        {
            // The master-data set writes the same values as the result set plus AlteHE6Werte,
            // Color, ColorIndex and ColorLayerName. A command given to this method must define
            // those additional parameters as well.
            command.Parameters["@UebergangLinks"].Value = UebergangLinks;
            command.Parameters["@UebergangRechts"].Value = UebergangRechts;
            command.Parameters["@NLinks"].Value = NLinks;
            command.Parameters["@NRechts"].Value = NRechts;
            command.Parameters["@NKanal"].Value = NKanal;
            command.Parameters["@Rauigkeitsansatz"].Value = Rauigkeitsansatz;
            command.Parameters["@NLinksAnzeige"].Value = NLinksAnzeige;
            command.Parameters["@NKanalAnzeige"].Value = NKanalAnzeige;
            command.Parameters["@NRechtsAnzeige"].Value = NRechtsAnzeige;
            command.Parameters["@Geschlossen"].Value = Geschlossen;
            command.Parameters["@Normiert"].Value = Normiert;
            command.Parameters["@Kurzbezeichnung"].Value = Kurzbezeichnung;
            command.Parameters["@Langbezeichnung"].Value = Langbezeichnung;
            command.Parameters["@Profilhoehe"].Value = Profilhoehe;
            command.Parameters["@Profilbreite"].Value = Profilbreite;
            command.Parameters["@AlteHE6Werte"].Value = AlteHE6Werte;
            command.Parameters["@MaxProfilHoehe"].Value = MaxProfilHoehe;
            command.Parameters["@Profilbild"].Value = BLOBConverter.ToBLOB(Profilbild);
            command.Parameters["@Realprofil"].Value = BLOBConverter.ToBLOB(Realprofil);
            command.Parameters["@Color"].Value = Color;
            command.Parameters["@ColorIndex"].Value = ColorIndex;
            command.Parameters["@ColorLayerName"].Value = ColorLayerName;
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

        /// <summary>
        /// kopiert die Daten aller Attribute in die entsprechenden Backup Attribute
        /// </summary>
        protected override void Copy2Old()
        { 
            // Copies the fields directly, bypassing the setters, so taking the snapshot raises no
            // notifications and runs no validation. Id and LastModified are not part of the
            // snapshot.
            m_UebergangLinksOld = m_UebergangLinks;
            m_UebergangRechtsOld = m_UebergangRechts;
            m_NLinksOld = m_NLinks;
            m_NRechtsOld = m_NRechts;
            m_NKanalOld = m_NKanal;
            m_RauigkeitsansatzOld = m_Rauigkeitsansatz;
            m_NLinksAnzeigeOld = m_NLinksAnzeige;
            m_NKanalAnzeigeOld = m_NKanalAnzeige;
            m_NRechtsAnzeigeOld = m_NRechtsAnzeige;
            m_GeschlossenOld = m_Geschlossen;
            m_NormiertOld = m_Normiert;
            m_KurzbezeichnungOld = m_Kurzbezeichnung;
            m_LangbezeichnungOld = m_Langbezeichnung;
            m_ProfilhoeheOld = m_Profilhoehe;
            m_ProfilbreiteOld = m_Profilbreite;
            m_AlteHE6WerteOld = m_AlteHE6Werte;
            m_MaxProfilHoeheOld = m_MaxProfilHoehe;
            m_ProfilbildOld = m_Profilbild;
            m_RealprofilOld = m_Realprofil;
            m_ColorOld = m_Color;
            m_ColorIndexOld = m_ColorIndex;
            m_ColorLayerNameOld = m_ColorLayerName;
            m_NameOld = m_Name;
            m_KommentarOld = m_Kommentar;
        }
        /// <summary>
        /// überschreibt die Werte aus den Backup Attributen in die andere
        /// </summary>
        protected override void CopyFromOld()
        {
            // Restores through the property setters, so each value that differs from the current
            // one marks the object modified, runs its rule and raises notifications. A restore can
            // therefore set off the same follow-up work as a user edit.
            UebergangLinks = m_UebergangLinksOld;
            UebergangRechts = m_UebergangRechtsOld;
            NLinks = m_NLinksOld;
            NRechts = m_NRechtsOld;
            NKanal = m_NKanalOld;
            Rauigkeitsansatz = m_RauigkeitsansatzOld;
            NLinksAnzeige = m_NLinksAnzeigeOld;
            NKanalAnzeige = m_NKanalAnzeigeOld;
            NRechtsAnzeige = m_NRechtsAnzeigeOld;
            Geschlossen = m_GeschlossenOld;
            Normiert = m_NormiertOld;
            Kurzbezeichnung = m_KurzbezeichnungOld;
            Langbezeichnung = m_LangbezeichnungOld;
            Profilhoehe = m_ProfilhoeheOld;
            Profilbreite = m_ProfilbreiteOld;
            AlteHE6Werte = m_AlteHE6WerteOld;
            MaxProfilHoehe = m_MaxProfilHoeheOld;
            Profilbild = m_ProfilbildOld;
            Realprofil = m_RealprofilOld;
            Color = m_ColorOld;
            ColorIndex = m_ColorIndexOld;
            ColorLayerName = m_ColorLayerNameOld;
            Name = m_NameOld;
            Kommentar = m_KommentarOld;
        }
        /// <summary>
        /// führt ein Datenbank Kommando in Abhängigkeit vom Attributtyp aus
        /// </summary>
        /// <typeparam name="DBAttributeTyp"></typeparam>
        /// <param name="command"></param>
        protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
        {
            // Dispatches on the attribute type argument: ResultOutputAttribute selects the result
            // parameter set, and any other type falls through to the master-data set.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
            {
                ExecuteDbCommandResult(command);
                return;
            }
            ExecuteDbCommandStamm(command);
        }
        #endregion

         #region Standardvalidierungsmethoden

        /// <summary>
        /// Führt für alle <see cref="ValidationRule"/>  der Instanz die Standardvalidierungen <see cref="ValidationRule.IsValid"/> durch. 
        /// Es wird empfohlen die Methode im Constructor der Klasse aufzurufen um eine initiale Validierung der Instanz durchzuführen zu können.
        /// </summary>
        /// <returns></returns>
        public override bool Validate()
        {
            // Uses &= rather than &&, so every rule runs and records its result even after an
            // earlier one has failed. The return value is true only if the base validation and all
            // seven rules pass.
            bool retValue = base.Validate();
            retValue &= ruleOffenesSonderprofilUebergangLinks.IsValid(this); 
            retValue &= ruleOffenesSonderprofilUebergangRechts.IsValid(this); 
            retValue &= ruleOffenesSonderprofilRauigkeitsansatz.IsValid(this); 
            retValue &= ruleOffenesSonderprofilNLinksAnzeige.IsValid(this); 
            retValue &= ruleOffenesSonderprofilNKanalAnzeige.IsValid(this); 
            retValue &= ruleOffenesSonderprofilNRechtsAnzeige.IsValid(this); 
            retValue &= ruleOffenesSonderprofil.IsValid(this); 
            return retValue;
        }
        #endregion

        /// <summary>
        /// prüft die Datenfelder für die Datenstrukturklasse
        /// </summary>
        public override bool ValidateClass()
        {
            // Runs only the base class check and the class-level rule, skipping the per-property
            // rules that Validate also runs.
            bool retValue = base.ValidateClass();
            retValue &= ruleOffenesSonderprofil.IsValid(this);
            return retValue;
        }
                /// <summary>
        /// Konvertierung des kompoundierten SWMM-Sonderprofiles in ein He6 Profil
        /// </summary>
        /// <returns></returns>
        public He6Profil SWMM2Extran()
        {
            // Builds a 26-row He6Profil (rows 0 to 25) by stepping the depth in 25 equal
            // increments up to Profilhoehe. At each depth it interpolates the width from Tabelle,
            // treating Key as depth and Value as width, and accumulates area and hydraulic radius.
            // With Normiert set, each column is divided by its maximum at the end.
            He6Profil profil 
                = new He6Profil();
            // The increment is computed in float. For example, a Profilhoehe of 2.5 gives a step
            // of 0.1, so rows 1 to 25 cover depths 0.1 to 2.5.
            float step = (float)Profilhoehe / 25;
            // Initialfall für Wasserstand = 0 ; gleich Gerinneuntergang
            profil.Oberflaechenbreite[0] = 0.0001;
            profil.Querschnittsflaeche[0] = 0.0001;
            profil.HydraulischerRadius[0] = 0;
            // Running maxima, starting at the row-0 values; they are only used for the
            // normalisation at the end.
            double maxB = profil.Oberflaechenbreite[0];
            double maxA = profil.Querschnittsflaeche[0];
            double maxHR = profil.HydraulischerRadius[0];
            // Search position in Tabelle, carried from one depth to the next because the depths
            // only increase. Starting at 1 guarantees that Tabelle[j - 1] exists.
            int startpunkt = 1;
            // The wetted perimeter is summed over all depth steps.
            double _maxB = profil.Oberflaechenbreite[0];
            for (int i = 1; i < 26; i++)
            {
              // The depth is cast to float, so for example 3 * 0.1 yields 0.3 only to float
              // precision.
              double h = (float)(i * step);
                // If no Key from startpunkt onward reaches h, the loop ends without writing row i
                // and without growing _maxB, and startpunkt stays where it was.
                for (int j = startpunkt; j < Tabelle.Count; j++)
                {
                    
                    // The first Key that is at least h marks the upper end of the table segment
                    // that contains this depth.
                    if (h <= Tabelle[j].Key)
                    {
                        //Interpolation des Wasserstandes
                        double h1 = Tabelle[j - 1].Key;
                        double b1 = Tabelle[j - 1].Value;
                        double h2 = Tabelle[j].Key;
                        double b2 = Tabelle[j].Value;
                        // The width of the previous depth row, used for both the trapezoid and the
                        // slanted side length.
                        double b1_1 = profil.Oberflaechenbreite[i - 1];

                        // Linear interpolation within the segment. For example, rows (1.0, 2.0)
                        // and (2.0, 6.0) at h = 1.5 give 2 + 0.5 * 4 / 1 = 4.
                        double b = profil.Oberflaechenbreite[i]
                           = b1 + (h - h1) * (b2 - b1) / (h2 - h1);

                        // Trapezoid strip between the previous and the current width. For example,
                        // step 0.1 with widths 3.8 and 4 adds 0.1 * 7.8 / 2 = 0.39 to the area.
                        profil.Querschnittsflaeche[i] = profil.Querschnittsflaeche[i - 1] + step * (b + b1_1) / 2;
                        // Adds the slanted length between the two width ends over one step. For
                        // widths 3.8 and 4 with step 0.1 this adds sqrt(0.01 + 0.04) ≈ 0.2236.
                        _maxB += Math.Sqrt(Math.Pow(step, 2) + Math.Pow(b - b1_1, 2));
                        // At the top row, the width itself is added to the accumulated length as
                        // well.
                        if (i == 25) { _maxB += b; }
                        // Hydraulic radius is the area so far divided by the length accumulated so
                        // far, including all earlier steps.
                        profil.HydraulischerRadius[i] = profil.Querschnittsflaeche[i] / _maxB;

                        // The width maximum includes both table widths of the bracketing segment,
                        // not just the interpolated one. Normalised widths are therefore relative
                        // to the widest table value of any segment that was used.
                        maxB = Math.Max(Math.Max(Math.Max(maxB, b1), b2), b);
                        maxA = Math.Max(maxA, profil.Querschnittsflaeche[i]);
                        maxHR = Math.Max(maxHR, profil.HydraulischerRadius[i]);

                        // The next depth resumes the search at this same segment, since a slightly
                        // larger h may still fall inside it.
                        startpunkt = j;
                        break;
                    }
                }
            }
            // With Normiert set, all 26 rows of each column are divided by that column's maximum.
            // For example, widths 2, 3 and 4 with maxB 4 become 0.5, 0.75 and 1; row 0's hydraulic
            // radius stays 0.
            if (Normiert)
            {
                for (int i = 0; i < 26; i++)
                {
                    profil.Oberflaechenbreite[i] /= maxB;
                    profil.Querschnittsflaeche[i] /= maxA;
                    profil.HydraulischerRadius[i] /= maxHR;
                }
            }

            return profil;
        }

        /// <summary>
        /// Prüft die Korrektheit der Rauheitswerte in Bezug auf den Rauheitsansatz
        /// </summary>
        /// <returns></returns>
        public bool CheckRauigkeit()
        {
            return true; 
        }
        /// <summary>
        /// Prüft die Grenzen des Kanal Rauheitswertes (5 bis 120 m^(1/3)/s)
        /// </summary>
        /// <returns></returns>
        public bool CheckRauigkeitGroesse()
        {
            // Each displayed roughness value is checked only when present, and the bounds are
            // inclusive. For example, 5 and 120 pass, while 4.99 and 120.01 fail; null values are
            // skipped.
            if (NLinksAnzeige.HasValue)
            {
                if (NLinksAnzeige.Value < 5 || NLinksAnzeige.Value > 120)
                {
                    return false;
                }
            }
            if (NKanalAnzeige.HasValue)
            {
                if (NKanalAnzeige.Value < 5 || NKanalAnzeige.Value > 120)
                {
                    return false;
                }
            }
            if (NRechtsAnzeige.HasValue)
            {
                if (NRechtsAnzeige.Value < 5 || NRechtsAnzeige.Value > 120)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Prüft ob der Gefällsbeiwert im Kanal belegt ist
        /// </summary>
        /// <returns></returns>
        public bool CheckNKanal()
        {
            // Fails only when NKanal is null; its value is checked elsewhere through
            // NKanalAnzeige.
            if (NKanal == null)
            { return false; }
            return true;
        }
        /// <summary>
        /// Prüft ob der Gefällsbeiwert im linken Vorland belegt ist
        /// </summary>
        /// <returns></returns>
        public bool CheckNKanalLinks()
        {
            // Keys and the transition are compared after rounding to 4 decimals. For example, a
            // Key of 0.0 and a transition of 0.00004 both round to 0.0000 and count as equal.
            int round = 4;
            if (UebergangLinks != null && Tabelle!=null && Tabelle.Count>0)
            {
                if (Tabelle.Count == 0)
                { return false; }
                // When the left transition sits on the first table Key, NLinks may stay null.
                // Otherwise NLinks must be set. The check also passes when the transition is null
                // or the table is null or empty.
                if (Math.Round(Tabelle[0].Key, round) != Math.Round(UebergangLinks.Value, round))
                {
                    if (NLinks == null)
                    { return false; }
                }
            }
            return true;
        }
        /// <summary>
        /// Prüft ob der Gefällsbeiwert im rechten Vorland belegt ist
        /// </summary>
        /// <returns></returns>
        public bool CheckNKanalRechts()
        {
            int round = 4;
            if (UebergangRechts != null && Tabelle != null && Tabelle.Count > 0)
            {
                if (Tabelle.Count == 0)
                { return false; }
                // Mirror of CheckNKanalLinks on the last table Key: NRechts is only required when
                // the right transition differs from it at 4 decimals.
                if (Math.Round(Tabelle[Tabelle.Count - 1].Key, round) != Math.Round(UebergangRechts.Value, round))
                {
                    if (NRechts == null)
                    { return false; }
                }
            }
            return true;
        }
        public bool CheckVorlandGrenzen()
        {
            return true;
        }
        /// <summary>
        /// Prüft die Korrektheit der Profilbreitenwerte (X-Koordinaten der Knotenpunkte, muss grades ansteigend sein vom kleinen zum großen hin)
        /// </summary>
        /// <returns></returns>
        public bool CheckProfilbreiten()
        {
            // A null table fails. An empty table or a single row has no pairs to compare and
            // passes.
            if (Tabelle == null)
            { return false; }
            // Compares each neighbouring pair of Keys. Equal neighbours are allowed, so the Keys
            // must be non-decreasing, not strictly increasing.
            for (int i = 0; i < Tabelle.Count - 1; i++)
            {
                if (Tabelle[i].Key > Tabelle[i + 1].Key)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Prüft ob nicht weniger als die notwendigen Tabellenwerte
        /// </summary>
        /// <returns></returns>
        public bool CheckAnzahlStuetzstellen()
        {
            // Requires at least 3 rows; a null table fails too.
            if (Tabelle == null)
            { return false; }
            if (Tabelle.Count < 3)
            { return false; }
            return true;
        }
        /// <summary>
        /// Prüft ob Übergangswerte grob in der Abfolge bedacht werden
        /// </summary>
        /// <returns></returns>
        public bool CheckUebergaenge()
        {
            if (Tabelle == null)
            { return false; }
            // Start values are chosen so that the first row sets both min and max. With an empty
            // table they stay at the extremes, so any non-null transition then fails the range
            // test.
            double max = double.MinValue; 
            double min = double.MaxValue;
            for (int i = 0; i < Tabelle.Count ; i++)
            {
                max = Math.Max(Tabelle[i].Key, max);
                min = Math.Min(Tabelle[i].Key, min);
            }
            if (UebergangLinks != null)
            {
                // Each non-null transition must lie within the Key range, bounds included. For
                // example, with Keys spanning 0 to 10, a transition of 10 passes and 10.5 fails;
                // null transitions are not checked.
                if (min > UebergangLinks.Value || max < UebergangLinks.Value)
                { return false; }
            }
            if (UebergangRechts != null)
            {
                if (min > UebergangRechts.Value || max < UebergangRechts.Value)
                { return false; }
            }
            return true;
        }
        /// <summary>
        /// Prüft ob die Übergangswerte direkt die X-Koordinaten von existierenden Tabellenpunkten darstellen
        /// </summary>
        /// <returns></returns>
        private bool CheckUbergangRechtsPunkt()
        {
            // Passes when the transition or the table is null; otherwise some Key must equal
            // UebergangRechts at 4 decimals.
            bool found = false;
            int round = 4;
            if (UebergangRechts != null && Tabelle != null)
            {
                for (int i =0; i<Tabelle.Count;i++)
                {
                    // The loop runs over all rows even after a match; the result is the same.
                    if (Math.Round(Tabelle[i].Key, round) == Math.Round(UebergangRechts.Value,round))
                    { found = true; }
                }
                if (!found) { return false; }
            }
            return true;
        }
        /// <summary>
        /// Left-side twin of CheckUbergangRechtsPunkt, used by the UebergangLinks rule.
        /// </summary>
        private bool CheckUbergangLinksPunkt()
        {
            bool found = false;
            int round = 4;
            if (UebergangLinks != null && Tabelle != null)
            {
                for (int i = 0; i < Tabelle.Count; i++)
                {
                    if (Math.Round(Tabelle[i].Key, round) == Math.Round(UebergangLinks.Value, round))
                    { found = true; }
                }
                if (!found) { return false; }
            }
            return true;
        }

        /// <summary>
        /// Prüft die Reihenfolge der Übergangsknoten (linker vor rechtem in der X-Koordinate)
        /// </summary>
        /// <returns></returns>
        public bool CheckUebergangOrder()
        {
            // Fails only when both transitions are set and left is greater than right; equal
            // values pass.
            if (UebergangLinks != null)
            {
                if (UebergangRechts != null)
                {
                    if (UebergangLinks.Value > UebergangRechts.Value)
                    { return false; }
                }
            }
            return true;
        }
        /// <summary>
        /// Prüft ob die Form des Gerinvees zum Ausschnitt passt
        /// </summary>
        /// <returns></returns>
        public bool CheckGerinneForm()
        {
            // A null table or one with fewer than 3 rows passes. Otherwise the width may not grow
            // from the first to the second row, nor shrink from the second-to-last to the last
            // row. For example, Values 5, 3, 3, 5 pass, while 2, 3, ... fails at the start.
            if (Tabelle != null)
            {
                if (Tabelle.Count < 3) { return true; }
                if (Tabelle[0].Value < Tabelle[1].Value)
                { return false; }
                if (Tabelle[Tabelle.Count - 2].Value > Tabelle[Tabelle.Count - 1].Value)
                { return false; }
            }
            return true;
        }

        /// <summary>
        /// Runs after the base handling and maps each property name to its follow-up work. A
        /// property that matches none of the conditions gets only the base handling.
        /// </summary>
        protected override void InternalPropertyChanged(string property)
        {
            base.InternalPropertyChanged(property);
            // A change to either side of a roughness pair triggers the matching sync, which then
            // derives the other side as the reciprocal.
            if (property == "NKanal" || property == "NKanalAnzeige")
            {
                SyncNKanal(property);
            }
            if (property == "NLinks" || property == "NLinksAnzeige")
            {
                SyncNLinks(property);
            }
            if (property == "NRechts" || property == "NRechtsAnzeige")
            {
                SyncNRechts(property);
            }
            // DataHasChanged is only called for the three roughness values and the two
            // transitions. The ...Anzeige names and Rauigkeitsansatz do not call it directly here.
            if (property == "NRechts" || property == "NLinks" || property == "NKanal" || 
                property == "UebergangLinks" || property == "UebergangRechts")
            {
                DataHasChanged();
            }
        }

        /// <summary>
        /// Re-entry guard for SyncNKanal; it is true only while a sync for the main-channel pair is
        /// running.
        /// </summary>
        private bool bOnSyncNKanal = false;
        private void SyncNKanal(string property)
        {
            if (!bOnSyncNKanal)
            {
                try
                {
                    // The flag is set before the partner is written. If that assignment leads back
                    // into this method, the nested call returns without writing, so the rounded
                    // 28.57 is not turned back into an NKanal of 0.035002 in place of 0.035. The
                    // finally block clears the flag even when a setter throws.
                    bOnSyncNKanal = true;
                    if (property == "NKanal")
                    {
                        // The direction follows the changed property. Null maps to null and 0 maps
                        // to 0 instead of dividing by zero. For example, NKanal 0.035 yields 1 /
                        // 0.035 = 28.5714..., which the NKanalAnzeige setter stores as 28.57.
                        NKanalAnzeige = NKanal != null ? (NKanal == 0 ? 0 : 1 / NKanal.Value) : null;
                    }
                    else
                    {
                        NKanal = NKanalAnzeige != null ? (NKanalAnzeige == 0 ? 0 : 1 / NKanalAnzeige.Value) : null;
                    }
                }
                finally
                {
                    bOnSyncNKanal = false;
                }
            }
        }

        /// <summary>
        /// Re-entry guard for the left-foreland pair; it works like the one for SyncNKanal.
        /// </summary>
        private bool bOnSyncNLinks = false;
        private void SyncNLinks(string property)
        {
            if (!bOnSyncNLinks)
            {
                try
                {
                    bOnSyncNLinks = true;
                    if (property == "NLinks")
                    {
                        // Same reciprocal mapping as SyncNKanal, between NLinks and NLinksAnzeige.
                        // For example, NLinksAnzeige 25 gives NLinks = 1 / 25 = 0.04.
                        NLinksAnzeige = NLinks != null ? (NLinks == 0 ? 0 : 1 / NLinks.Value) : null;
                    }
                    else
                    {
                        NLinks = NLinksAnzeige != null ? (NLinksAnzeige == 0 ? 0 : 1 / NLinksAnzeige.Value) : null;
                    }
                }
                finally
                {
                    bOnSyncNLinks = false;
                }
            }
        }

        /// <summary>
        /// Re-entry guard for the right-foreland pair; it works like the one for SyncNKanal.
        /// </summary>
        private bool bOnSyncNRechts = false;
        private void SyncNRechts(string property)
        {
            if (!bOnSyncNRechts)
            {
                try
                {
                    bOnSyncNRechts = true;
                    if (property == "NRechts")
                    {
                        // Same reciprocal mapping as SyncNKanal, between NRechts and
                        // NRechtsAnzeige, with null and 0 passed through unchanged.
                        NRechtsAnzeige = NRechts != null ? (NRechts == 0 ? 0 : 1 / NRechts.Value) : null;
                    }
                    else
                    {
                        NRechts = NRechtsAnzeige != null ? (NRechtsAnzeige == 0 ? 0 : 1 / NRechtsAnzeige.Value) : null;
                    }
                }
                finally
                {
                    bOnSyncNRechts = false;
                }
            }
        }
}
}
