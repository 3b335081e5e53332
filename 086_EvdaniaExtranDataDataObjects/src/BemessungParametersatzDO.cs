/*
 * Holds the settings of one Bemessung run on top of the inherited run parameter set: a linked
 * ExtranParametersatzDO, two GruppeDO groups of Haltungen, a ProfilListeDO, an Auslastung
 * percentage and a Standardprofile flag. Each reference comes as a pair: a name string and an
 * object. The setters keep the two in step through SetReferenceName and SetReference, mark the
 * object modified, raise started/changed/finished notifications and rerun the matching static
 * ValidationRule. Validate, ValidateClass and CheckReferences rerun those rules on demand.
 * ExecuteDbCommand writes the object by picking a Result or a Stamm parameter binding, and
 * Copy2Old/CopyFromOld take and restore a snapshot of the editable fields.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;

namespace Evdania.Extran.Data.DataObjects
{
	#region Code for Business Tables

	[Serializable]
	[global::System.ComponentModel.Description("")]
	[ResultOutputAttribute("BemessungParametersatz", true)]
	[DBModelAttribute("BemessungParametersatz", true)]
	public class BemessungParametersatzDO : RechenlaufParametersatzDO
	{
		/// <summary>
		/// Returns true unconditionally, so the inherited simulation-start check never fails for
		/// this type; the end and start-minimum overrides below do the same.
		/// </summary>
		protected override bool CheckSimAnfang()
		{
			return true;
		}

		protected override bool CheckSimEnde()
		{
			return true;
		}

		protected override bool CheckSimAnfangMinimum()
		{
			return true;
		}

		/// <summary>
		/// Condition behind ruleBemessungParametersatzExtranParametersatz. It fails whenever no
		/// ExtranParametersatzDO object is attached, whatever string ExtranParametersatz holds, so
		/// a name that does not resolve to an object is reported as an error.
		/// </summary>
		protected bool CheckParameterRefExtran()
		{
			return ExtranParametersatzRef != null;
		}

		/// <summary>
		/// Condition behind the class rule's profile-list warning, and it is only checked when
		/// Standardprofile is off and a ProfilListeRef exists. It fails if either DurchmesserMaul
		/// or DurchmesserEi has entries, and a null list counts as empty. Example: Standardprofile
		/// false with a list holding 2 DurchmesserEi entries gives false and a warning.
		/// Standardprofile true, or no list attached, always gives true.
		/// </summary>
		protected virtual bool CheckProfillisteKreis()
		{
			if (!Standardprofile && ProfilListeRef != null)
			{
				if (ProfilListeRef.DurchmesserMaul != null && ProfilListeRef.DurchmesserMaul.Count > 0)
				{
					return false;
				}
				if (ProfilListeRef.DurchmesserEi != null && ProfilListeRef.DurchmesserEi.Count > 0)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Strips the directory and extension from the linked Extran set's ErgebnisAusgabedatei and
		/// appends "-bem.idbr". Example: "C:\runs\netz.idbr" gives "netz-bem.idbr". With no Extran
		/// set, GetFileNameWithoutExtension receives null and returns null, so the result is just
		/// "-bem.idbr".
		/// </summary>
		public override void SetDefaultNameErgebnisAusgabedatei()
		{
			ErgebnisAusgabedatei = Path.GetFileNameWithoutExtension(ExtranParametersatzRef?.ErgebnisAusgabedatei) + "-bem.idbr";
		}

		/// <summary>
		/// With no HaltungenRef group, the candidates are every object whose exact runtime type is
		/// RohrDO, so subclasses are excluded, and whose Planungsstatus is neither AusserBetrieb
		/// nor Verfuellt. With a group, the candidates are the group's GetAktiveHaltungen. The
		/// check passes if at least one candidate has Profiltyp Kreis, so an empty candidate list
		/// fails and leads to the Haltungen warning.
		/// </summary>
		public bool CheckHaltungen()
		{
			List<RohrDO> haltungen = HaltungenRef == null
				? EvdaniaSystem.GetList<RohrDO>(ent => ent.GetType() == typeof(RohrDO) && ent.Planungsstatus != EPlanungsstatus.AusserBetrieb && ent.Planungsstatus != EPlanungsstatus.Verfuellt)
				: HaltungenRef.GetAktiveHaltungen();
			return haltungen.FindAll(ent => ent.Profiltyp == EProfiltyp.Kreis).Any();
		}

		/// <summary>
		/// Returns the same resource text that ruleBemessungParametersatzHaltungen uses as its
		/// message, so callers can show it outside the rule.
		/// </summary>
		public string FehlerMeldungHaltungen
		{
			get { return RechenlaufParameter_resx.BemessungParametersatzDO_Haltungen_ConditionValidator1; }
		}

		public override int GetHelpId()
		{
			return 0;
		}

		/// <summary>
		/// Stored name of the linked Extran set; the matching Old field holds the snapshot taken by
		/// Copy2Old and written back by CopyFromOld.
		/// </summary>
		protected string m_ExtranParametersatz = default;
		protected string m_ExtranParametersatzOld;
		[ResultOutput(30)]
		[DBModel(30)]
		[global::System.ComponentModel.Description("Verknüpfter Extran-Parametersatz für den Rechenlauf")]
		[EvdaniaMetaData("BemessungParametersatzDO_ExtranParametersatz", -1, required = false, nullable = true, columnDefault = false, isutility = false, columnNullable = true, columnLength = 30)]
		public string ExtranParametersatz
		{
			get { return m_ExtranParametersatz; }
			// Trimming happens before the comparison, so when the system's TrimEnd flag is on, a
			// value that differs only by trailing spaces neither marks the object modified nor
			// notifies. SetReferenceName and both rules run even when the value is unchanged,
			// which re-resolves the object each time. ExtranParametersatzRef is also notified
			// because resolving the name can replace the object.
			set
			{
				bool notify = false;
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
				{
					value = value.TrimEnd();
				}
                if (value != m_ExtranParametersatz)
				{
					SetModified();
					m_ExtranParametersatz = value;
					notify = true;
				}

				if (notify)
				{
					NotifyPropertyChangedStarted("ExtranParametersatz");
				}

				// Referenzattribute nachführen
				SetReferenceName(ref m_ExtranParametersatzRef, m_ExtranParametersatz);
				ruleBemessungParametersatzExtranParametersatz.IsValid(this);
				ruleBemessungParametersatzExtranParametersatzRef.IsValid(this);
				if (notify)
				{
					NotifyPropertyChanged("ExtranParametersatz");
					NotifyPropertyChanged("ExtranParametersatzRef");
					NotifyPropertyChangedFinished("ExtranParametersatz");
				}
			}
		}

		/// <summary>
		/// Value rule for ExtranParametersatz with one error-level condition,
		/// CheckParameterRefExtran. The lambda reads this static field itself; that works because
		/// the rule is only invoked after the field is initialised. The rule id is the hash of its
		/// own name, and the last argument binds it to the ExtranParametersatz property.
		/// </summary>
		public static ValidationRule<BemessungParametersatzDO> ruleBemessungParametersatzExtranParametersatz = new ValidationRule<BemessungParametersatzDO> (entity => ruleBemessungParametersatzExtranParametersatz.Validate(entity, entity.ExtranParametersatz), new CheckElement[] {
new CheckCondition<BemessungParametersatzDO>() { Condition = Me => Me.CheckParameterRefExtran(), Message = GetResourceString("BemessungParametersatzDO_ExtranParametersatz_ConditionValidator1"), Typ = Evdania.Basestructures.Enums.ValidationType.Error, Category = "Extran"},
		}, "ruleBemessungParametersatzExtranParametersatz".GetHashCode(), "ExtranParametersatz");
		private ExtranParametersatzDO m_ExtranParametersatzRef = default;
		[ResultOutput("int?")]
		[DBModel("int?")]
		[global::System.ComponentModel.Description("Referenz")]
		public ExtranParametersatzDO ExtranParametersatzRef {
			get { return m_ExtranParametersatzRef; }
			// notify is decided by reference inequality before anything changes. SetReference then
			// updates both the object and the name string. oldpropname keeps the previous name so
			// that ExtranParametersatz is notified only when the name actually changed. The
			// reference rule runs even when notify is false.
			set
			{
				bool notify = (value != m_ExtranParametersatzRef);
				if (notify) 
				{
					NotifyPropertyChangedStarted("ExtranParametersatzRef");
				}
				string oldpropname = m_ExtranParametersatz;
				SetReference(ref m_ExtranParametersatzRef, ref m_ExtranParametersatz, value);
				ruleBemessungParametersatzExtranParametersatzRef.IsValid(this);
				if (notify) 
				{
					SetModified();
					NotifyPropertyChanged("ExtranParametersatzRef");
					NotifyPropertyChangedFinished("ExtranParametersatzRef");
					if (oldpropname != m_ExtranParametersatz) 
					{
						NotifyPropertyChanged("ExtranParametersatz");
					}
				}
			}
		}

		/// <summary>
		/// Optional reference check at error level. It runs from both setters and from
		/// CheckReferences, but Validate does not call it.
		/// </summary>
		public static ValidationRule<BemessungParametersatzDO> ruleBemessungParametersatzExtranParametersatzRef = new ValidationRule<BemessungParametersatzDO> (entity => ruleBemessungParametersatzExtranParametersatzRef.Validate(entity, entity.m_ExtranParametersatzRef), new CheckElement[] {
new CheckReference() { Reference = "ExtranParametersatz", Typ = Evdania.Basestructures.Enums.ValidationType.Error, Optional = true, Category = "", ErrorNumber = ""},
		}, "ruleBemessungParametersatzExtranParametersatzRef".GetHashCode(), "ExtranParametersatz");
		/// <summary>
		/// Name of a GruppeDO group, kept in step with GesperrteHaltungenRef in the same way as the
		/// Extran pair. Only its reference rule runs, and that rule reports at Information level,
		/// so a bad name never makes the object invalid as an error.
		/// </summary>
		protected string m_GesperrteHaltungen;
		protected string m_GesperrteHaltungenOld;
		[ResultOutput(30)]
		[DBModel(30)]
		[global::System.ComponentModel.Description("deprecated")]
		[EvdaniaMetaData("BemessungParametersatzDO_GesperrteHaltungen", -1, required = true, nullable = false, columnDefault = false, isutility = false, columnNullable = true, columnLength = 30)]
		public string GesperrteHaltungen
		{
			get { return m_GesperrteHaltungen; }
			set
			{
				bool notify = false;
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
				{
					value = value.TrimEnd();
				}
                if (value != m_GesperrteHaltungen)
				{
					SetModified();
					m_GesperrteHaltungen = value;
					notify = true;
				}

				if (notify)
				{
					NotifyPropertyChangedStarted("GesperrteHaltungen");
				}

				// Referenzattribute nachführen
				SetReferenceName(ref m_GesperrteHaltungenRef, m_GesperrteHaltungen);
				ruleBemessungParametersatzGesperrteHaltungenRef.IsValid(this);
				if (notify)
				{
					NotifyPropertyChanged("GesperrteHaltungen");
					NotifyPropertyChanged("GesperrteHaltungenRef");
					NotifyPropertyChangedFinished("GesperrteHaltungen");
				}
			}
		}

		/// <summary>
		/// Reference check for GesperrteHaltungen at Information severity and marked optional.
		/// </summary>
		public static ValidationRule<BemessungParametersatzDO> ruleBemessungParametersatzGesperrteHaltungenRef = new ValidationRule<BemessungParametersatzDO> (entity => ruleBemessungParametersatzGesperrteHaltungenRef.Validate(entity, entity.m_GesperrteHaltungenRef), new CheckElement[] {
new CheckReference() { Reference = "GesperrteHaltungen", Typ = Evdania.Basestructures.Enums.ValidationType.Information, Optional = true, Category = "", ErrorNumber = ""},
		}, "ruleBemessungParametersatzGesperrteHaltungenRef".GetHashCode(), "GesperrteHaltungen");
		private GruppeDO m_GesperrteHaltungenRef = default;
		[ResultOutput("int?")]
		[DBModel("int?")]
		[global::System.ComponentModel.Description("Referenz")]
		public GruppeDO GesperrteHaltungenRef {
			get { return m_GesperrteHaltungenRef; }
			set
			{
				bool notify = (value != m_GesperrteHaltungenRef);
				if (notify) 
				{
					NotifyPropertyChangedStarted("GesperrteHaltungenRef");
				}
				string oldpropname = m_GesperrteHaltungen;
				SetReference(ref m_GesperrteHaltungenRef, ref m_GesperrteHaltungen, value);
				ruleBemessungParametersatzGesperrteHaltungenRef.IsValid(this);
				if (notify) 
				{
					SetModified();
					NotifyPropertyChanged("GesperrteHaltungenRef");
					NotifyPropertyChangedFinished("GesperrteHaltungenRef");
					if (oldpropname != m_GesperrteHaltungen) 
					{
						NotifyPropertyChanged("GesperrteHaltungen");
					}
				}
			}
		}

		protected double m_AuslastungOld;
		/// <summary>
		/// Auslastung as a percentage, defaulting to 80. The setter compares doubles with !=, so
		/// any change at all marks the object modified, and no trimming or clamping is applied.
		/// </summary>
		protected double m_Auslastung = 80D;
		[ResultOutput("double")]
		[DBModel("double")]
		[global::System.ComponentModel.Description("Auslastung am oberer Schacht bei Freispiegelabfluss.")]
		[Unit("Prozent", "%", "")]
		[EvdaniaMetaData("BemessungParametersatzDO_Auslastung", -1, required = false, nullable = true, columnDefault = false, isutility = false, columnNullable = false, columnLength = -1)]
		public double Auslastung
		{
			get { return m_Auslastung; }
			set
			{
				bool notify = false;
                if (value != m_Auslastung)
				{
					SetModified();
					m_Auslastung = value;
					notify = true;
				}

				if (notify)
				{
					NotifyPropertyChangedStarted("Auslastung");
				}

				ruleBemessungParametersatzAuslastung.IsValid(this);
				if (notify)
				{
					NotifyPropertyChanged("Auslastung");
					NotifyPropertyChangedFinished("Auslastung");
				}
			}
		}

		/// <summary>
		/// Two bounds, both including their limits. Values outside 10..99 are errors, and values
		/// above 90 get an extra warning. Examples: 95 passes the error check but triggers the
		/// warning, 99 is still accepted, 5 or 100 is an error. The warning check sets only Upper,
		/// so it does not look at the lower end.
		/// </summary>
		public static ValidationRule<BemessungParametersatzDO> ruleBemessungParametersatzAuslastung = new ValidationRule<BemessungParametersatzDO> (entity => ruleBemessungParametersatzAuslastung.Validate(entity, entity.Auslastung), new CheckElement[] {
new CheckDouble() { Lower = 10D, Upper = 99D, IncludeBoundaries = true, Typ = Evdania.Basestructures.Enums.ValidationType.Error, Category = "EXTRAN"},
new CheckDouble() { Upper = 90D, IncludeBoundaries = true, Typ = Evdania.Basestructures.Enums.ValidationType.Warning, Category = "EXTRAN"},
		}, "ruleBemessungParametersatzAuslastung".GetHashCode(), "Auslastung");
		protected bool m_StandardprofileOld;
		/// <summary>
		/// Defaults to true, which disables CheckProfillisteKreis. The setter runs no rule, so
		/// toggling it does not re-evaluate the profile-list warning until Validate or
		/// ValidateClass is called.
		/// </summary>
		protected bool m_Standardprofile = true;
		[ResultOutput("bool")]
		[DBModel("bool")]
		[global::System.ComponentModel.Description("Standardprofile gemäß DIN 4263")]
		[EvdaniaMetaData("BemessungParametersatzDO_Standardprofile", -1, required = false, nullable = true, columnDefault = false, isutility = false, columnNullable = false, columnLength = -1)]
		public bool Standardprofile
		{
			get { return m_Standardprofile; }
			set
			{
				bool notify = false;
                if (value != m_Standardprofile)
				{
					SetModified();
					m_Standardprofile = value;
					notify = true;
				}

				if (notify)
				{
					NotifyPropertyChangedStarted("Standardprofile");
				}

				if (notify)
				{
					NotifyPropertyChanged("Standardprofile");
					NotifyPropertyChangedFinished("Standardprofile");
				}
			}
		}

		/// <summary>
		/// Name of the ProfilListeDO, resolved to ProfilListeRef by SetReferenceName; its reference
		/// rule reports at error level.
		/// </summary>
		protected string m_ProfilListe = default;
		protected string m_ProfilListeOld;
		[ResultOutput(30)]
		[DBModel(30)]
		[global::System.ComponentModel.Description("")]
		[EvdaniaMetaData("BemessungParametersatzDO_ProfilListe", -1, required = true, nullable = true, columnDefault = false, isutility = false, columnNullable = true, columnLength = 30)]
		public string ProfilListe
		{
			get { return m_ProfilListe; }
			set
			{
				bool notify = false;
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
				{
					value = value.TrimEnd();
				}
                if (value != m_ProfilListe)
				{
					SetModified();
					m_ProfilListe = value;
					notify = true;
				}

				if (notify)
				{
					NotifyPropertyChangedStarted("ProfilListe");
				}

				// Referenzattribute nachführen
				SetReferenceName(ref m_ProfilListeRef, m_ProfilListe);
				ruleBemessungParametersatzProfilListeRef.IsValid(this);
				if (notify)
				{
					NotifyPropertyChanged("ProfilListe");
					NotifyPropertyChanged("ProfilListeRef");
					NotifyPropertyChangedFinished("ProfilListe");
				}
			}
		}

		/// <summary>
		/// Optional reference check for the profile list at error level. Like the other reference
		/// rules, it runs only from the setters and from CheckReferences.
		/// </summary>
		public static ValidationRule<BemessungParametersatzDO> ruleBemessungParametersatzProfilListeRef = new ValidationRule<BemessungParametersatzDO> (entity => ruleBemessungParametersatzProfilListeRef.Validate(entity, entity.m_ProfilListeRef), new CheckElement[] {
new CheckReference() { Reference = "ProfilListe", Typ = Evdania.Basestructures.Enums.ValidationType.Error, Optional = true, Category = "", ErrorNumber = ""},
		}, "ruleBemessungParametersatzProfilListeRef".GetHashCode(), "ProfilListe");
		/// <summary>
		/// Resolved profile list. CheckProfillisteKreis reads its DurchmesserMaul and DurchmesserEi
		/// lists.
		/// </summary>
		private ProfilListeDO m_ProfilListeRef = default;
		[ResultOutput("int?")]
		[DBModel("int?")]
		[global::System.ComponentModel.Description("Referenz")]
		public ProfilListeDO ProfilListeRef {
			get { return m_ProfilListeRef; }
			set
			{
				// Same pattern as ExtranParametersatzRef: ProfilListe is notified only if
				// SetReference changed the stored name. Changing the list does not rerun the class
				// rule that checks it.
				bool notify = (value != m_ProfilListeRef);
				if (notify) 
				{
					NotifyPropertyChangedStarted("ProfilListeRef");
				}
				string oldpropname = m_ProfilListe;
				SetReference(ref m_ProfilListeRef, ref m_ProfilListe, value);
				ruleBemessungParametersatzProfilListeRef.IsValid(this);
				if (notify) 
				{
					SetModified();
					NotifyPropertyChanged("ProfilListeRef");
					NotifyPropertyChangedFinished("ProfilListeRef");
					if (oldpropname != m_ProfilListe) 
					{
						NotifyPropertyChanged("ProfilListe");
					}
				}
			}
		}

		/// <summary>
		/// Name of the group of Haltungen to process. It carries only DBModel and no ResultOutput,
		/// so only the Stamm binding writes it and the Result binding leaves it out.
		/// </summary>
		protected string m_Haltungen;
		protected string m_HaltungenOld;
		[DBModel(30)]
		[global::System.ComponentModel.Description("Haltungen, die zu bemessen sind")]
		[EvdaniaMetaData("BemessungParametersatzDO_Haltungen", -1, required = true, nullable = true, columnDefault = false, isutility = false, columnNullable = true, columnLength = 30)]
		public string Haltungen
		{
			get { return m_Haltungen; }
			set
			{
				bool notify = false;
                if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
				{
					value = value.TrimEnd();
				}
                if (value != m_Haltungen)
				{
					SetModified();
					m_Haltungen = value;
					notify = true;
				}

				if (notify)
				{
					NotifyPropertyChangedStarted("Haltungen");
				}

				// Referenzattribute nachführen
				SetReferenceName(ref m_HaltungenRef, m_Haltungen);
				// Besides re-resolving the group, this reruns CheckHaltungen, which without a
				// group scans all RohrDO objects, so every assignment can touch the whole pipe
				// list.
				ruleBemessungParametersatzHaltungen.IsValid(this);
				ruleBemessungParametersatzHaltungenRef.IsValid(this);
				if (notify)
				{
					NotifyPropertyChanged("Haltungen");
					NotifyPropertyChanged("HaltungenRef");
					NotifyPropertyChangedFinished("Haltungen");
				}
			}
		}

		/// <summary>
		/// Warning, not error, when CheckHaltungen finds no active circular pipe among the
		/// candidates.
		/// </summary>
		public static ValidationRule<BemessungParametersatzDO> ruleBemessungParametersatzHaltungen = new ValidationRule<BemessungParametersatzDO> (entity => ruleBemessungParametersatzHaltungen.Validate(entity, entity.Haltungen), new CheckElement[] {
new CheckCondition<BemessungParametersatzDO>() { Condition = Me => Me.CheckHaltungen(), Message = GetResourceString("BemessungParametersatzDO_Haltungen_ConditionValidator1"), Typ = Evdania.Basestructures.Enums.ValidationType.Warning, Category = "Bemessung Parameter"},
		}, "ruleBemessungParametersatzHaltungen".GetHashCode(), "Haltungen");
		public static ValidationRule<BemessungParametersatzDO> ruleBemessungParametersatzHaltungenRef = new ValidationRule<BemessungParametersatzDO> (entity => ruleBemessungParametersatzHaltungenRef.Validate(entity, entity.m_HaltungenRef), new CheckElement[] {
new CheckReference() { Reference = "Haltungen", Typ = Evdania.Basestructures.Enums.ValidationType.Information, Optional = true, Category = "", ErrorNumber = ""},
		}, "ruleBemessungParametersatzHaltungenRef".GetHashCode(), "Haltungen");
		/// <summary>
		/// Resolved group, which CheckHaltungen uses in place of the full pipe list. Its setter
		/// reruns only the reference rule, so ruleBemessungParametersatzHaltungen sees a new group
		/// only when Haltungen is set or Validate runs.
		/// </summary>
		private GruppeDO m_HaltungenRef = default;
		[DBModel("int?")]
		[global::System.ComponentModel.Description("Referenz")]
		public GruppeDO HaltungenRef {
			get { return m_HaltungenRef; }
			set
			{
				bool notify = (value != m_HaltungenRef);
				if (notify) 
				{
					NotifyPropertyChangedStarted("HaltungenRef");
				}
				string oldpropname = m_Haltungen;
				SetReference(ref m_HaltungenRef, ref m_Haltungen, value);
				ruleBemessungParametersatzHaltungenRef.IsValid(this);
				if (notify) 
				{
					SetModified();
					NotifyPropertyChanged("HaltungenRef");
					NotifyPropertyChangedFinished("HaltungenRef");
					if (oldpropname != m_Haltungen) 
					{
						NotifyPropertyChanged("Haltungen");
					}
				}
			}
		}

		/// <summary>
		/// Class-level rule keyed on Name and bound to no property. It has three checks: an error
		/// if another object has the same name, an error if the base CheckNameErgebnisdatei fails,
		/// and a warning from CheckProfillisteKreis.
		/// </summary>
		public static ValidationRule<BemessungParametersatzDO> ruleBemessungParametersatz = new ValidationRule<BemessungParametersatzDO> (entity => ruleBemessungParametersatz.Validate(entity, entity.Name), new CheckElement[] {
new CheckUnique<BemessungParametersatzDO>() { Typ = Evdania.Basestructures.Enums.ValidationType.Error, Category = "Extran"},
new CheckCondition<BemessungParametersatzDO>() { Condition = Me => Me.CheckNameErgebnisdatei(), Message = GetResourceString("BemessungParametersatzDO_CV_ConditionClassValidator1"), Typ = Evdania.Basestructures.Enums.ValidationType.Error, Category = "Extran"},
new CheckCondition<BemessungParametersatzDO>() { Condition = Me => Me.CheckProfillisteKreis(), Message = GetResourceString("BemessungParametersatzDO_CV_ConditionClassValidator2"), Typ = Evdania.Basestructures.Enums.ValidationType.Warning, Category = "Extran"},
		}, "ruleBemessungParametersatz".GetHashCode(), "");

		/// <summary>
		/// Table name used for result output. Both output flags below return true, so the object
		/// takes part in result and model writing.
		/// </summary>
		protected override string ResultTable
		{
			get { return "BemessungParametersatz"; }
		}

		protected override bool ResultOutput
		{
			get { return true; }
		}

		protected override bool ModelOutput
		{
			get { return true; }
		}

		private void ExecuteDbCommandResult(DbCommand command)
		{
			// ExtranParametersatz
			command.Parameters["@ExtranParametersatz"].Value = ExtranParametersatz;
			if (ExtranParametersatzRef != null)
			{
				command.Parameters["@ExtranParametersatzRef"].Value = ExtranParametersatzRef.Id;
			}
			else
			{
				command.Parameters["@ExtranParametersatzRef"].Value = DBNull.Value;
			}
			// GesperrteHaltungen
			command.Parameters["@GesperrteHaltungen"].Value = GesperrteHaltungen;
			if (GesperrteHaltungenRef != null)
			{
				command.Parameters["@GesperrteHaltungenRef"].Value = GesperrteHaltungenRef.Id;
			}
			else
			{
				command.Parameters["@GesperrteHaltungenRef"].Value = DBNull.Value;
			}
			// Auslastung
			command.Parameters["@Auslastung"].Value = Auslastung;
			// Standardprofile
			command.Parameters["@Standardprofile"].Value = Standardprofile;
			// ProfilListe
			command.Parameters["@ProfilListe"].Value = ProfilListe;
			if (ProfilListeRef != null)
			{
				command.Parameters["@ProfilListeRef"].Value = ProfilListeRef.Id;
			}
			else
			{
				command.Parameters["@ProfilListeRef"].Value = DBNull.Value;
			}
			// Kanalnetzdatei
			command.Parameters["@Kanalnetzdatei"].Value = Kanalnetzdatei;
			// LaufendeAusgabedateiCSV
			command.Parameters["@LaufendeAusgabedateiCSV"].Value = LaufendeAusgabedateiCSV;
			// Anwendername
			command.Parameters["@Anwendername"].Value = Anwendername;
			// Kommentar1
			command.Parameters["@Kommentar1"].Value = Kommentar1;
			// Kommentar2
			command.Parameters["@Kommentar2"].Value = Kommentar2;
			// SimulationAnfang
			command.Parameters["@SimulationAnfang"].Value = EvdaniaDateTimeConverter.ToDbObject(command, SimulationAnfang);
			// SimulationEnde
			command.Parameters["@SimulationEnde"].Value = EvdaniaDateTimeConverter.ToDbObject(command, SimulationEnde);
			// AlteAusgabe
			command.Parameters["@AlteAusgabe"].Value = AlteAusgabe;
			// Gruppe
			command.Parameters["@Gruppe"].Value = Gruppe;
			if (GruppeRef != null)
			{
				command.Parameters["@GruppeRef"].Value = GruppeRef.Id;
			}
			else
			{
				command.Parameters["@GruppeRef"].Value = DBNull.Value;
			}
			// ErgebnisAusgabedatei
			command.Parameters["@ErgebnisAusgabedatei"].Value = ErgebnisAusgabedatei;
			// Name
			command.Parameters["@Name"].Value = Name;
			// Id
			command.Parameters["@Id"].Value = Id;
			// Kommentar
			command.Parameters["@Kommentar"].Value = Kommentar;
			// LastModified
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			// @Original_Id is filled only when the command declares it, and it is bound to the
			// current Id.
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
			{
				command.Parameters["@Original_Id"].Value = Id;
			}
			// Runs the command once; the affected-row count is discarded.
			command.ExecuteNonQuery();
		}

		/// <summary>
		/// Binding used for every other attribute type. It writes all columns of the Result variant
		/// plus Haltungen, HaltungenRef and Bildschirmausgabe. Date values pass through
		/// EvdaniaDateTimeConverter together with the command.
		/// </summary>
		private void ExecuteDbCommandStamm(DbCommand command)
		{
			// ExtranParametersatz
			command.Parameters["@ExtranParametersatz"].Value = ExtranParametersatz;
			if (ExtranParametersatzRef != null)
			{
				command.Parameters["@ExtranParametersatzRef"].Value = ExtranParametersatzRef.Id;
			}
			else
			{
				command.Parameters["@ExtranParametersatzRef"].Value = DBNull.Value;
			}
			// GesperrteHaltungen
			command.Parameters["@GesperrteHaltungen"].Value = GesperrteHaltungen;
			if (GesperrteHaltungenRef != null)
			{
				command.Parameters["@GesperrteHaltungenRef"].Value = GesperrteHaltungenRef.Id;
			}
			else
			{
				command.Parameters["@GesperrteHaltungenRef"].Value = DBNull.Value;
			}
			// Auslastung
			command.Parameters["@Auslastung"].Value = Auslastung;
			// Standardprofile
			command.Parameters["@Standardprofile"].Value = Standardprofile;
			// ProfilListe
			command.Parameters["@ProfilListe"].Value = ProfilListe;
			if (ProfilListeRef != null)
			{
				command.Parameters["@ProfilListeRef"].Value = ProfilListeRef.Id;
			}
			else
			{
				command.Parameters["@ProfilListeRef"].Value = DBNull.Value;
			}
			// Haltungen
			command.Parameters["@Haltungen"].Value = Haltungen;
			if (HaltungenRef != null)
			{
				command.Parameters["@HaltungenRef"].Value = HaltungenRef.Id;
			}
			else
			{
				command.Parameters["@HaltungenRef"].Value = DBNull.Value;
			}
			// Kanalnetzdatei
			command.Parameters["@Kanalnetzdatei"].Value = Kanalnetzdatei;
			// LaufendeAusgabedateiCSV
			command.Parameters["@LaufendeAusgabedateiCSV"].Value = LaufendeAusgabedateiCSV;
			// Anwendername
			command.Parameters["@Anwendername"].Value = Anwendername;
			// Kommentar1
			command.Parameters["@Kommentar1"].Value = Kommentar1;
			// Kommentar2
			command.Parameters["@Kommentar2"].Value = Kommentar2;
			// SimulationAnfang
			command.Parameters["@SimulationAnfang"].Value = EvdaniaDateTimeConverter.ToDbObject(command, SimulationAnfang);
			// SimulationEnde
			command.Parameters["@SimulationEnde"].Value = EvdaniaDateTimeConverter.ToDbObject(command, SimulationEnde);
			// AlteAusgabe
			command.Parameters["@AlteAusgabe"].Value = AlteAusgabe;
			// Gruppe
			command.Parameters["@Gruppe"].Value = Gruppe;
			if (GruppeRef != null)
			{
				command.Parameters["@GruppeRef"].Value = GruppeRef.Id;
			}
			else
			{
				command.Parameters["@GruppeRef"].Value = DBNull.Value;
			}
			// ErgebnisAusgabedatei
			command.Parameters["@ErgebnisAusgabedatei"].Value = ErgebnisAusgabedatei;
			// Bildschirmausgabe
			command.Parameters["@Bildschirmausgabe"].Value = Bildschirmausgabe;
			// Name
			command.Parameters["@Name"].Value = Name;
			// Id
			command.Parameters["@Id"].Value = Id;
			// Kommentar
			command.Parameters["@Kommentar"].Value = Kommentar;
			// LastModified
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
			// Same optional @Original_Id handling as in the Result binding.
			if (command.Parameters.IndexOf("@Original_Id") >= 0)
			{
				command.Parameters["@Original_Id"].Value = Id;
			}
			command.ExecuteNonQuery();
		}

		/// <summary>
		/// Copies the current backing fields, inherited ones included, into their Old counterparts
		/// without notifications. Reference objects are not snapshotted; only their names are.
		/// </summary>
		protected override void Copy2Old()
		{
			m_ExtranParametersatzOld = m_ExtranParametersatz;
			m_GesperrteHaltungenOld = m_GesperrteHaltungen;
			m_AuslastungOld = m_Auslastung;
			m_StandardprofileOld = m_Standardprofile;
			m_ProfilListeOld = m_ProfilListe;
			m_HaltungenOld = m_Haltungen;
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
			m_KommentarOld = m_Kommentar;
		}

		/// <summary>
		/// Restores through the property setters rather than the fields, so each value is trimmed
		/// again, marks the object modified if it differs, raises notifications, re-resolves
		/// references from the restored names and reruns the per-property rules.
		/// </summary>
		protected override void CopyFromOld()
		{
			ExtranParametersatz = m_ExtranParametersatzOld;
			GesperrteHaltungen = m_GesperrteHaltungenOld;
			Auslastung = m_AuslastungOld;
			Standardprofile = m_StandardprofileOld;
			ProfilListe = m_ProfilListeOld;
			Haltungen = m_HaltungenOld;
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
			Kommentar = m_KommentarOld;
		}

		/// <summary>
		/// Chooses the binding from the generic attribute type: ResultOutputAttribute gets the
		/// Result variant, and any other type falls to Stamm.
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
		/// Validiert die Instanz
		/// </summary>
		/// <returns>`true` wenn kein Fehler aufgetreten ist, ansonsten `false`</returns>
		public override bool Validate()
		{
			// Uses &= instead of && so that every rule still runs and records its messages after
			// an earlier one has failed. The reference rules are not part of this pass; they run
			// in the setters and in CheckReferences.
			bool valid = base.Validate();
			valid &= ruleBemessungParametersatzExtranParametersatz.IsValid(this);
			valid &= ruleBemessungParametersatzAuslastung.IsValid(this);
			valid &= ruleBemessungParametersatzHaltungen.IsValid(this);
			valid &= ruleBemessungParametersatz.IsValid(this);
			return valid;
		}

		/// <summary>
		/// Validiert das Class-Objekt
		/// </summary>
		/// <returns>`true` wenn keine Warnungen und keine Fehler aufgetreten sind, ansonsten `false`</returns>
		public override bool ValidateClass()
		{
			// Runs the base class-level rules first and then the Name/uniqueness/profile-list
			// rule.
			bool valid = base.ValidateClass();
			valid &= ruleBemessungParametersatz.IsValid(this);
			return valid;
		}

		/// <summary>
		/// Prüft alle Referenzattribute gegen ihre Namensgeber
		/// </summary>
		public override void CheckReferences()
		{
			// Re-resolves each reference object from its stored name directly on the fields,
			// bypassing the setters, so no notification or SetModified occurs. Each resolution is
			// followed by its reference rule.
			base.CheckReferences();
			SetReferenceName(ref m_ExtranParametersatzRef, m_ExtranParametersatz);
			ruleBemessungParametersatzExtranParametersatzRef.IsValid(this);
			SetReferenceName(ref m_GesperrteHaltungenRef, m_GesperrteHaltungen);
			ruleBemessungParametersatzGesperrteHaltungenRef.IsValid(this);
			SetReferenceName(ref m_ProfilListeRef, m_ProfilListe);
			ruleBemessungParametersatzProfilListeRef.IsValid(this);
			SetReferenceName(ref m_HaltungenRef, m_Haltungen);
			ruleBemessungParametersatzHaltungenRef.IsValid(this);
		}
	}
	#endregion Code for Business Tables
}
