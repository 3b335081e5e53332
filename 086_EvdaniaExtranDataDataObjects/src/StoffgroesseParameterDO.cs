/*
 * Holds one set of substance-specific parameters tied to one StoffgroesseDO and one
 * AbflussParameterDO, and reads and writes that set in the database. Each reference is kept twice,
 * as a name string and as the resolved object, and the paired setters keep the two in step and
 * rerun the matching reference rule. Every setter marks the object modified only when the value
 * really changes, and wraps its change notifications in started/changed/finished calls. Copy2Old
 * and CopyFromOld snapshot and restore the editable fields. ExecuteDbCommand sends the object
 * either to the result table or to the model table. The static helpers build one parameter set per
 * substance and runoff-parameter pair, and Reset fills it from the substance's values.
 */
using System;
using System.ComponentModel;
using NetTopologySuite.Geometries;

using Evdania.Basestructures;
using Evdania.Basestructures.Enums;

using Evdania.Business.Framework;

using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// Stoffspezifische Parameter
	/// </summary>
    [Serializable()]
    [Description("")]
	[ResultOutput("StoffgroesseParameter", true)]
	[DBModel("StoffgroesseParameter", true)]
    public class StoffgroesseParameterDO : EvdaniaObjektDO
	{
		/// <summary>
		/// Name of the referenced StoffgroesseDO. The Stoffgroesse and StoffgroesseRef setters and
		/// CheckReferences keep this in step with m_StoffgroesseRef.
		/// </summary>
		protected string m_Stoffgroesse;
		/// <summary>
		/// Snapshot taken by Copy2Old and restored through the Stoffgroesse setter in CopyFromOld.
		/// Only the name is kept, so the object is resolved again on restore.
		/// </summary>
		protected string m_StoffgroesseOld;
		/// <summary>
		/// Resolved StoffgroesseDO. It may be null in memory, but the non-optional reference rule
		/// then reports an error, and the database writers store DBNull.
		/// </summary>
		private StoffgroesseDO m_StoffgroesseRef;

		/// <summary>
		/// Data object validation rule ruleStoffgroesseParameterStoffgroesseRef
		/// </summary>
		public static ValidationRule<StoffgroesseParameterDO> ruleStoffgroesseParameterStoffgroesseRef = new ValidationRule<StoffgroesseParameterDO>(
			entity => ruleStoffgroesseParameterStoffgroesseRef.Validate<StoffgroesseDO> (entity, entity.m_StoffgroesseRef),
			new CheckReference {
							Reference = "Stoffgroesse",
							Typ = ValidationType.Error,
							Optional = false,
							Category = "",
							ErrorNumber = "",
						  }
		, "ruleStoffgroesseParameterStoffgroesseRef".GetHashCode(), "Stoffgroesse");


		/// <summary>
		/// Name of the referenced AbflussParameterDO. It is paired with m_AbflussParameterRef the
		/// same way as the Stoffgroesse fields.
		/// </summary>
		protected string m_AbflussParameter;
		protected string m_AbflussParameterOld;
		private AbflussParameterDO m_AbflussParameterRef;

		/// <summary>
		/// Data object validation rule ruleStoffgroesseParameterAbflussParameterRef
		/// </summary>
		public static ValidationRule<StoffgroesseParameterDO> ruleStoffgroesseParameterAbflussParameterRef = new ValidationRule<StoffgroesseParameterDO>(
			entity => ruleStoffgroesseParameterAbflussParameterRef.Validate<AbflussParameterDO> (entity, entity.m_AbflussParameterRef),
			new CheckReference {
							Reference = "AbflussParameter",
							Typ = ValidationType.Error,
							Optional = false,
							Category = "",
							ErrorNumber = "",
						  }
		, "ruleStoffgroesseParameterAbflussParameterRef".GetHashCode(), "AbflussParameter");


		/// <summary>
		/// Mode of this parameter set. Reset always sets it to EStoffgroesseParameter.Variabel.
		/// </summary>
		protected EStoffgroesseParameter m_Modus;
		protected EStoffgroesseParameter m_ModusOld;

		


		/// <summary>
		/// Rain-water concentration in mg/l. Reset copies it from the referenced StoffgroesseDO.
		/// </summary>
		protected double m_Regenwasserkonzentration;
		protected double m_RegenwasserkonzentrationOld;

		


		/// <summary>
		/// Schmutzabtrag is the only value written by ExecuteDbCommandStamm but not by
		/// ExecuteDbCommandResult, in line with its property having no ResultOutput attribute.
		/// Reset leaves it unchanged.
		/// </summary>
		protected double m_Schmutzabtrag;
		protected double m_SchmutzabtragOld;

		


		/// <summary>
		/// Upper bound checked by ruleStoffgroesseParameter. The setters do not enforce it; only
		/// Validate and ValidateClass report Start &gt; Max.
		/// </summary>
		protected double m_SchmutzfrachtpotenzialMax;
		protected double m_SchmutzfrachtpotenzialMaxOld;

		


		/// <summary>
		/// Must not exceed SchmutzfrachtpotenzialMax. For example, Start 50 with Max 40 makes
		/// Validate return false, while Start 40 with Max 40 passes.
		/// </summary>
		protected double m_SchmutzfrachtpotenzialStart;
		protected double m_SchmutzfrachtpotenzialStartOld;

		


		/// <summary>
		/// Copied from the substance by Reset, like Abtragsrate.
		/// </summary>
		protected double m_Akkumulationsrate;
		protected double m_AkkumulationsrateOld;

		


		protected double m_Abtragsrate;
		protected double m_AbtragsrateOld;

		


		/// <summary>
		/// Dry-weather concentration in mg/l, filled by Reset from the substance.
		/// </summary>
		protected double m_Trockenwetterkonzentration;
		protected double m_TrockenwetterkonzentrationOld;

		


		/// <summary>
		/// The three Kat concentrations are never touched by Reset. A set made by
		/// CreateStandardParametersatz keeps their defaults until something assigns them.
		/// </summary>
		protected double m_RegenwasserkonzentrationKat1;
		protected double m_RegenwasserkonzentrationKat1Old;

		


		protected double m_RegenwasserkonzentrationKat2;
		protected double m_RegenwasserkonzentrationKat2Old;

		


		protected double m_RegenwasserkonzentrationKat3;
		protected double m_RegenwasserkonzentrationKat3Old;

		/// <summary>
		/// Data object validation rule ruleStoffgroesseParameter
		/// </summary>
		public static ValidationRule<StoffgroesseParameterDO> ruleStoffgroesseParameter = new ValidationRule<StoffgroesseParameterDO>(
			entity => ruleStoffgroesseParameter.Validate<string> (entity, entity.Name),
			new CheckCondition<StoffgroesseParameterDO> { 
								Condition = Me => Me.SchmutzfrachtpotenzialStart <= Me.SchmutzfrachtpotenzialMax, 
								Message = "Me.SchmutzfrachtpotenzialStart <= Me.SchmutzfrachtpotenzialMax", 
								Typ = ValidationType.Error,
							  }

		, "ruleStoffgroesseParameter".GetHashCode(), "");

		/// <summary>
		/// No help topic is linked to this type; 0 is returned for every instance.
		/// </summary>
		public override int GetHelpId()
		{
			return 0;
		}

		[ResultOutput(30)]
		[DBModel(30)]
		[Description("")]
		[EvdaniaMetaData("StoffgroesseParameterDO_Stoffgroesse", -1, false, true, true, false, true, 30, true)]
		public string Stoffgroesse { 
			get {
				return m_Stoffgroesse;
			}
			// The string setter trims first, compares next, notifies around the reference update,
			// and notifies the Ref property too, because its object may have changed.
			set {
				bool propertyAssigned = false;
				// Trailing blanks are trimmed only when the system is present and its TrimEnd flag
				// is on. Otherwise the value is stored as given, and null is never trimmed.
				if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
				{
					value = value.TrimEnd();
				}
				// The comparison is made after trimming, so assigning "X  " when "X" is stored
				// counts as no change and neither marks the object modified nor notifies.
				if (value != m_Stoffgroesse)
				{
					SetModified();
					m_Stoffgroesse = value;
					propertyAssigned = true;
				};
				if (propertyAssigned)
				{
					NotifyPropertyChangedStarted("Stoffgroesse");
				};
				// The reference is resolved from the name and revalidated on every assignment,
				// even an unchanged one. Setting the same name again therefore refreshes
				// m_StoffgroesseRef and the rule result.
				SetReferenceName(ref m_StoffgroesseRef, m_Stoffgroesse);
				ruleStoffgroesseParameterStoffgroesseRef.IsValid(this);
				if (propertyAssigned)
				{
					// The Ref notification follows the name notification, because SetReferenceName
					// above may have replaced the object.
					NotifyPropertyChanged("Stoffgroesse");
					NotifyPropertyChanged("StoffgroesseRef");
					NotifyPropertyChangedFinished("Stoffgroesse");
				};
			}
		}

		/// <summary>
		/// Attribut Stoffgroesse
		/// </summary>
		[ResultOutput("int?")]
		[DBModel("int?")]
		[Description("Referenz")]public StoffgroesseDO StoffgroesseRef {
			get {
				return m_StoffgroesseRef;
			}
			set {
				// Whether anything is notified or marked modified depends only on whether the
				// incoming object differs from the current one.
				bool propertyAssigned =  value != m_StoffgroesseRef;
				if (propertyAssigned)
				{
					NotifyPropertyChangedStarted("StoffgroesseRef");
				};
				// The current name is kept so the code can tell afterwards whether SetReference
				// also changed the linked name. Only then is a Stoffgroesse notification raised.
				var linkValueStoffgroesse = m_Stoffgroesse;
				// Both the object field and the name field are passed by ref, so this call can
				// update the name along with the object.
				SetReference(ref m_StoffgroesseRef, ref m_Stoffgroesse, value);
				ruleStoffgroesseParameterStoffgroesseRef.IsValid(this);
				if (propertyAssigned)
				{
					// Unlike the string setter, this one marks the object modified only after
					// SetReference and the rule check have run.
					SetModified();
					NotifyPropertyChanged("StoffgroesseRef");
					NotifyPropertyChangedFinished("StoffgroesseRef");
				// This notification sits inside the propertyAssigned block, so a name change is
				// reported only when the object itself changed too.
				if (linkValueStoffgroesse != m_Stoffgroesse)
				{
					NotifyPropertyChanged("Stoffgroesse");
				};
				};
			}
		}

		[ResultOutput(30)]
		[DBModel(30)]
		[Description("")]
		[EvdaniaMetaData("StoffgroesseParameterDO_AbflussParameter", -1, false, false, false, false, true, 30, true)]
		public string AbflussParameter { 
			get {
				return m_AbflussParameter;
			}
			set {
				bool propertyAssigned = false;
				if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
				{
					value = value.TrimEnd();
				}
				if (value != m_AbflussParameter)
				{
					SetModified();
					m_AbflussParameter = value;
					propertyAssigned = true;
				};
				if (propertyAssigned)
				{
					NotifyPropertyChangedStarted("AbflussParameter");
				};
				SetReferenceName(ref m_AbflussParameterRef, m_AbflussParameter);
				ruleStoffgroesseParameterAbflussParameterRef.IsValid(this);
				if (propertyAssigned)
				{
					NotifyPropertyChanged("AbflussParameter");
					NotifyPropertyChanged("AbflussParameterRef");
					NotifyPropertyChangedFinished("AbflussParameter");
				};
			}
		}

		/// <summary>
		/// Attribut AbflussParameter
		/// </summary>
		[ResultOutput("int?")]
		[DBModel("int?")]
		[Description("Referenz")]public AbflussParameterDO AbflussParameterRef {
			get {
				return m_AbflussParameterRef;
			}
			set {
				// Same pattern as StoffgroesseRef: the old name is compared after SetReference to
				// decide on an extra AbflussParameter notification.
				bool propertyAssigned =  value != m_AbflussParameterRef;
				if (propertyAssigned)
				{
					NotifyPropertyChangedStarted("AbflussParameterRef");
				};
				var linkValueAbflussParameter = m_AbflussParameter;
				SetReference(ref m_AbflussParameterRef, ref m_AbflussParameter, value);
				ruleStoffgroesseParameterAbflussParameterRef.IsValid(this);
				if (propertyAssigned)
				{
					SetModified();
					NotifyPropertyChanged("AbflussParameterRef");
					NotifyPropertyChangedFinished("AbflussParameterRef");
				if (linkValueAbflussParameter != m_AbflussParameter)
				{
					NotifyPropertyChanged("AbflussParameter");
				};
				};
			}
		}

		[ResultOutput("EStoffgroesseParameter")]
		[DBModel("EStoffgroesseParameter")]
		[Description("")]
		[EvdaniaMetaData("StoffgroesseParameterDO_Modus", -1, false, false, false, false, false, -1, false)]
		public EStoffgroesseParameter Modus { 
			get {
				return m_Modus;
			}
			// Plain value setters like this one run no validation rule. Range and consistency
			// checks happen only in Validate and ValidateClass.
			set {
				bool propertyAssigned = false;
				if (value != m_Modus)
				{
					SetModified();
					m_Modus = value;
					propertyAssigned = true;
				};
				if (propertyAssigned)
				{
					NotifyPropertyChangedStarted("Modus");
				};
				if (propertyAssigned)
				{
					NotifyPropertyChanged("Modus");
					NotifyPropertyChangedFinished("Modus");
				};
			}
		}

		[ResultOutput("double")]
		[DBModel("double")]
		[Description("")]
		[Unit("mg_l", "mg/l", "Milligramm pro Liter")]
		[EvdaniaMetaData("StoffgroesseParameterDO_Regenwasserkonzentration", -1, false, true, false, false, false, -1, true)]
		public double Regenwasserkonzentration { 
			get {
				return m_Regenwasserkonzentration;
			}
			set {
				bool propertyAssigned = false;
				// Because double NaN never equals itself, assigning NaN always counts as a change
				// here and in the other double setters.
				if (value != m_Regenwasserkonzentration)
				{
					SetModified();
					m_Regenwasserkonzentration = value;
					propertyAssigned = true;
				};
				if (propertyAssigned)
				{
					NotifyPropertyChangedStarted("Regenwasserkonzentration");
				};
				if (propertyAssigned)
				{
					NotifyPropertyChanged("Regenwasserkonzentration");
					NotifyPropertyChangedFinished("Regenwasserkonzentration");
				};
			}
		}

		/// <summary>
		/// Bei Modus Konstant und Variabel
		/// </summary>
		[DBModel("double")]
		[Description("Bei Modus Konstant und Variabel")]
		[Unit("kg_ha_a", "kg/(ha*a)", "Kilogramm pro Hektar und Jahr")]
		[EvdaniaMetaData("StoffgroesseParameterDO_Schmutzabtrag", -1, false, true, false, false, false, -1, true)]
		public double Schmutzabtrag { 
			get {
				return m_Schmutzabtrag;
			}
			set {
				bool propertyAssigned = false;
				if (value != m_Schmutzabtrag)
				{
					SetModified();
					m_Schmutzabtrag = value;
					propertyAssigned = true;
				};
				if (propertyAssigned)
				{
					NotifyPropertyChangedStarted("Schmutzabtrag");
				};
				if (propertyAssigned)
				{
					NotifyPropertyChanged("Schmutzabtrag");
					NotifyPropertyChangedFinished("Schmutzabtrag");
				};
			}
		}

		[ResultOutput("double")]
		[DBModel("double")]
		[Description("")]
		[EvdaniaMetaData("StoffgroesseParameterDO_SchmutzfrachtpotenzialMax", -1, false, true, false, false, false, -1, true)]
		public double SchmutzfrachtpotenzialMax { 
			get {
				return m_SchmutzfrachtpotenzialMax;
			}
			set {
				bool propertyAssigned = false;
				if (value != m_SchmutzfrachtpotenzialMax)
				{
					SetModified();
					m_SchmutzfrachtpotenzialMax = value;
					propertyAssigned = true;
				};
				if (propertyAssigned)
				{
					NotifyPropertyChangedStarted("SchmutzfrachtpotenzialMax");
				};
				if (propertyAssigned)
				{
					NotifyPropertyChanged("SchmutzfrachtpotenzialMax");
					NotifyPropertyChangedFinished("SchmutzfrachtpotenzialMax");
				};
			}
		}

		[ResultOutput("double")]
		[DBModel("double")]
		[Description("")]
		[EvdaniaMetaData("StoffgroesseParameterDO_SchmutzfrachtpotenzialStart", -1, false, true, false, false, false, -1, true)]
		public double SchmutzfrachtpotenzialStart { 
			get {
				return m_SchmutzfrachtpotenzialStart;
			}
			set {
				bool propertyAssigned = false;
				if (value != m_SchmutzfrachtpotenzialStart)
				{
					SetModified();
					m_SchmutzfrachtpotenzialStart = value;
					propertyAssigned = true;
				};
				if (propertyAssigned)
				{
					NotifyPropertyChangedStarted("SchmutzfrachtpotenzialStart");
				};
				if (propertyAssigned)
				{
					NotifyPropertyChanged("SchmutzfrachtpotenzialStart");
					NotifyPropertyChangedFinished("SchmutzfrachtpotenzialStart");
				};
			}
		}

		[ResultOutput("double")]
		[DBModel("double")]
		[Description("")]
		[EvdaniaMetaData("StoffgroesseParameterDO_Akkumulationsrate", -1, false, true, false, false, false, -1, true)]
		public double Akkumulationsrate { 
			get {
				return m_Akkumulationsrate;
			}
			set {
				bool propertyAssigned = false;
				if (value != m_Akkumulationsrate)
				{
					SetModified();
					m_Akkumulationsrate = value;
					propertyAssigned = true;
				};
				if (propertyAssigned)
				{
					NotifyPropertyChangedStarted("Akkumulationsrate");
				};
				if (propertyAssigned)
				{
					NotifyPropertyChanged("Akkumulationsrate");
					NotifyPropertyChangedFinished("Akkumulationsrate");
				};
			}
		}

		[ResultOutput("double")]
		[DBModel("double")]
		[Description("")]
		[EvdaniaMetaData("StoffgroesseParameterDO_Abtragsrate", -1, false, true, false, false, false, -1, true)]
		public double Abtragsrate { 
			get {
				return m_Abtragsrate;
			}
			set {
				bool propertyAssigned = false;
				if (value != m_Abtragsrate)
				{
					SetModified();
					m_Abtragsrate = value;
					propertyAssigned = true;
				};
				if (propertyAssigned)
				{
					NotifyPropertyChangedStarted("Abtragsrate");
				};
				if (propertyAssigned)
				{
					NotifyPropertyChanged("Abtragsrate");
					NotifyPropertyChangedFinished("Abtragsrate");
				};
			}
		}

		[ResultOutput("double")]
		[DBModel("double")]
		[Description("")]
		[Unit("mg_l", "mg/l", "Milligramm pro Liter")]
		[EvdaniaMetaData("StoffgroesseParameterDO_Trockenwetterkonzentration", -1, false, true, false, false, false, -1, true)]
		public double Trockenwetterkonzentration { 
			get {
				return m_Trockenwetterkonzentration;
			}
			set {
				bool propertyAssigned = false;
				if (value != m_Trockenwetterkonzentration)
				{
					SetModified();
					m_Trockenwetterkonzentration = value;
					propertyAssigned = true;
				};
				if (propertyAssigned)
				{
					NotifyPropertyChangedStarted("Trockenwetterkonzentration");
				};
				if (propertyAssigned)
				{
					NotifyPropertyChanged("Trockenwetterkonzentration");
					NotifyPropertyChangedFinished("Trockenwetterkonzentration");
				};
			}
		}

		[ResultOutput("double")]
		[DBModel("double")]
		[Description("")]
		[Unit("mg_l", "mg/l", "Milligramm pro Liter")]
		[EvdaniaMetaData("StoffgroesseParameterDO_RegenwasserkonzentrationKat1", -1, false, true, false, false, false, -1, true)]
		public double RegenwasserkonzentrationKat1 { 
			get {
				return m_RegenwasserkonzentrationKat1;
			}
			set {
				bool propertyAssigned = false;
				if (value != m_RegenwasserkonzentrationKat1)
				{
					SetModified();
					m_RegenwasserkonzentrationKat1 = value;
					propertyAssigned = true;
				};
				if (propertyAssigned)
				{
					NotifyPropertyChangedStarted("RegenwasserkonzentrationKat1");
				};
				if (propertyAssigned)
				{
					NotifyPropertyChanged("RegenwasserkonzentrationKat1");
					NotifyPropertyChangedFinished("RegenwasserkonzentrationKat1");
				};
			}
		}

		[ResultOutput("double")]
		[DBModel("double")]
		[Description("")]
		[Unit("mg_l", "mg/l", "Milligramm pro Liter")]
		[EvdaniaMetaData("StoffgroesseParameterDO_RegenwasserkonzentrationKat2", -1, false, true, false, false, false, -1, true)]
		public double RegenwasserkonzentrationKat2 { 
			get {
				return m_RegenwasserkonzentrationKat2;
			}
			set {
				bool propertyAssigned = false;
				if (value != m_RegenwasserkonzentrationKat2)
				{
					SetModified();
					m_RegenwasserkonzentrationKat2 = value;
					propertyAssigned = true;
				};
				if (propertyAssigned)
				{
					NotifyPropertyChangedStarted("RegenwasserkonzentrationKat2");
				};
				if (propertyAssigned)
				{
					NotifyPropertyChanged("RegenwasserkonzentrationKat2");
					NotifyPropertyChangedFinished("RegenwasserkonzentrationKat2");
				};
			}
		}

		[ResultOutput("double")]
		[DBModel("double")]
		[Description("")]
		[Unit("mg_l", "mg/l", "Milligramm pro Liter")]
		[EvdaniaMetaData("StoffgroesseParameterDO_RegenwasserkonzentrationKat3", -1, false, true, false, false, false, -1, true)]
		public double RegenwasserkonzentrationKat3 { 
			get {
				return m_RegenwasserkonzentrationKat3;
			}
			set {
				bool propertyAssigned = false;
				if (value != m_RegenwasserkonzentrationKat3)
				{
					SetModified();
					m_RegenwasserkonzentrationKat3 = value;
					propertyAssigned = true;
				};
				if (propertyAssigned)
				{
					NotifyPropertyChangedStarted("RegenwasserkonzentrationKat3");
				};
				if (propertyAssigned)
				{
					NotifyPropertyChanged("RegenwasserkonzentrationKat3");
					NotifyPropertyChangedFinished("RegenwasserkonzentrationKat3");
				};
			}
		}

		/// <summary>
		/// Schreibe TS intern erzeugte Objekte in entsprechende Ergebnis-Tabelle der Datenbank.
		/// </summary>
		protected override bool ResultOutput => true;
		/// <summary>
		/// Die Ergebnis-Tabelle, in die das Objekt geschrieben wird.
		/// </summary>
		protected override string ResultTable => "StoffgroesseParameter";
		private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
		{
			command.Parameters["@Stoffgroesse"].Value = Stoffgroesse;
			// A missing reference is stored as DBNull; otherwise the referenced object's Id is
			// stored.
			if (this.StoffgroesseRef != null) {
				command.Parameters["@StoffgroesseRef"].Value = this.StoffgroesseRef.Id;
			} else {
				command.Parameters["@StoffgroesseRef"].Value = System.DBNull.Value;
			}
			command.Parameters["@AbflussParameter"].Value = AbflussParameter;
			if (this.AbflussParameterRef != null) {
				command.Parameters["@AbflussParameterRef"].Value = this.AbflussParameterRef.Id;
			} else {
				command.Parameters["@AbflussParameterRef"].Value = System.DBNull.Value;
			}
			// The enum value is passed as is, so its conversion to a column value is left to the
			// provider.
			command.Parameters["@Modus"].Value = Modus;
			command.Parameters["@Regenwasserkonzentration"].Value = Regenwasserkonzentration;
			command.Parameters["@SchmutzfrachtpotenzialMax"].Value = SchmutzfrachtpotenzialMax;
			command.Parameters["@SchmutzfrachtpotenzialStart"].Value = SchmutzfrachtpotenzialStart;
			command.Parameters["@Akkumulationsrate"].Value = Akkumulationsrate;
			command.Parameters["@Abtragsrate"].Value = Abtragsrate;
			command.Parameters["@Trockenwetterkonzentration"].Value = Trockenwetterkonzentration;
			command.Parameters["@RegenwasserkonzentrationKat1"].Value = RegenwasserkonzentrationKat1;
			command.Parameters["@RegenwasserkonzentrationKat2"].Value = RegenwasserkonzentrationKat2;
			command.Parameters["@RegenwasserkonzentrationKat3"].Value = RegenwasserkonzentrationKat3;
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@Id"].Value = Id;
			command.Parameters["@Kommentar"].Value = Kommentar;
			// The timestamp goes through a converter that is given the command, so its form can
			// depend on that command.
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			// @Original_Id is filled only when the command declares it, so one method serves
			// commands with and without that parameter.
			if (command.Parameters.IndexOf("@Original_Id") >= 0) {
				command.Parameters["@Original_Id"].Value = Id;
			}
			// Any database error from the execution propagates to the caller, because nothing here
			// catches it.
			command.ExecuteNonQuery();
		}

		/// <summary>
		/// Turns on writing to the model table, which ExecuteDbCommandStamm handles.
		/// </summary>
		protected override bool ModelOutput => true;

		/// <summary>
		/// Schreibe das Objekt in die Datenbank
		/// </summary>
		/// <param name="command">Parameter für zugehöriges DbCommand-Objekt</param>
		private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
		{
			command.Parameters["@Stoffgroesse"].Value = Stoffgroesse;
			if (this.StoffgroesseRef != null) {
				command.Parameters["@StoffgroesseRef"].Value = this.StoffgroesseRef.Id;
			} else {
				command.Parameters["@StoffgroesseRef"].Value = System.DBNull.Value;
			}
			command.Parameters["@AbflussParameter"].Value = AbflussParameter;
			if (this.AbflussParameterRef != null) {
				command.Parameters["@AbflussParameterRef"].Value = this.AbflussParameterRef.Id;
			} else {
				command.Parameters["@AbflussParameterRef"].Value = System.DBNull.Value;
			}
			command.Parameters["@Modus"].Value = Modus;
			command.Parameters["@Regenwasserkonzentration"].Value = Regenwasserkonzentration;
			// The model table also receives Schmutzabtrag, which the result command leaves out.
			command.Parameters["@Schmutzabtrag"].Value = Schmutzabtrag;
			command.Parameters["@SchmutzfrachtpotenzialMax"].Value = SchmutzfrachtpotenzialMax;
			command.Parameters["@SchmutzfrachtpotenzialStart"].Value = SchmutzfrachtpotenzialStart;
			command.Parameters["@Akkumulationsrate"].Value = Akkumulationsrate;
			command.Parameters["@Abtragsrate"].Value = Abtragsrate;
			command.Parameters["@Trockenwetterkonzentration"].Value = Trockenwetterkonzentration;
			command.Parameters["@RegenwasserkonzentrationKat1"].Value = RegenwasserkonzentrationKat1;
			command.Parameters["@RegenwasserkonzentrationKat2"].Value = RegenwasserkonzentrationKat2;
			command.Parameters["@RegenwasserkonzentrationKat3"].Value = RegenwasserkonzentrationKat3;
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@Id"].Value = Id;
			command.Parameters["@Kommentar"].Value = Kommentar;
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			if (command.Parameters.IndexOf("@Original_Id") >= 0) {
				command.Parameters["@Original_Id"].Value = Id;
			}
			command.ExecuteNonQuery();
		}

		/// <summary>
		/// Snapshots every editable field, including the inherited name and comment. Reference
		/// objects, Id and LastModified are not copied; only the reference names are.
		/// </summary>
		protected override void Copy2Old()
		{
			m_StoffgroesseOld = m_Stoffgroesse;
			m_AbflussParameterOld = m_AbflussParameter;
			m_ModusOld = m_Modus;
			m_RegenwasserkonzentrationOld = m_Regenwasserkonzentration;
			m_SchmutzabtragOld = m_Schmutzabtrag;
			m_SchmutzfrachtpotenzialMaxOld = m_SchmutzfrachtpotenzialMax;
			m_SchmutzfrachtpotenzialStartOld = m_SchmutzfrachtpotenzialStart;
			m_AkkumulationsrateOld = m_Akkumulationsrate;
			m_AbtragsrateOld = m_Abtragsrate;
			m_TrockenwetterkonzentrationOld = m_Trockenwetterkonzentration;
			m_RegenwasserkonzentrationKat1Old = m_RegenwasserkonzentrationKat1;
			m_RegenwasserkonzentrationKat2Old = m_RegenwasserkonzentrationKat2;
			m_RegenwasserkonzentrationKat3Old = m_RegenwasserkonzentrationKat3;
			m_NameOld = m_Name;
			m_KommentarOld = m_Kommentar;
		}

		/// <summary>
		/// Restores through the public setters, not the fields. Each differing value therefore
		/// marks the object modified and fires notifications, and each reference name is resolved
		/// and revalidated again.
		/// </summary>
		protected override void CopyFromOld()
		{
			Stoffgroesse = m_StoffgroesseOld;
			AbflussParameter = m_AbflussParameterOld;
			Modus = m_ModusOld;
			Regenwasserkonzentration = m_RegenwasserkonzentrationOld;
			Schmutzabtrag = m_SchmutzabtragOld;
			SchmutzfrachtpotenzialMax = m_SchmutzfrachtpotenzialMaxOld;
			SchmutzfrachtpotenzialStart = m_SchmutzfrachtpotenzialStartOld;
			Akkumulationsrate = m_AkkumulationsrateOld;
			Abtragsrate = m_AbtragsrateOld;
			Trockenwetterkonzentration = m_TrockenwetterkonzentrationOld;
			RegenwasserkonzentrationKat1 = m_RegenwasserkonzentrationKat1Old;
			RegenwasserkonzentrationKat2 = m_RegenwasserkonzentrationKat2Old;
			RegenwasserkonzentrationKat3 = m_RegenwasserkonzentrationKat3Old;
			Name = m_NameOld;
			Kommentar = m_KommentarOld;
		}

		/// <summary>
		/// Führe einen Prozessschritt auf dem angegebenen DbCommand aus.
		/// Der genaue Vorgang wird durch die benutzten Attribute des Objektes gesteuert.
		/// </summary>
		/// <remarks>
		/// <para>
		/// Ablaufsteuerung:
		/// </para><list>
		/// <item><see cref="ResultOutput"/>.</item>
		/// <item><see cref="ExecuteDbCommandResult"/>.</item>
		/// <item><see cref="ModelOutput"/>.</item>
		/// <item><see cref="ExecuteDbCommandStamm"/>.</item>
		/// </list>
		/// </remarks>
		/// <typeparam name="DBAttributeTyp">Attributtyp Database oder Result.</typeparam>
		/// <param name="command">
		/// Zu verwendendes DbCommand-Objekt.
		/// </param>
		protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
		{
			// The exact type argument picks the target. ResultOutputAttribute writes the result
			// table, and any other type falls through to the model table.
			if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
			{
			   	ExecuteDbCommandResult(command);
				return;
			}
			ExecuteDbCommandStamm(command);
		}

		/// <summary>
		/// Objektkorrektheit überprüfen
		/// </summary>
		public override bool Validate()
		{
			// The base check runs first. The non-short-circuit &= still runs the Start <= Max rule
			// when the base check fails, so all errors are collected.
			bool checkResult = base.Validate();
			checkResult &= ruleStoffgroesseParameter.IsValid(this);
			return checkResult;
		}

		/// <summary>
		/// Objektkorrektheitsregeln der gesamten Klasse überprüfen
		/// </summary>
		public override bool ValidateClass()
		{
			bool checkResult = base.ValidateClass();
			// Same combination as Validate: base class rules first, then the Start <= Max rule,
			// always both evaluated.
			checkResult &= ruleStoffgroesseParameter.IsValid(this);
			return checkResult;
		}

		/// <summary>
		/// Referenzen überprüfen
		/// </summary>
		public override void CheckReferences()
		{
			// Re-resolves both references from their stored names and revalidates them, without
			// setting modified or raising notifications.
			base.CheckReferences();
			SetReferenceName(ref m_StoffgroesseRef, m_Stoffgroesse);
			ruleStoffgroesseParameterStoffgroesseRef.IsValid(this);
			SetReferenceName(ref m_AbflussParameterRef, m_AbflussParameter);
			ruleStoffgroesseParameterAbflussParameterRef.IsValid(this);
		}

		/// <summary>
		/// Vorbereitung Stoffgroesse-Mehrfachzuweisung.
		/// Rückgängigmachen der Abflusseinfluss-Zuweisungen an abflussparameter.
		/// </summary>
		public static void InitMehrfachzuweisung(EvdaniaSystem system)
		{
			//Rückgängigmachen der Abflusseinfluss-Zuweisungen an abflussparameter.
			system.GetList<AbflussParameterDO>().ForEach(se => se.ResetStoffgroesse(false, false));
		}
		
		/// <summary>
		/// Anlegen der Standard-Parametersaetze fuer die vorhandenen Stoffgroessen und Parameter
		/// </summary>
		public static void CreateStandardParametersaetze(EvdaniaSystem extranSystem) 
		{
			// Builds one new set per pair, so 3 substances and 4 runoff parameters give 12 sets on
			// each call.
			foreach(var stoff in extranSystem.GetList<StoffgroesseDO>())
			{ 
				foreach(var parameter in extranSystem.GetList<AbflussParameterDO>())
				{
					CreateStandardParametersatz(extranSystem, stoff, parameter);
				}
			}
		}
		
		/// <summary>
		/// Creates one set for one substance and runoff-parameter pair and fills it from the
		/// substance. The references must be set before Reset, because Reset reads
		/// m_StoffgroesseRef.
		/// </summary>
		public static void CreateStandardParametersatz(EvdaniaSystem extranSystem, StoffgroesseDO stoff, AbflussParameterDO parameter)
		{
			var paramsatz = extranSystem.CreateEntity<StoffgroesseParameterDO>();
			// The name combines the new set's Id with the parameter's Id. For example, Id 17 and
			// parameter Id 4 give "17_SP_4".
			paramsatz.Name = paramsatz.Id + "_SP_" + parameter.Id;
			// Assigning the object also updates the Stoffgroesse name through SetReference. A null
			// stoff would leave m_StoffgroesseRef null and make Reset fail.
			paramsatz.StoffgroesseRef = stoff;
			paramsatz.AbflussParameterRef = parameter;
			paramsatz.Reset();
		}

		/// <summary>
		/// Joins both reference names with a space. For example, Stoffgroesse "A" and
		/// AbflussParameter "B" give "A B".
		/// </summary>
		public override string MergeName => $"{Stoffgroesse} {AbflussParameter}";

		/// <summary>
		/// Objekt mit Werten aus Stoffdaten und Parametersatz füllen 
		/// </summary>
		public void Reset()
		{
			// Requires m_StoffgroesseRef to be set, because it is dereferenced without a check.
			// Values go through the setters, so each real change marks the object modified and
			// notifies.
			Regenwasserkonzentration = m_StoffgroesseRef.Regenwasserkonzentration;
			Trockenwetterkonzentration = m_StoffgroesseRef.Trockenwetterkonzentration;

			// Reset sets the mode itself; it is not taken from the substance.
			Modus = EStoffgroesseParameter.Variabel;
			// Max is set before Start, but the order does not matter to ruleStoffgroesseParameter,
			// since that rule runs only when Validate or ValidateClass is called.
			SchmutzfrachtpotenzialMax = m_StoffgroesseRef.SchmutzfrachtpotenzialMax;
			SchmutzfrachtpotenzialStart = m_StoffgroesseRef.SchmutzfrachtpotenzialStart;
			Akkumulationsrate = m_StoffgroesseRef.Akkumulationsrate;
			Abtragsrate = m_StoffgroesseRef.Abtragsrate;
		}

        /// <summary>
        /// Hides Name, LastModified and Kommentar from the generic GUI; every other property's
        /// visibility is decided by the base class.
        /// </summary>
        public override bool GetGUIVisibility(string property)
        {
			//Eigene Maske für Parameter, Sichtbarkeit dieser Eigenschaften unterbinden:
			if (property == "Name" ||
				property == "LastModified" ||
				property == "Kommentar")
			{
				return false;
			}

			return base.GetGUIVisibility(property);
		}
	}


}
