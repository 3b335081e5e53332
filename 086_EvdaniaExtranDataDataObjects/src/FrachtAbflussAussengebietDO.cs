/*
 * Holds one row of the FrachtAbflussAussengebiet result table: Gesamtfracht in kg, Konzentration
 * in mg/l, a FrachtrateZeitschritt value and two name strings, each paired with a referenced
 * object. The setters store a value only when it differs from the current one, and only then raise
 * started, changed and finished notifications; most of them also call SetModified. For each
 * name/reference pair, setting either side passes both fields to SetReferenceName or SetReference
 * and then rechecks the matching static ValidationRule. Only the result path reaches the database:
 * ExecuteDbCommand sends ResultOutputAttribute commands to ExecuteDbCommandResult, while the model
 * writer has no body and ModelOutput is false.
 */
using System;
using System.ComponentModel;

using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
	[Serializable()]
	[ResultOutput("FrachtAbflussAussengebiet", true)]
	[Description("")]
	public class FrachtAbflussAussengebietDO : EvdaniaObjektDO
	{
		public override int GetHelpId()
		{
			return 0;
		}
		protected double m_Gesamtfracht;

		[ResultOutput("double")]//hResult
		[Description("")]
		[EvdaniaMetaData("FrachtAbflussAussengebietDO_Gesamtfracht", -1, false, true, false, false, false, -1, true)]
		[Unit("kg", "kg", "Kilogramm ")]
		public double Gesamtfracht
		{
			get
			{
				return m_Gesamtfracht;
			}
			set
			{
				// The flag keeps everything silent when the stored value is assigned again, e.g.
				// setting 4.5 while 4.5 is stored raises no notification and leaves the modified
				// state untouched.
				bool bitChangeProp = false;
				if (value != m_Gesamtfracht)
				{
					SetModified();
					m_Gesamtfracht = value;
					bitChangeProp = true;
				}
				if (bitChangeProp)
				{
					NotifyPropertyChangedStarted("Gesamtfracht");
				}
				if (bitChangeProp)
				{
					NotifyPropertyChanged("Gesamtfracht");
					NotifyPropertyChangedFinished("Gesamtfracht");
				}
			}
		}

		protected double m_Konzentration;

		[ResultOutput("double")]//hResult
		[Description("")]
		[EvdaniaMetaData("FrachtAbflussAussengebietDO_Konzentration", -1, false, true, false, false, false, -1, true)]
		[Unit("mg_l", "mg/l", "Milligramm pro Liter")]
		public double Konzentration
		{
			get
			{
				return m_Konzentration;
			}
			set
			{
				bool bitChangeProp = false;
				if (value != m_Konzentration)
				{
					SetModified();
					m_Konzentration = value;
					bitChangeProp = true;
				}
				if (bitChangeProp)
				{
					NotifyPropertyChangedStarted("Konzentration");
				}
				if (bitChangeProp)
				{
					NotifyPropertyChanged("Konzentration");
					NotifyPropertyChangedFinished("Konzentration");
				}
			}
		}

		protected double m_FrachtrateZeitschritt;

		/// <summary>
		/// Unlike Gesamtfracht and Konzentration, a change here does not call SetModified, and the
		/// property carries no ResultOutput attribute, so ExecuteDbCommandResult never writes it.
		/// </summary>
		[Description("")]
		[EvdaniaMetaData("FrachtAbflussAussengebietDO_FrachtrateZeitschritt", -1, false, true, false, false, false, -1, true)]
		public double FrachtrateZeitschritt
		{
			get
			{
				return m_FrachtrateZeitschritt;
			}
			set
			{
				bool bitChangeProp = false;
				if (value != m_FrachtrateZeitschritt)
				{
					m_FrachtrateZeitschritt = value;
					bitChangeProp = true;
				}
				if (bitChangeProp)
				{
					NotifyPropertyChangedStarted("FrachtrateZeitschritt");
				}
				if (bitChangeProp)
				{
					NotifyPropertyChanged("FrachtrateZeitschritt");
					NotifyPropertyChangedFinished("FrachtrateZeitschritt");
				}
			}
		}

		protected string m_Stoffgroesse;

		[ResultOutput(30)]//hResult
		[Description("")]
		[EvdaniaMetaData("FrachtAbflussAussengebietDO_Stoffgroesse", -1, false, true, false, false, true, 30, true)]
		public string Stoffgroesse
		{
			get
			{
				return m_Stoffgroesse;
			}
			set
			{
				bool bitChangeProp = false;
				// Trailing whitespace is removed before the comparison, but only when a system is
				// attached and its TrimEnd option is on; with trimming on, assigning "S1  " while
				// "S1" is stored counts as no change.
				if (evdaniaSystem != null && evdaniaSystem.TrimEnd)
				{
					if (value != null)
						value = value.TrimEnd();
				}
				if (value != m_Stoffgroesse)
				{
					SetModified();
					m_Stoffgroesse = value;
					bitChangeProp = true;
				}
				if (bitChangeProp)
				{
					NotifyPropertyChangedStarted("Stoffgroesse");
				}
				// Runs on every assignment, changed or not: m_StoffgroesseRef is handed over by
				// ref together with the current name, and the rule is rechecked afterwards so it
				// sees the result.
				SetReferenceName(ref m_StoffgroesseRef, m_Stoffgroesse);
				ruleFrachtAbflussAussengebietStoffgroesseRef.IsValid(this);
				if (bitChangeProp)
				{
					NotifyPropertyChanged("Stoffgroesse");
					// StoffgroesseRef is announced as well because its field was passed by ref to
					// SetReferenceName above and may now hold a different object.
					NotifyPropertyChanged("StoffgroesseRef");
					NotifyPropertyChangedFinished("Stoffgroesse");
				}
			}
		}


		/// <summary>
		/// Object paired with the Stoffgroesse name; the rule validates it, and
		/// ExecuteDbCommandResult writes its Id, or DBNull when it is null.
		/// </summary>
		private StoffgroesseDO m_StoffgroesseRef;
		/// <summary>
		/// One static rule serves every instance; its delegate checks the given entity's
		/// m_StoffgroesseRef against a single non-optional CheckReference on Stoffgroesse at Error
		/// level. The delegate reads this static field itself, which is already assigned by the
		/// time the rule runs.
		/// </summary>
		public static ValidationRule<FrachtAbflussAussengebietDO> ruleFrachtAbflussAussengebietStoffgroesseRef = new ValidationRule<FrachtAbflussAussengebietDO>(
			 delegate (FrachtAbflussAussengebietDO entity)
			 {
				return ruleFrachtAbflussAussengebietStoffgroesseRef.Validate<StoffgroesseDO>(entity, entity.m_StoffgroesseRef);
			 },
			 new CheckElement[]
			 {
				new CheckReference()
				{
					Reference = "Stoffgroesse",
					Typ = Basestructures.Enums.ValidationType.Error,
					Optional = false,
					Category = "Hystem",
					ErrorNumber = "",
				},
			 },
			 "ruleFrachtAbflussAussengebietStoffgroesseRef".GetHashCode(), "Stoffgroesse");

		[ResultOutput("int?")]
		[Description("Referenz")]
		public StoffgroesseDO StoffgroesseRef
		{
			get
			{
				return m_StoffgroesseRef;
			}
			set
			{
				// Object reference equality decides whether notifications and SetModified happen;
				// assigning the object already held only reruns SetReference and the rule.
				bool bitChange = value != m_StoffgroesseRef;
				if (bitChange)
				{
					NotifyPropertyChangedStarted("StoffgroesseRef");
				}
				// The name is copied before SetReference, which takes m_Stoffgroesse by ref and
				// may rewrite it; the comparison below uses this copy, so Stoffgroesse is
				// announced only when the name actually changed.
				string m_StoffgroesseRefName = m_Stoffgroesse;
				SetReference(ref m_StoffgroesseRef, ref m_Stoffgroesse, value);
				ruleFrachtAbflussAussengebietStoffgroesseRef.IsValid(this);
				if (bitChange)
				{
					SetModified();
					NotifyPropertyChanged("StoffgroesseRef");
					NotifyPropertyChangedFinished("StoffgroesseRef");
					if (m_StoffgroesseRefName != m_Stoffgroesse)
						NotifyPropertyChanged("Stoffgroesse");
				}
			}
		}

		protected string m_Schacht;

		[ResultOutput(30)]//hResult
		[Description("")]
		[EvdaniaMetaData("FrachtAbflussAussengebietDO_Schacht", -1, false, true, false, false, true, 30, true)]
		public string Schacht
		{
			get
			{
				return m_Schacht;
			}
			set
			{
				bool bitChangeProp = false;
				if (evdaniaSystem != null && evdaniaSystem.TrimEnd)
				{
					if (value != null)
						value = value.TrimEnd();
				}
				if (value != m_Schacht)
				{
					SetModified();
					m_Schacht = value;
					bitChangeProp = true;
				}
				if (bitChangeProp)
				{
					NotifyPropertyChangedStarted("Schacht");
				}
				SetReferenceName(ref m_SchachtRef, m_Schacht);
				ruleFrachtAbflussAussengebietSchachtRef.IsValid(this);
				if (bitChangeProp)
				{
					NotifyPropertyChanged("Schacht");
					NotifyPropertyChanged("SchachtRef");
					NotifyPropertyChangedFinished("Schacht");
				}
			}
		}


		/// <summary>
		/// Object paired with the Schacht name, handled like m_StoffgroesseRef and validated by
		/// ruleFrachtAbflussAussengebietSchachtRef.
		/// </summary>
		private KnotenMitAussengebietDO m_SchachtRef;
		public static ValidationRule<FrachtAbflussAussengebietDO> ruleFrachtAbflussAussengebietSchachtRef = new ValidationRule<FrachtAbflussAussengebietDO>(
			 delegate (FrachtAbflussAussengebietDO entity)
			 {
				return ruleFrachtAbflussAussengebietSchachtRef.Validate<KnotenMitAussengebietDO>(entity, entity.m_SchachtRef);
			 },
			 new CheckElement[]
			 {
				new CheckReference()
				{
					Reference = "Schacht",
					Typ = Basestructures.Enums.ValidationType.Error,
					Optional = false,
					Category = "Hystem",
					ErrorNumber = "",
				},
			 },
			 "ruleFrachtAbflussAussengebietSchachtRef".GetHashCode(), "Schacht");

		[ResultOutput("int?")]
		[Description("Referenz")]
		public KnotenMitAussengebietDO SchachtRef
		{
			get
			{
				return m_SchachtRef;
			}
			set
			{
				bool bitChange = value != m_SchachtRef;
				if (bitChange)
				{
					NotifyPropertyChangedStarted("SchachtRef");
				}
				string m_SchachtRefName = m_Schacht;
				SetReference(ref m_SchachtRef, ref m_Schacht, value);
				ruleFrachtAbflussAussengebietSchachtRef.IsValid(this);
				if (bitChange)
				{
					SetModified();
					NotifyPropertyChanged("SchachtRef");
					NotifyPropertyChangedFinished("SchachtRef");
					if (m_SchachtRefName != m_Schacht)
						NotifyPropertyChanged("Schacht");
				}
			}
		}

		#region Result Infrastructure

		protected override bool ResultOutput
		{
			get
			{
				return true;
			}
		}

		protected override string ResultTable
		{
			get
			{
				return "FrachtAbflussAussengebiet";
			}
		}
		private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
		{
            command.Parameters["@Gesamtfracht"].Value = Gesamtfracht;
            command.Parameters["@Konzentration"].Value = Konzentration;
            command.Parameters["@Stoffgroesse"].Value = Stoffgroesse;
			if (StoffgroesseRef == null)
			{
                command.Parameters["@StoffgroesseRef"].Value = DBNull.Value;
			}
			else
			{
                command.Parameters["@StoffgroesseRef"].Value = StoffgroesseRef.Id;
			}
            command.Parameters["@Schacht"].Value = Schacht;
			if (SchachtRef == null)
			{
                command.Parameters["@SchachtRef"].Value = DBNull.Value;
			}
			else
			{
                command.Parameters["@SchachtRef"].Value = SchachtRef.Id;
			}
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
		#endregion

		#region Model Infrastructure
		protected override bool ModelOutput
		{
			get
			{
				return false;
			}
		}
		/// <summary>
		/// Has no body, in line with ModelOutput returning false; a command routed here is never
		/// executed.
		/// </summary>
		private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
		{
		}
		#endregion
		/// <summary>
		/// Chooses the writer from the type argument: ResultOutputAttribute goes to the result
		/// writer, and any other type goes to ExecuteDbCommandStamm.
		/// </summary>
		protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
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
		/// After the base checks, both references are passed to SetReferenceName again with their
		/// current names, and both rules are rerun, in the order the setters use, without going
		/// through the property setters.
		/// </summary>
		public override void CheckReferences()
		{
			base.CheckReferences();
			SetReferenceName(ref m_StoffgroesseRef, m_Stoffgroesse);
			ruleFrachtAbflussAussengebietStoffgroesseRef.IsValid(this);
			SetReferenceName(ref m_SchachtRef, m_Schacht);
			ruleFrachtAbflussAussengebietSchachtRef.IsValid(this);
		}
		
		/// <summary>
		/// Accepts every name, including null or empty, because no check is made.
		/// </summary>
		protected override bool ValidateName()
		{
			return true;
		}
	}
}
