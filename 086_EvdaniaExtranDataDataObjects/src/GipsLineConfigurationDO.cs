/*
 * Holds one row of the GipsLineConfiguration table as an editable business object: display
 * settings for line objects such as flow-direction and incline arrows, profile width and scaling,
 * layer names, decimal places and colour index, on top of the fields inherited from
 * GipsObjectConfigurationDO. Every property setter follows the same sequence: change test,
 * SetModified, NotifyPropertyChangedStarted, optional reference sync and validation, then
 * NotifyPropertyChanged and NotifyPropertyChangedFinished. Arrow and layer settings are kept
 * twice, as a name string and as a resolved object, and the setters and CheckReferences keep the
 * two in step. Each persisted field has an Old twin that Copy2Old fills and CopyFromOld writes
 * back through the setters. ExecuteDbCommand sends result-output commands to an empty handler and
 * all others to ExecuteDbCommandStamm, which fills the named parameters and executes the command.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;

using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Gips.Interface;


namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// Arbeitsobjekt für die GipsLineConfiguration-Tabelle 
	/// </summary>
	[Serializable]
	[Description("")]
	[DBModel("GipsLineConfiguration", editable: true)]
	public class GipsLineConfigurationDO : GipsObjectConfigurationDO, IGipsLineConfiguration
	{
		#region Integer Attribute

		/// <summary>
		/// Display options as a raw short; it starts at 0 and no validation rule restricts its
		/// range.
		/// </summary>
		protected short m_Type;
		/// <summary>
		/// Each ...Old field holds the value captured by Copy2Old so that CopyFromOld can restore
		/// it; in this class the Old fields are read nowhere else.
		/// </summary>
		protected short m_TypeOld;

		/// <summary>
		/// Name of the arrow configuration for the flow-direction arrow; m_FlowDirectionArrowRef
		/// holds the object that name resolves to, and both are written to the database.
		/// </summary>
		protected String m_FlowDirectionArrow;
		protected String m_FlowDirectionArrowOld;

		#region Validation
		/// <summary>
		/// Resolved object for the name above, set from the name by SetReferenceName or, in the
		/// other direction, by the FlowDirectionArrowRef setter through SetReference.
		/// </summary>
		private GipsArrowConfigurationDO m_FlowDirectionArrowRef;
		/// <summary>
		/// The lambda reads the static field it is being assigned to; this works because the lambda
		/// runs only when the rule is evaluated, after initialisation. The integer argument is the
		/// hash of the rule's own name, and the last argument names the property the result is
		/// reported on.
		/// </summary>
		public static ValidationRule<GipsLineConfigurationDO> ruleGipsLineConfigurationFlowDirectionArrowRef = new ValidationRule<GipsLineConfigurationDO>(entity => ruleGipsLineConfigurationFlowDirectionArrowRef.Validate(entity, entity.m_FlowDirectionArrowRef), new CheckElement[] { new CheckReference { Reference = "FlowDirectionArrow", Typ = ValidationType.Error, Optional = true, Category = "", ErrorNumber = "" } }, "ruleGipsLineConfigurationFlowDirectionArrowRef".GetHashCode(), "FlowDirectionArrow");
		#endregion

		protected String m_InclineArrow;
		protected String m_InclineArrowOld;

		#region Validation
		/// <summary>
		/// Resolved arrow object for m_InclineArrow, kept in step with the name the same way as the
		/// flow-direction pair.
		/// </summary>
		private GipsArrowConfigurationDO m_InclineArrowRef;
		/// <summary>
		/// Same optional reference check as for the flow-direction arrow, here filed under the Gips
		/// category.
		/// </summary>
		public static ValidationRule<GipsLineConfigurationDO> ruleGipsLineConfigurationInclineArrowRef = new ValidationRule<GipsLineConfigurationDO>(entity => ruleGipsLineConfigurationInclineArrowRef.Validate(entity, entity.m_InclineArrowRef), new CheckElement[] { new CheckReference { Reference = "InclineArrow", Typ = ValidationType.Error, Optional = true, Category = "Gips", ErrorNumber = "" } }, "ruleGipsLineConfigurationInclineArrowRef".GetHashCode(), "InclineArrow");
		#endregion

		/// <summary>
		/// Layer name for the flow-direction arrow; it is limited to 255 characters by the length
		/// rule below and also resolved to a GipsLayerDO.
		/// </summary>
		protected String m_LayerFlowDirectionArrow;
		protected String m_LayerFlowDirectionArrowOld;

		#region Validation
		/// <summary>
		/// The length rule reads the public property, so it sees the string as the setter stored
		/// it, after any trimming of trailing whitespace.
		/// </summary>
		public static ValidationRule<GipsLineConfigurationDO> ruleGipsLineConfigurationLayerFlowDirectionArrow = new ValidationRule<GipsLineConfigurationDO>(entity => ruleGipsLineConfigurationLayerFlowDirectionArrow.Validate(entity, entity.LayerFlowDirectionArrow), new CheckElement[] { new CheckLength { Typ = ValidationType.Error, Category = "Gips", Laenge = 255 } }, "ruleGipsLineConfigurationLayerFlowDirectionArrow".GetHashCode(), "LayerFlowDirectionArrow");
		#endregion

		#region Validation
		/// <summary>
		/// Resolved layer object; besides being written as an Id, it is one of the layers Delete
		/// passes to DeleteLayer.
		/// </summary>
		private GipsLayerDO m_LayerFlowDirectionArrowRef;
		public static ValidationRule<GipsLineConfigurationDO> ruleGipsLineConfigurationLayerFlowDirectionArrowRef = new ValidationRule<GipsLineConfigurationDO>(entity => ruleGipsLineConfigurationLayerFlowDirectionArrowRef.Validate(entity, entity.m_LayerFlowDirectionArrowRef), new CheckElement[] { new CheckReference { Reference = "LayerFlowDirectionArrow", Typ = ValidationType.Error, Optional = true, Category = "Gips", ErrorNumber = "" } }, "ruleGipsLineConfigurationLayerFlowDirectionArrowRef".GetHashCode(), "LayerFlowDirectionArrow");
		#endregion

		/// <summary>
		/// Layer name for the incline arrow, with the same 255-character length rule and optional
		/// reference rule as the flow-direction layer.
		/// </summary>
		protected String m_LayerInclineArrow;
		protected String m_LayerInclineArrowOld;

		#region Validation
		public static ValidationRule<GipsLineConfigurationDO> ruleGipsLineConfigurationLayerInclineArrow = new ValidationRule<GipsLineConfigurationDO>(entity => ruleGipsLineConfigurationLayerInclineArrow.Validate(entity, entity.LayerInclineArrow), new CheckElement[] { new CheckLength { Typ = ValidationType.Error, Category = "Gips", Laenge = 255 } }, "ruleGipsLineConfigurationLayerInclineArrow".GetHashCode(), "LayerInclineArrow");
		#endregion

		#region Validation
		private GipsLayerDO m_LayerInclineArrowRef;
		public static ValidationRule<GipsLineConfigurationDO> ruleGipsLineConfigurationLayerInclineArrowRef = new ValidationRule<GipsLineConfigurationDO>(entity => ruleGipsLineConfigurationLayerInclineArrowRef.Validate(entity, entity.m_LayerInclineArrowRef), new CheckElement[] { new CheckReference { Reference = "LayerInclineArrow", Typ = ValidationType.Error, Optional = true, Category = "", ErrorNumber = "" } }, "ruleGipsLineConfigurationLayerInclineArrowRef".GetHashCode(), "LayerInclineArrow");
		#endregion

		/// <summary>
		/// Starts at 1; null is allowed and CheckFixeProfilBreite accepts it only while Profil is
		/// not fixeBreite.
		/// </summary>
		protected Double? m_FixeProfilBreite = new Double?(1);
		protected Double? m_FixeProfilBreiteOld;

		#region Validation
		/// <summary>
		/// Condition rule backed by CheckFixeProfilBreite; its error message is looked up by the
		/// resource key given to GetResourceString.
		/// </summary>
		public static ValidationRule<GipsLineConfigurationDO> ruleGipsLineConfigurationFixeProfilBreite = new ValidationRule<GipsLineConfigurationDO>(entity => ruleGipsLineConfigurationFixeProfilBreite.Validate(entity, entity.FixeProfilBreite), new CheckElement[] { new CheckCondition<GipsLineConfigurationDO>{Typ = ValidationType.Error, Category = "Gips", Condition = Me => Me.CheckFixeProfilBreite(), Message = GetResourceString("GipsLineConfigurationDO_FixeProfilBreite_ConditionValidator1")} }, "ruleGipsLineConfigurationFixeProfilBreite".GetHashCode(), "FixeProfilBreite");
		#endregion

		/// <summary>
		/// Starts as true; like the other initialised fields, this gives a newly created object its
		/// default display settings.
		/// </summary>
		protected Boolean m_SohlhoeheBedingung = true;
		protected Boolean m_SohlhoeheBedingungOld;

		protected EGipsGefaelleAngabe m_Gefaelleangabe;
		protected EGipsGefaelleAngabe m_GefaelleangabeOld;

		/// <summary>
		/// Decimal-place count, default 2; NachkommaGefaelle below defaults to 1. Neither has a
		/// range rule, so negative values are stored as given.
		/// </summary>
		protected Int16 m_NachkommaLaenge = 2;
		protected Int16 m_NachkommaLaengeOld;

		protected Int16 m_NachkommaGefaelle = 1;
		protected Int16 m_NachkommaGefaelleOld;

		/// <summary>
		/// Defaults to Profilbreite, so a null FixeProfilBreite passes validation until Profil is
		/// switched to fixeBreite.
		/// </summary>
		protected EShowProfile m_Profil = EShowProfile.Profilbreite;
		protected EShowProfile m_ProfilOld;

		/// <summary>
		/// Profile layer name, checked for length and resolved to m_LayerProfilRef.
		/// </summary>
		protected String m_LayerProfil;
		protected String m_LayerProfilOld;

		#region Validation
		public static ValidationRule<GipsLineConfigurationDO> ruleGipsLineConfigurationLayerProfil = new ValidationRule<GipsLineConfigurationDO>(entity => ruleGipsLineConfigurationLayerProfil.Validate(entity, entity.LayerProfil), new CheckElement[] { new CheckLength { Typ = ValidationType.Error, Category = "Gips", Laenge = 255 } }, "ruleGipsLineConfigurationLayerProfil".GetHashCode(), "LayerProfil");
		#endregion

		#region Validation
		private GipsLayerDO m_LayerProfilRef;
		public static ValidationRule<GipsLineConfigurationDO> ruleGipsLineConfigurationLayerProfilRef = new ValidationRule<GipsLineConfigurationDO>(entity => ruleGipsLineConfigurationLayerProfilRef.Validate(entity, entity.m_LayerProfilRef), new CheckElement[] { new CheckReference { Reference = "LayerProfil", Typ = ValidationType.Error, Optional = true, Category = "Gips", ErrorNumber = "" } }, "ruleGipsLineConfigurationLayerProfilRef".GetHashCode(), "LayerProfil");
		#endregion

		/// <summary>
		/// Layer name for the bottom height, checked for length and resolved to
		/// m_LayerSohlhoeheRef.
		/// </summary>
		protected String m_LayerSohlhoehe;
		protected String m_LayerSohlhoeheOld;

		#region Validation
		public static ValidationRule<GipsLineConfigurationDO> ruleGipsLineConfigurationLayerSohlhoehe = new ValidationRule<GipsLineConfigurationDO>(entity => ruleGipsLineConfigurationLayerSohlhoehe.Validate(entity, entity.LayerSohlhoehe), new CheckElement[] { new CheckLength { Typ = ValidationType.Error, Category = "Gips", Laenge = 255 } }, "ruleGipsLineConfigurationLayerSohlhoehe".GetHashCode(), "LayerSohlhoehe");
		#endregion

		#region Validation
		private GipsLayerDO m_LayerSohlhoeheRef;
		public static ValidationRule<GipsLineConfigurationDO> ruleGipsLineConfigurationLayerSohlhoeheRef = new ValidationRule<GipsLineConfigurationDO>(entity => ruleGipsLineConfigurationLayerSohlhoeheRef.Validate(entity, entity.m_LayerSohlhoeheRef), new CheckElement[] { new CheckReference { Reference = "LayerSohlhoehe", Typ = ValidationType.Error, Optional = true, Category = "Gips", ErrorNumber = "" } }, "ruleGipsLineConfigurationLayerSohlhoeheRef".GetHashCode(), "LayerSohlhoehe");
		#endregion

		/// <summary>
		/// Scale factor for the profile display, default 1. CheckFaktorProfilBreite replaces values
		/// below 0.000001 with 1, and FaktorProfilBreiteEff multiplies this field by
		/// GipsMassstab.Profil.
		/// </summary>
		protected Double m_FaktorProfilBreite = 1;
		protected Double m_FaktorProfilBreiteOld;

		#region Validation
		/// <summary>
		/// The condition never fails, because CheckFaktorProfilBreite replaces an out-of-range
		/// value instead of rejecting it.
		/// </summary>
		public static ValidationRule<GipsLineConfigurationDO> ruleGipsLineConfigurationFaktorProfilBreite = new ValidationRule<GipsLineConfigurationDO>(entity => ruleGipsLineConfigurationFaktorProfilBreite.Validate(entity, entity.FaktorProfilBreite), new CheckElement[] { new CheckCondition<GipsLineConfigurationDO>{Typ = ValidationType.Error, Condition = Me => Me.CheckFaktorProfilBreite(), Message = GetResourceString("GipsLineConfigurationDO_FaktorProfilBreite_ConditionValidator1")} }, "ruleGipsLineConfigurationFaktorProfilBreite".GetHashCode(), "FaktorProfilBreite");
		#endregion

		/// <summary>
		/// Line type scale, default 1; CheckLineTypeScale replaces values below 0.000001 the same
		/// way.
		/// </summary>
		protected Double m_LineTypeScale = 1;
		protected Double m_LineTypeScaleOld;

		#region Validation
		public static ValidationRule<GipsLineConfigurationDO> ruleGipsLineConfigurationLineTypeScale = new ValidationRule<GipsLineConfigurationDO>(entity => ruleGipsLineConfigurationLineTypeScale.Validate(entity, entity.LineTypeScale), new CheckElement[] { new CheckCondition<GipsLineConfigurationDO>{Typ = ValidationType.Error, Category = "Gips", Condition = Me => Me.CheckLineTypeScale(), Message = GetResourceString("GipsLineConfigurationDO_LineTypeScale_ConditionValidator1")} }, "ruleGipsLineConfigurationLineTypeScale".GetHashCode(), "LineTypeScale");
		#endregion

		/// <summary>
		/// Line type name; no length or reference rule applies to it, and its setter does not trim
		/// whitespace.
		/// </summary>
		protected String m_LineType;
		protected String m_LineTypeOld;

		/// <summary>
		/// Defaults to 256, the upper end of the inclusive 0 to 256 range the rule below enforces.
		/// </summary>
		protected short m_ProfilColorIndex = 256;
		protected short m_ProfilColorIndexOld;

		#region Validation
		/// <summary>
		/// CheckInt with IncludeBoundaries, so 0 and 256 pass while -1 or 257 are reported as
		/// errors.
		/// </summary>
		public static ValidationRule<GipsLineConfigurationDO> ruleGipsLineConfigurationProfilColorIndex = new ValidationRule<GipsLineConfigurationDO>(entity => ruleGipsLineConfigurationProfilColorIndex.Validate(entity, entity.ProfilColorIndex), new CheckElement[] { new CheckInt{Category = "Gips", Lower = 0, Upper = 256, IncludeBoundaries = true, Typ = ValidationType.Error} }, "ruleGipsLineConfigurationProfilColorIndex".GetHashCode(), "ProfilColorIndex");
		#endregion
		/// <summary>
		/// Infobox frame flag, default true; ShowInclineArrowAlways below defaults to false.
		/// </summary>
		protected bool m_InfoboxRahmen = true;
		protected bool m_InfoboxRahmenOld;

		protected bool m_ShowInclineArrowAlways;
		protected bool m_ShowInclineArrowAlwaysOld;


		#endregion

		// Hilfe-ID
		public override int GetHelpId()
		{
			// No help topic is assigned; the override always returns 0.
			return 0;
		}

		#region Attribute


		/// <summary>
		/// Darstellungsoptionen
		/// </summary> 
		[DBModel("short")]
		[Description("Darstellungsoptionen")]
		[EvdaniaMetaData("GipsLineConfigurationDO_Type", -1, false, false, false, false, false, -1, true)]
		public short Type
		{
			get { return m_Type; }
			// The Started notification is raised only after the field is written, so listeners
			// already see the new value. An unchanged value raises no events and does not mark the
			// object modified.
			set
			{
				bool modification = false;
				if (value != m_Type)
				{
					SetModified();
					m_Type = value;
					modification = true;
				}
				if (modification) NotifyPropertyChangedStarted("Type");
				if (modification)
				{
					NotifyPropertyChanged("Type");
					NotifyPropertyChangedFinished("Type");
				}
			}
		}

		/// <summary>
		/// Has no field of its own. It is a view of the inherited Objekttyp, converted through
		/// GipsObjekttyp, and ExecuteDbCommandStamm persists only Objekttyp.
		/// </summary>
		[Description("")]
		[EvdaniaMetaData("GipsLineConfigurationDO_LineObjekttyp", -1, false, true, false, false, false, -1, true)]
		public ELineConfigObjekttyp LineObjekttyp
		{
			// When the conversion returns null because Objekttyp has no line-configuration
			// counterpart, the getter shows NoConfig instead.
			get { return Gips.Interface.GipsObjekttyp.ToLineConfigObjekttyp(Objekttyp) ?? ELineConfigObjekttyp.NoConfig; }
			set
			{
				bool modification = false;
				// A value with no Gips7Classes counterpart converts to null and is ignored, which
				// leaves Objekttyp unchanged and raises no notification.
				Gips7Classes? objtype = Gips.Interface.GipsObjekttyp.ToGips7Classes(value);
				if (objtype != null && objtype != Objekttyp)
				{
					// This property itself calls neither SetModified nor the Started and Finished
					// notifications; only the NotifyPropertyChanged below is raised here.
					Objekttyp = (Gips7Classes)objtype;
					modification = true;
				}
				if (modification) NotifyPropertyChanged("LineObjekttyp");
			}
		}


		/// <summary>
		/// Pfeil SchachtOben -> SchachtUnten
		/// </summary> 
		[DBModel(30)]
		[Description("Pfeil SchachtOben -> SchachtUnten")]
		[EvdaniaMetaData("GipsLineConfigurationDO_FlowDirectionArrow", -1, true, true, false, false, true, 30, true)]
		public String FlowDirectionArrow
		{
			get { return m_FlowDirectionArrow; }
			set
			{
                bool modification = false;
		        // When evdaniaSystem is set and its TrimEnd flag is on, trailing whitespace is cut
		        // before the comparison. For example, "Pfeil " then counts as equal to a stored
		        // "Pfeil" and raises no change.
		        if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null) value = value.TrimEnd(); 
				if (value != m_FlowDirectionArrow)
				{
					SetModified();
					m_FlowDirectionArrow = value;
					modification = true;
				}
				if (modification) NotifyPropertyChangedStarted("FlowDirectionArrow");
				// Runs even when the name did not change, so each assignment re-resolves the
				// reference object from the name and re-evaluates the reference rule.
				SetReferenceName(ref m_FlowDirectionArrowRef, m_FlowDirectionArrow);
				ruleGipsLineConfigurationFlowDirectionArrowRef.IsValid(this);
				// FlowDirectionArrowRef is announced too, because resolving the new name above may
				// have replaced the referenced object.
				if (modification) { NotifyPropertyChanged("FlowDirectionArrow"); NotifyPropertyChanged("FlowDirectionArrowRef"); NotifyPropertyChangedFinished("FlowDirectionArrow"); }
			}
		}

        /// <summary>
        /// Exposes the resolved arrow through the IGipsArrowConfiguration interface; it returns
        /// whatever FlowDirectionArrowRef currently holds.
        /// </summary>
        public IGipsArrowConfiguration FlowDirectionArrowObj
        {
            get { return this.FlowDirectionArrowRef; }
        }
		/// <summary>
		/// Referenz
		/// </summary> 
		[DBModel("int?")]
		[Description("Referenz")]
		public GipsArrowConfigurationDO FlowDirectionArrowRef
		{
            get { return m_FlowDirectionArrowRef; }
			set
			{
				// Decided before SetReference runs, because afterwards the field already holds the
				// new value.
				var referenceChanged = value != m_FlowDirectionArrowRef;
				if (referenceChanged) NotifyPropertyChangedStarted("FlowDirectionArrowRef");
				// The name is saved because SetReference can rewrite m_FlowDirectionArrow as well;
				// comparing it afterwards decides whether the name property must also be
				// announced.
				var oldValue = m_FlowDirectionArrow;
				// Updates both the object field and the name field from value, the reverse
				// direction of SetReferenceName in the name setter.
				SetReference(ref m_FlowDirectionArrowRef, ref m_FlowDirectionArrow, value);
				ruleGipsLineConfigurationFlowDirectionArrowRef.IsValid(this);
				if (referenceChanged)
				{
					// SetModified is called only here, after SetReference, and only when the
					// referenced object changed.
					SetModified();
					NotifyPropertyChanged("FlowDirectionArrowRef");
					NotifyPropertyChangedFinished("FlowDirectionArrowRef");
					// Wird die Referenz geändert, dann ist das Attribut ggf. auch modifiziert.
					if (oldValue != m_FlowDirectionArrow) NotifyPropertyChanged("FlowDirectionArrow");
				}
			}
		}

		/// <summary>
		/// Gefällepfeil (bei Abweichung vom Fließrichtungspfeil sind SchachtOben/SchachtUnten vertauscht)
		/// </summary> 
		[DBModel(30)]
		[Description("Gefällepfeil (bei Abweichung vom Fließrichtungspfeil sind SchachtOben/SchachtUnten vertauscht)")]
		[EvdaniaMetaData("GipsLineConfigurationDO_InclineArrow", -1, true, true, false, false, true, 30, true)]
		public String InclineArrow
		{
			get { return m_InclineArrow; }
			set
			{
				bool modification = false;
		        // Same sequence as FlowDirectionArrow: optional trimming, change test, resolving
		        // the name to an object, reference rule, then notifications for both InclineArrow
		        // and InclineArrowRef.
		        if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null) value = value.TrimEnd(); 
				if (value != m_InclineArrow)
				{
					SetModified();
					m_InclineArrow = value;
					modification = true;
				}
				if (modification) NotifyPropertyChangedStarted("InclineArrow");
				SetReferenceName(ref m_InclineArrowRef, m_InclineArrow);
				ruleGipsLineConfigurationInclineArrowRef.IsValid(this);
				if (modification) { NotifyPropertyChanged("InclineArrow"); NotifyPropertyChanged("InclineArrowRef"); NotifyPropertyChangedFinished("InclineArrow"); }
			}
		}

        /// <summary>
        /// Interface view of InclineArrowRef, in the same way as FlowDirectionArrowObj.
        /// </summary>
        public IGipsArrowConfiguration InclineArrowObj
        {
            get { return this.InclineArrowRef; }
        }
		/// <summary>
		/// Referenz
		/// </summary> 
		[DBModel("int?")]
		[Description("Referenz")]
		public GipsArrowConfigurationDO InclineArrowRef
		{
            get { return m_InclineArrowRef; }
			set
			{
				var referenceChanged = value != m_InclineArrowRef;
				if (referenceChanged) NotifyPropertyChangedStarted("InclineArrowRef");
				// As in FlowDirectionArrowRef, the old name is kept so that a name rewritten by
				// SetReference raises an InclineArrow notification after the Finished event.
				var oldValue = m_InclineArrow;
				SetReference(ref m_InclineArrowRef, ref m_InclineArrow, value);
				ruleGipsLineConfigurationInclineArrowRef.IsValid(this);
				if (referenceChanged)
				{
					SetModified();
					NotifyPropertyChanged("InclineArrowRef");
					NotifyPropertyChangedFinished("InclineArrowRef");
					// Wird die Referenz geändert, dann ist das Attribut ggf. auch modifiziert.
					if (oldValue != m_InclineArrow) NotifyPropertyChanged("InclineArrow");
				}
			}
		}

		/// <summary>
		/// Layer des Fliessrichtungspfeils
		/// </summary> 
		[DBModel(255)]
		[Description("Layer des Fliessrichtungspfeils")]
		[EvdaniaMetaData("GipsLineConfigurationDO_LayerFlowDirectionArrow", -1, true, true, false, false, true, 255, true)]
		public String LayerFlowDirectionArrow
		{
			get { return m_LayerFlowDirectionArrow; }
			set
			{
                bool modification = false;
		        // Layer names are trimmed under the same evdaniaSystem condition as the arrow
		        // names.
		        if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null) value = value.TrimEnd(); 
				if (value != m_LayerFlowDirectionArrow)
				{
					SetModified();
					m_LayerFlowDirectionArrow = value;
					modification = true;
				}
				if (modification) NotifyPropertyChangedStarted("LayerFlowDirectionArrow");
				SetReferenceName(ref m_LayerFlowDirectionArrowRef, m_LayerFlowDirectionArrow);
				// Both rules run on every assignment, the length rule first and on the already
				// trimmed value.
				ruleGipsLineConfigurationLayerFlowDirectionArrow.IsValid(this);
				ruleGipsLineConfigurationLayerFlowDirectionArrowRef.IsValid(this);
				if (modification) { NotifyPropertyChanged("LayerFlowDirectionArrow"); NotifyPropertyChanged("LayerFlowDirectionArrowRef"); NotifyPropertyChangedFinished("LayerFlowDirectionArrow"); }
			}
		}
		/// <summary>
		/// Referenz
		/// </summary> 
		[DBModel("int?")]
		[Description("Referenz")]
		public GipsLayerDO LayerFlowDirectionArrowRef
		{
            get { return m_LayerFlowDirectionArrowRef; }
			set
			{
				var referenceChanged = value != m_LayerFlowDirectionArrowRef;
				if (referenceChanged) NotifyPropertyChangedStarted("LayerFlowDirectionArrowRef");
				var oldValue = m_LayerFlowDirectionArrow;
				// SetReference may rewrite the stored layer name, but only the reference rule is
				// re-run here, not the 255-character length rule.
				SetReference(ref m_LayerFlowDirectionArrowRef, ref m_LayerFlowDirectionArrow, value);
				ruleGipsLineConfigurationLayerFlowDirectionArrowRef.IsValid(this);
				if (referenceChanged)
				{
					SetModified();
					NotifyPropertyChanged("LayerFlowDirectionArrowRef");
					NotifyPropertyChangedFinished("LayerFlowDirectionArrowRef");
					// Wird die Referenz geändert, dann ist das Attribut ggf. auch modifiziert.
					if (oldValue != m_LayerFlowDirectionArrow) NotifyPropertyChanged("LayerFlowDirectionArrow");
				}
			}
		}

		/// <summary>
		/// Layer Gefällepfeil
		/// </summary> 
		[DBModel(255)]
		[Description("Layer Gefällepfeil")]
		[EvdaniaMetaData("GipsLineConfigurationDO_LayerInclineArrow", -1, true, true, false, false, true, 255, true)]
		public String LayerInclineArrow
		{
			get { return m_LayerInclineArrow; }
			set
			{
                bool modification = false;
		        if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null) value = value.TrimEnd(); 
				if (value != m_LayerInclineArrow)
				{
					SetModified();
					m_LayerInclineArrow = value;
					modification = true;
				}
				if (modification) NotifyPropertyChangedStarted("LayerInclineArrow");
				SetReferenceName(ref m_LayerInclineArrowRef, m_LayerInclineArrow);
				// Same checks as LayerFlowDirectionArrow: the length rule first, then the
				// reference rule.
				ruleGipsLineConfigurationLayerInclineArrow.IsValid(this);
				ruleGipsLineConfigurationLayerInclineArrowRef.IsValid(this);
				if (modification) { NotifyPropertyChanged("LayerInclineArrow"); NotifyPropertyChanged("LayerInclineArrowRef"); NotifyPropertyChangedFinished("LayerInclineArrow"); }
			}
		}
		/// <summary>
		/// Referenz
		/// </summary> 
		[DBModel("int?")]
		[Description("Referenz")]
		public GipsLayerDO LayerInclineArrowRef
		{
            get { return m_LayerInclineArrowRef; }
			set
			{
				var referenceChanged = value != m_LayerInclineArrowRef;
				if (referenceChanged) NotifyPropertyChangedStarted("LayerInclineArrowRef");
				// The old name is kept so that a layer name rewritten by SetReference also raises
				// a LayerInclineArrow notification.
				var oldValue = m_LayerInclineArrow;
				SetReference(ref m_LayerInclineArrowRef, ref m_LayerInclineArrow, value);
				ruleGipsLineConfigurationLayerInclineArrowRef.IsValid(this);
				if (referenceChanged)
				{
					SetModified();
					NotifyPropertyChanged("LayerInclineArrowRef");
					NotifyPropertyChangedFinished("LayerInclineArrowRef");
					// Wird die Referenz geändert, dann ist das Attribut ggf. auch modifiziert.
					if (oldValue != m_LayerInclineArrow) NotifyPropertyChanged("LayerInclineArrow");
				}
			}
		}

		/// <summary>
		/// Darstellung einer fixen Breite in Zeichnungseinheiten
		/// </summary> 
		[DBModel("double")]
		[Description("Darstellung einer fixen Breite in Zeichnungseinheiten")]
		[EvdaniaMetaData("GipsLineConfigurationDO_FixeProfilBreite", -1, true, true, false, false, false, -1, false)]
		[Unit("ZE", "ZE", "Zeichnungseinheiten")]
		public Double? FixeProfilBreite
			{
			get { return m_FixeProfilBreite; }
			set
			{
				bool modification = false;
				// Two nullable values count as equal only when both have the same HasValue and the
				// same underlying number. For example, null against 0 is a change:
				// GetValueOrDefault gives 0 for both, but HasValue differs.
				Double? value2 = value;Double? m_FixeProfilBreite2 = m_FixeProfilBreite; if (!((value2.GetValueOrDefault() == m_FixeProfilBreite2.GetValueOrDefault()) && (value2.HasValue == m_FixeProfilBreite2.HasValue)))
				{
					SetModified();
					m_FixeProfilBreite = value;
					modification = true;
				}
				if (modification) NotifyPropertyChangedStarted("FixeProfilBreite");
				// The rule is evaluated on every assignment. Changing Profil later does not
				// re-check this value; only Validate does.
				ruleGipsLineConfigurationFixeProfilBreite.IsValid(this);
				if (modification) { NotifyPropertyChanged("FixeProfilBreite"); NotifyPropertyChangedFinished("FixeProfilBreite"); }
				}
			}

		/// <summary>
		/// Sohlhöhe nur anzeigen, wenn ungleich Schachtsohle
		/// </summary> 
		[DBModel("bool")]
		[Description("Sohlhöhe nur anzeigen, wenn ungleich Schachtsohle")]
		[EvdaniaMetaData("GipsLineConfigurationDO_SohlhoeheBedingung", -1, false, true, false, false, false, -1, false)]
		public Boolean SohlhoeheBedingung
			{
			get { return m_SohlhoeheBedingung; }
			set
			{
				bool modification = false;
				if (value != m_SohlhoeheBedingung)
				{
					SetModified();
					m_SohlhoeheBedingung = value;
					modification = true;
				}
				if (modification) NotifyPropertyChangedStarted("SohlhoeheBedingung");
				if (modification) { NotifyPropertyChanged("SohlhoeheBedingung"); NotifyPropertyChangedFinished("SohlhoeheBedingung"); }
				}
			}

		/// <summary>
		/// Incline notation as an EGipsGefaelleAngabe value; the setter only tracks changes and
		/// runs no validation.
		/// </summary>
		[DBModel("EGipsGefaelleAngabe")]
		[Description("")]
		[EvdaniaMetaData("GipsLineConfigurationDO_Gefaelleangabe", -1, false, true, false, false, false, -1, false)]
		public EGipsGefaelleAngabe Gefaelleangabe
		{
			get { return m_Gefaelleangabe; }
			set
			{
				bool modification = false;
				if (value != m_Gefaelleangabe)
				{
					SetModified();
					m_Gefaelleangabe = value;
					modification = true;
				}
				if (modification) NotifyPropertyChangedStarted("Gefaelleangabe");
				if (modification) { NotifyPropertyChanged("Gefaelleangabe"); NotifyPropertyChangedFinished("Gefaelleangabe"); }
			}
		}

		/// <summary>
		/// Plain short setting with change tracking only; no range check is applied here or in
		/// Validate.
		/// </summary>
		[DBModel("short")]
		[Description("")]
		[EvdaniaMetaData("GipsLineConfigurationDO_NachkommaLaenge", -1, false, true, false, false, false, -1, false)]
		public Int16 NachkommaLaenge
			{
			get { return m_NachkommaLaenge; }
			set
			{
				bool modification = false;
				if (value != m_NachkommaLaenge)
				{
					SetModified();
					m_NachkommaLaenge = value;
					modification = true;
				}
				if (modification) NotifyPropertyChangedStarted("NachkommaLaenge");
				if (modification) { NotifyPropertyChanged("NachkommaLaenge"); NotifyPropertyChangedFinished("NachkommaLaenge"); }
				}
			}

		[DBModel("short")]
		[Description("")]
		[EvdaniaMetaData("GipsLineConfigurationDO_NachkommaGefaelle", -1, false, true, false, false, false, -1, false)]
		public Int16 NachkommaGefaelle
			{
			get { return m_NachkommaGefaelle; }
			set
			{
				bool modification = false;
				if (value != m_NachkommaGefaelle)
				{
					SetModified();
					m_NachkommaGefaelle = value;
					modification = true;
				}
				if (modification) NotifyPropertyChangedStarted("NachkommaGefaelle");
				if (modification) { NotifyPropertyChanged("NachkommaGefaelle"); NotifyPropertyChangedFinished("NachkommaGefaelle"); }
				}
			}

		/// <summary>
		/// Changing Profil does not re-run the FixeProfilBreite rule, although
		/// CheckFixeProfilBreite depends on Profil.
		/// </summary>
		[DBModel("EShowProfile")]
		[Description("")]
		[EvdaniaMetaData("GipsLineConfigurationDO_Profil", -1, false, true, false, false, false, -1, true)]
		public EShowProfile Profil
			{
			get { return m_Profil; }
			set
			{
				bool modification = false;
				if (value != m_Profil)
				{
					SetModified();
					m_Profil = value;
					modification = true;
				}
				if (modification) NotifyPropertyChangedStarted("Profil");
				if (modification) { NotifyPropertyChanged("Profil"); NotifyPropertyChangedFinished("Profil"); }
			}
		}

		[DBModel(255)]
		[Description("")]
		[EvdaniaMetaData("GipsLineConfigurationDO_LayerProfil", -1, false, true, false, false, true, 255, true)]
		public String LayerProfil
			{
			get { return m_LayerProfil; }
			set
			{
                bool modification = false;
		        if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null) value = value.TrimEnd(); 
				if (value != m_LayerProfil)
				{
					SetModified();
					m_LayerProfil = value;
					modification = true;
				}
				if (modification) NotifyPropertyChangedStarted("LayerProfil");
				// Re-resolved on every assignment, like the other layer names, even when the value
				// is unchanged.
				SetReferenceName(ref m_LayerProfilRef, m_LayerProfil);
				ruleGipsLineConfigurationLayerProfil.IsValid(this);
				ruleGipsLineConfigurationLayerProfilRef.IsValid(this);
				if (modification) { NotifyPropertyChanged("LayerProfil"); NotifyPropertyChanged("LayerProfilRef"); NotifyPropertyChangedFinished("LayerProfil"); }
			}
		}
		/// <summary>
		/// Referenz
		/// </summary> 
		[DBModel("int?")]
		[Description("Referenz")]
		public GipsLayerDO LayerProfilRef
			{
            get { return m_LayerProfilRef; }
			set
			{
                var referenceChanged = value != m_LayerProfilRef;
				if (referenceChanged) NotifyPropertyChangedStarted("LayerProfilRef");
				// The saved name lets the setter announce LayerProfil when SetReference rewrites
				// the name along with the object.
				var oldValue = m_LayerProfil;
				SetReference(ref m_LayerProfilRef, ref m_LayerProfil, value);
				ruleGipsLineConfigurationLayerProfilRef.IsValid(this);
				if (referenceChanged)
				{
					SetModified();
					NotifyPropertyChanged("LayerProfilRef");
					NotifyPropertyChangedFinished("LayerProfilRef");
					// Wird die Referenz geändert, dann ist das Attribut ggf. auch modifiziert.
					if (oldValue != m_LayerProfil) NotifyPropertyChanged("LayerProfil");
				}
			}
		}

		[DBModel(255)]
		[Description("")]
		[EvdaniaMetaData("GipsLineConfigurationDO_LayerSohlhoehe", -1, true, false, false, false, true, 255, false)]
		public String LayerSohlhoehe
		{
			get { return m_LayerSohlhoehe; }
			set
			{
                bool modification = false;
		        if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null) value = value.TrimEnd(); 
				if (value != m_LayerSohlhoehe)
				{
					SetModified();
					m_LayerSohlhoehe = value;
					modification = true;
				}
				if (modification) NotifyPropertyChangedStarted("LayerSohlhoehe");
				// Same resolve-then-validate order as the other layer names: first the length
				// rule, then the optional reference rule.
				SetReferenceName(ref m_LayerSohlhoeheRef, m_LayerSohlhoehe);
				ruleGipsLineConfigurationLayerSohlhoehe.IsValid(this);
				ruleGipsLineConfigurationLayerSohlhoeheRef.IsValid(this);
				if (modification) { NotifyPropertyChanged("LayerSohlhoehe"); NotifyPropertyChanged("LayerSohlhoeheRef"); NotifyPropertyChangedFinished("LayerSohlhoehe"); }
			}
		}
		/// <summary>
		/// Referenz
		/// </summary> 
		[DBModel("int?")]
		[Description("Referenz")]
		public GipsLayerDO LayerSohlhoeheRef
			{
            get { return m_LayerSohlhoeheRef; }
			set
			{
                var referenceChanged = value != m_LayerSohlhoeheRef;
				if (referenceChanged) NotifyPropertyChangedStarted("LayerSohlhoeheRef");
				// The saved name lets the setter announce LayerSohlhoehe when the name changes
				// together with the referenced layer.
				var oldValue = m_LayerSohlhoehe;
				SetReference(ref m_LayerSohlhoeheRef, ref m_LayerSohlhoehe, value);
				ruleGipsLineConfigurationLayerSohlhoeheRef.IsValid(this);
				if (referenceChanged)
				{
					SetModified();
					NotifyPropertyChanged("LayerSohlhoeheRef");
					NotifyPropertyChangedFinished("LayerSohlhoeheRef");
					// Wird die Referenz geändert, dann ist das Attribut ggf. auch modifiziert.
					if (oldValue != m_LayerSohlhoehe) NotifyPropertyChanged("LayerSohlhoehe");
				}
			}
		}

		/// <summary>
		/// Faktor zur Skalierung der Profildarstellung
		/// </summary> 
		[DBModel("double")]
		[Description("Faktor zur Skalierung der Profildarstellung")]
		[EvdaniaMetaData("GipsLineConfigurationDO_FaktorProfilBreite", -1, false, true, false, false, false, -1, true)]
		public Double FaktorProfilBreite
		{
			get { return m_FaktorProfilBreite; }
			set
			{
				bool modification = false;
				// Exact double comparison: any difference, however small, marks the object
				// modified.
				if (value != m_FaktorProfilBreite)
				{
					SetModified();
					m_FaktorProfilBreite = value;
					modification = true;
				}
				if (modification) NotifyPropertyChangedStarted("FaktorProfilBreite");
				// CheckFaktorProfilBreite, reached through this rule, may itself assign 1.0 to
				// this property, so the setter can re-enter once before its own notifications are
				// raised. The nested pass ends because 1.0 is above the threshold.
				ruleGipsLineConfigurationFaktorProfilBreite.IsValid(this);
				if (modification) { NotifyPropertyChanged("FaktorProfilBreite"); NotifyPropertyChangedFinished("FaktorProfilBreite"); }
			}
		}

		[DBModel("double")]
		[Description("")]
		[EvdaniaMetaData("GipsLineConfigurationDO_LineTypeScale", -1, false, true, false, false, false, -1, true)]
		public Double LineTypeScale
			{
			get { return m_LineTypeScale; }
			set
			{
				bool modification = false;
				if (value != m_LineTypeScale)
				{
					SetModified();
					m_LineTypeScale = value;
					modification = true;
				}
				if (modification) NotifyPropertyChangedStarted("LineTypeScale");
				// Like FaktorProfilBreite, the rule's condition may write 1.0 back through this
				// setter, so a value below 0.000001 can trigger a nested change cycle.
				ruleGipsLineConfigurationLineTypeScale.IsValid(this);
				if (modification) { NotifyPropertyChanged("LineTypeScale"); NotifyPropertyChangedFinished("LineTypeScale"); }
				}
			}

		[DBModel("string")]
		[Description("")]
		[EvdaniaMetaData("GipsLineConfigurationDO_LineType", -1, true, false, false, false, false, -1, false)]
		public String LineType
			{
			get { return m_LineType; }
			set
			{
				bool modification = false;
				// Compared with the string != operator, which is ordinal and case-sensitive;
				// unlike the layer and arrow names, no trimming is applied first.
				if (value != m_LineType)
				{
					SetModified();
					m_LineType = value;
					modification = true;
				}
				if (modification) NotifyPropertyChangedStarted("LineType");
				if (modification) { NotifyPropertyChanged("LineType"); NotifyPropertyChangedFinished("LineType"); }
				}
			}

		[DBModel("short")]
		[Description("")]
		[EvdaniaMetaData("GipsLineConfigurationDO_ProfilColorIndex", -1, false, true, false, false, false, -1, true)]
		public short ProfilColorIndex
			{
			get { return m_ProfilColorIndex; }
			set
			{
				bool modification = false;
				if (value != m_ProfilColorIndex)
				{
					SetModified();
					m_ProfilColorIndex = value;
					modification = true;
				}
				if (modification) NotifyPropertyChangedStarted("ProfilColorIndex");
				// The value is stored before the range rule runs; this setter does not reject a
				// value outside 0 to 256.
				ruleGipsLineConfigurationProfilColorIndex.IsValid(this);
				if (modification) { NotifyPropertyChanged("ProfilColorIndex"); NotifyPropertyChangedFinished("ProfilColorIndex"); }
				}
			}

		/// <summary>
		/// Rahmen der Infobox zeichnen
		/// </summary> 
		[DBModel("bool")]
		[Description("Rahmen der Infobox zeichnen")]
		[EvdaniaMetaData("GipsLineConfigurationDO_InfoboxRahmen", -1, false, true, false, false, false, -1, false)]
		public Boolean InfoboxRahmen
			{
			get { return m_InfoboxRahmen; }
			set
			{
				bool modification = false;
				if (value != m_InfoboxRahmen)
				{
					SetModified();
					m_InfoboxRahmen = value;
					modification = true;
				}
				if (modification) NotifyPropertyChangedStarted("InfoboxRahmen");
				if (modification) { NotifyPropertyChanged("InfoboxRahmen"); NotifyPropertyChangedFinished("InfoboxRahmen"); }
				}
			}
		/// <summary>
		/// Gefällepfeil immer anzeigen
		/// </summary>		
		[DBModel("bool")]
		[Description("Gefällepfeil immer anzeigen")]
		[EvdaniaMetaData("GipsLineConfigurationDO_ShowInclineArrowAlways", -1, false, true, false, false, false, -1, true)]
		public Boolean ShowInclineArrowAlways
		{
			get { return this.m_ShowInclineArrowAlways; }
			set
			{
				bool modification = false;
				// Plain flag with change tracking and notifications only; no validation rule
				// refers to it.
				if (value != this.m_ShowInclineArrowAlways)
				{
					this.SetModified();
					this.m_ShowInclineArrowAlways = value;
					modification = true;
				}
				if (modification) { NotifyPropertyChangedStarted("ShowInclineArrowAlways"); }
				if (modification) { NotifyPropertyChanged("ShowInclineArrowAlways"); NotifyPropertyChangedFinished("ShowInclineArrowAlways"); }
			}
		}
		#endregion

		#region Result
		protected override bool ResultOutput
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Empty: a command routed here for ResultOutputAttribute is never executed, since
		/// ExecuteDbCommand returns right after this call.
		/// </summary>
		private void ExecuteDbCommandResult(DbCommand command)
		{
		}
		#endregion
		protected override bool ModelOutput
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Table name reported to the base class for this object.
		/// </summary>
		protected override string ResultTable
		{
			get
			{
				return "GipsLineConfiguration";
			}
		}

		/// <summary>
		/// Fills every named parameter from the current property values, inherited ones included,
		/// and executes the command once. Each ...Ref column receives the referenced object's Id,
		/// or DBNull when no object is resolved, while the matching name column is written as it
		/// stands.
		/// </summary>
		private void ExecuteDbCommandStamm(DbCommand command)
		{

			command.Parameters["@Type"].Value = this.Type;
			command.Parameters["@FlowDirectionArrow"].Value = this.FlowDirectionArrow;
			// Reference columns store the Id of the resolved object, not the name, so the name and
			// the Id can disagree when the name no longer resolves.
			if (this.FlowDirectionArrowRef != null)
			{
				command.Parameters["@FlowDirectionArrowRef"].Value = this.FlowDirectionArrowRef.Id;
			}
			else
			{
				command.Parameters["@FlowDirectionArrowRef"].Value = DBNull.Value;
			}
			command.Parameters["@InclineArrow"].Value = this.InclineArrow;
			if (this.InclineArrowRef != null)
			{
				command.Parameters["@InclineArrowRef"].Value = this.InclineArrowRef.Id;
			}
			else
			{
				command.Parameters["@InclineArrowRef"].Value = DBNull.Value;
			}
			command.Parameters["@LayerFlowDirectionArrow"].Value = this.LayerFlowDirectionArrow;
			if (this.LayerFlowDirectionArrowRef != null)
			{
				command.Parameters["@LayerFlowDirectionArrowRef"].Value = this.LayerFlowDirectionArrowRef.Id;
			}
			else
			{
				command.Parameters["@LayerFlowDirectionArrowRef"].Value = DBNull.Value;
			}
			command.Parameters["@LayerInclineArrow"].Value = this.LayerInclineArrow;
			if (this.LayerInclineArrowRef != null)
			{
				command.Parameters["@LayerInclineArrowRef"].Value = this.LayerInclineArrowRef.Id;
			}
			else
			{
				command.Parameters["@LayerInclineArrowRef"].Value = DBNull.Value;
			}
			command.Parameters["@FixeProfilBreite"].Value = this.FixeProfilBreite;
			command.Parameters["@SohlhoeheBedingung"].Value = this.SohlhoeheBedingung;
			command.Parameters["@Gefaelleangabe"].Value = this.Gefaelleangabe;
			command.Parameters["@NachkommaLaenge"].Value = this.NachkommaLaenge;
			command.Parameters["@NachkommaGefaelle"].Value = this.NachkommaGefaelle;
			command.Parameters["@Profil"].Value = this.Profil;
			command.Parameters["@LayerProfil"].Value = this.LayerProfil;
			if (this.LayerProfilRef != null)
			{
				command.Parameters["@LayerProfilRef"].Value = this.LayerProfilRef.Id;
			}
			else
			{
				command.Parameters["@LayerProfilRef"].Value = DBNull.Value;
			}
			command.Parameters["@LayerSohlhoehe"].Value = this.LayerSohlhoehe;
			if (this.LayerSohlhoeheRef != null)
			{
				command.Parameters["@LayerSohlhoeheRef"].Value = this.LayerSohlhoeheRef.Id;
			}
			else
			{
				command.Parameters["@LayerSohlhoeheRef"].Value = DBNull.Value;
			}
			command.Parameters["@FaktorProfilBreite"].Value = this.FaktorProfilBreite;
			command.Parameters["@LineTypeScale"].Value = this.LineTypeScale;
			command.Parameters["@LineType"].Value = this.LineType;
			command.Parameters["@ProfilColorIndex"].Value = this.ProfilColorIndex;
			command.Parameters["@InfoboxRahmen"].Value = this.InfoboxRahmen;
			command.Parameters["@ShowInclineArrowAlways"].Value = this.ShowInclineArrowAlways;
			// The inherited configuration fields, Objekttyp, Layer with LayerRef, ColorIndex,
			// HasChanged, Name, Id and Kommentar, go into the same command.
			command.Parameters["@Objekttyp"].Value = this.Objekttyp;
			command.Parameters["@Layer"].Value = this.Layer;
			if (this.LayerRef != null)
			{
				command.Parameters["@LayerRef"].Value = this.LayerRef.Id;
			}
			else
			{
				command.Parameters["@LayerRef"].Value = DBNull.Value;
			}
			command.Parameters["@ColorIndex"].Value = this.ColorIndex;
			command.Parameters["@HasChanged"].Value = this.HasChanged;
			command.Parameters["@Name"].Value = this.Name;
			command.Parameters["@Id"].Value = this.Id;
			command.Parameters["@Kommentar"].Value = this.Kommentar;
			// LastModified is converted through EvdaniaDateTimeConverter together with the command
			// instead of being assigned directly.
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			// @Original_Id exists only on some commands and is then set to the current Id. The
			// other parameters are read by name without such a check, so the command must define
			// each of them.
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
			{
				command.Parameters["@Original_Id"].Value = this.Id;
			}

			// Runs the statement once; the number of affected rows is not checked.
			command.ExecuteNonQuery();
		}

		#region Old-Methoden

		#region Attribute
		/// <summary>
		/// Snapshots the current field values into the Old fields, inherited ones included. The Ref
		/// objects have no Old copy; restoring the names rebuilds them through SetReferenceName.
		/// </summary>
		protected override void Copy2Old()
		{
			this.m_TypeOld = this.m_Type;
			this.m_FlowDirectionArrowOld = this.m_FlowDirectionArrow;
			this.m_InclineArrowOld = this.m_InclineArrow;
			this.m_LayerFlowDirectionArrowOld = this.m_LayerFlowDirectionArrow;
			this.m_LayerInclineArrowOld = this.m_LayerInclineArrow;
			this.m_FixeProfilBreiteOld = this.m_FixeProfilBreite;
			this.m_SohlhoeheBedingungOld = this.m_SohlhoeheBedingung;
			this.m_GefaelleangabeOld = this.m_Gefaelleangabe;
			this.m_NachkommaLaengeOld = this.m_NachkommaLaenge;
			this.m_NachkommaGefaelleOld = this.m_NachkommaGefaelle;
			this.m_ProfilOld = this.m_Profil;
			this.m_LayerProfilOld = this.m_LayerProfil;
			this.m_LayerSohlhoeheOld = this.m_LayerSohlhoehe;
			this.m_FaktorProfilBreiteOld = this.m_FaktorProfilBreite;
			this.m_LineTypeScaleOld = this.m_LineTypeScale;
			this.m_LineTypeOld = this.m_LineType;
			this.m_ProfilColorIndexOld = this.m_ProfilColorIndex;
			this.m_InfoboxRahmenOld = this.m_InfoboxRahmen;
			this.m_ShowInclineArrowAlwaysOld = this.m_ShowInclineArrowAlways;
			this.m_ObjekttypOld = this.m_Objekttyp;
			this.m_LayerOld = this.m_Layer;
			this.m_ColorIndexOld = this.m_ColorIndex;
			this.m_HasChangedOld = this.m_HasChanged;
			this.m_NameOld = this.m_Name;
			this.m_KommentarOld = this.m_Kommentar;
		}

		/// <summary>
		/// Restores through the property setters rather than the fields. Each restored property
		/// therefore raises change notifications, marks the object modified if it differs,
		/// re-resolves its reference and re-runs the rules its setter evaluates.
		/// </summary>
		protected override void CopyFromOld()
		{
			this.Type = this.m_TypeOld;
			this.FlowDirectionArrow = this.m_FlowDirectionArrowOld;
			this.InclineArrow = this.m_InclineArrowOld;
			this.LayerFlowDirectionArrow = this.m_LayerFlowDirectionArrowOld;
			this.LayerInclineArrow = this.m_LayerInclineArrowOld;
			this.FixeProfilBreite = this.m_FixeProfilBreiteOld;
			this.SohlhoeheBedingung = this.m_SohlhoeheBedingungOld;
			this.Gefaelleangabe = this.m_GefaelleangabeOld;
			this.NachkommaLaenge = this.m_NachkommaLaengeOld;
			this.NachkommaGefaelle = this.m_NachkommaGefaelleOld;
			this.Profil = this.m_ProfilOld;
			this.LayerProfil = this.m_LayerProfilOld;
			this.LayerSohlhoehe = this.m_LayerSohlhoeheOld;
			this.FaktorProfilBreite = this.m_FaktorProfilBreiteOld;
			this.LineTypeScale = this.m_LineTypeScaleOld;
			this.LineType = this.m_LineTypeOld;
			this.ProfilColorIndex = this.m_ProfilColorIndexOld;
			this.InfoboxRahmen = this.m_InfoboxRahmenOld;
			this.ShowInclineArrowAlways = this.m_ShowInclineArrowAlwaysOld;
			this.Objekttyp = this.m_ObjekttypOld;
			this.Layer = this.m_LayerOld;
			this.ColorIndex = this.m_ColorIndexOld;
			this.HasChanged = this.m_HasChangedOld;
			this.Name = this.m_NameOld;
			this.Kommentar = this.m_KommentarOld;
		}
		#endregion

		#endregion

		/// <summary>
		/// Dispatches on the type argument: ResultOutputAttribute goes to the empty result handler
		/// and returns, and any other type writes the data through ExecuteDbCommandStamm.
		/// </summary>
		protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
		{
			if (typeof(DBAttributeTyp) == typeof(Evdania.Extran.Database.ResultOutputAttribute))
			{
				ExecuteDbCommandResult(command);
				return;
			}
			
			ExecuteDbCommandStamm(command);
		}

		/// <summary>
		/// Prüfroutine für Datensatzintegrität
		/// </summary>
		public override bool Validate()
		{
			// With &=, every rule is evaluated even after an earlier failure, so each records its
			// result. The reference rules are not run here; CheckReferences and the setters
			// evaluate them.
			bool noErrorsExist = base.Validate();
			noErrorsExist &= ruleGipsLineConfigurationLayerFlowDirectionArrow.IsValid(this);
			noErrorsExist &= ruleGipsLineConfigurationLayerInclineArrow.IsValid(this);
			noErrorsExist &= ruleGipsLineConfigurationFixeProfilBreite.IsValid(this);
			noErrorsExist &= ruleGipsLineConfigurationLayerProfil.IsValid(this);
			noErrorsExist &= ruleGipsLineConfigurationLayerSohlhoehe.IsValid(this);
			noErrorsExist &= ruleGipsLineConfigurationFaktorProfilBreite.IsValid(this);
			noErrorsExist &= ruleGipsLineConfigurationLineTypeScale.IsValid(this);
			noErrorsExist &= ruleGipsLineConfigurationProfilColorIndex.IsValid(this);
			return noErrorsExist;
		}

		public override void CheckReferences()
		{
			// Versuche Referenz-Objekte zu holen
			base.CheckReferences();
			// After the base class handles its own references, each name is resolved to its object
			// and the optional reference rule is re-checked. The fields are written directly, so
			// no change notifications or SetModified are raised.
			SetReferenceName(ref m_FlowDirectionArrowRef, m_FlowDirectionArrow);
			ruleGipsLineConfigurationFlowDirectionArrowRef.IsValid(this);
			SetReferenceName(ref m_InclineArrowRef, m_InclineArrow);
			ruleGipsLineConfigurationInclineArrowRef.IsValid(this);
			SetReferenceName(ref m_LayerFlowDirectionArrowRef, m_LayerFlowDirectionArrow);
			ruleGipsLineConfigurationLayerFlowDirectionArrowRef.IsValid(this);
			SetReferenceName(ref m_LayerInclineArrowRef, m_LayerInclineArrow);
			ruleGipsLineConfigurationLayerInclineArrowRef.IsValid(this);
			SetReferenceName(ref m_LayerProfilRef, m_LayerProfil);
			ruleGipsLineConfigurationLayerProfilRef.IsValid(this);
			SetReferenceName(ref m_LayerSohlhoeheRef, m_LayerSohlhoehe);
			ruleGipsLineConfigurationLayerSohlhoeheRef.IsValid(this);
		}

		public bool CheckFixeProfilBreite()
		{
			// A given width must be positive; a null width is accepted unless Profil is
			// fixeBreite. For example, null with Profil = Profilbreite passes, 0 fails whatever
			// Profil is, and null with fixeBreite fails.
			if (FixeProfilBreite != null)
				return FixeProfilBreite > 0.0;
			
			return (Profil != EShowProfile.fixeBreite);
		}
		public bool CheckLineTypeScale()
		{
			// Values below 0.000001, zero and negatives included, are replaced by 1.0 through the
			// setter, so the method always returns true. For example, -2 becomes 1.0, while 0.5 is
			// kept.
			if (LineTypeScale < 0.000001)
			{
				LineTypeScale = 1.0;
			}
			return true;
		}

		public bool CheckFaktorProfilBreite()
		{
			// Same replacement as CheckLineTypeScale: 0 or -1 becomes 1.0, while 0.000002 stays;
			// both branches return true.
			if (FaktorProfilBreite < 0.000001)
			{
				FaktorProfilBreite = 1.0;
				return true;
			}
			return true;
		}

		protected override void ValidateCalculation ()
		{
			// After the base validation, the EEL dependency is recomputed so that the cached
			// _IsEELDependency stays current; the returned value is discarded.
			base.ValidateCalculation ();
			
		    CheckEELDependency();
		}

	    /// <summary>
	    /// Null means not yet computed; CheckEELDependency overwrites it on every call.
	    /// </summary>
	    protected bool? _IsEELDependency;
        public bool IsEELDependeny
        {
            get
            {
                // Computed on first read; later reads return the cached value until
                // CheckEELDependency runs again, for example from ValidateCalculation.
                if (_IsEELDependency == null) _IsEELDependency = CheckEELDependency();
                return _IsEELDependency.Value;
            }
        }

        public bool CheckEELDependency()
        {
            // Reset to false first, so a run that finds nothing also clears an earlier true.
            _IsEELDependency = false;
            foreach (var labelconfigObj in this.ListLabelConfigurationDO)
            {
                // Only label configurations with content type Infobox and a non-null content list
                // are searched. ContentType and Content are compared through instance Equals, so
                // each must be non-null, and the match is case-sensitive.
                if (labelconfigObj.ContentType.Equals("Infobox") && labelconfigObj.ListLabelContent != null)
                {
                    foreach (var element in labelconfigObj.ListLabelContent)
                    {
                        // The search stops at the first element whose Content is zufluesse and
                        // returns true.
                        if (element.Content.Equals("zufluesse"))
                        {
                            _IsEELDependency = true;
                            return _IsEELDependency.Value;
                        }
                    }
                }
            }
            return _IsEELDependency.Value;
        }

		public override void Delete()
		{
			// The base deletion runs first. CheckReferences then resolves the layer names to
			// objects, so DeleteLayer receives the layers the current names point to.
			base.Delete();
			CheckReferences();
			DeleteLayer(evdaniaSystem, LayerFlowDirectionArrowRef);
			DeleteLayer(evdaniaSystem, LayerInclineArrowRef);
			DeleteLayer(evdaniaSystem, LayerProfilRef);
			DeleteLayer(evdaniaSystem, LayerProfilRef);
			DeleteLayer(evdaniaSystem, LayerSohlhoeheRef);
		}

        public double FaktorProfilBreiteEff
        {
            // Effective profile factor: the stored factor times GipsMassstab.Profil, for example
            // 1.5 × 2 = 3.0. The raw field is read, so a value not yet replaced by
            // CheckFaktorProfilBreite is used as it is.
            get { return m_FaktorProfilBreite * GipsMassstab.Profil; }
        }
	}
}
