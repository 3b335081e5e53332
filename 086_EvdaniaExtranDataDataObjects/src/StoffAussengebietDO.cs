/*
 * Holds one StoffAussengebiet entry, pairing the Stoff name with a StoffgroesseDO and the
 * Aussengebiet name with an AussengebietDO, plus a Konzentration in mg/l rounded to one decimal.
 * Name and reference setters pass both fields to SetReferenceName or SetReference and recheck the
 * matching static ValidationRule on each assignment. The object is written to both result and
 * model commands: ExecuteDbCommand routes ResultOutputAttribute to ExecuteDbCommandResult and any
 * other type to ExecuteDbCommandStamm, and both fill the same parameters. Copy2Old stores the
 * editable values in the *Old fields, and CopyFromOld assigns them back through the setters, so
 * Copy2Old has to run first.
 */
using System;
using System.ComponentModel;
using System.Data.Common;

using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
	[Serializable()]
	[ResultOutput("StoffAussengebiet", true)]
	[DBModel("StoffAussengebiet", true)]
	[Description("")]
	public class StoffAussengebietDO : EvdaniaObjektDO
	{
		public override int GetHelpId()
		{
			return 0;
		}
		/// <summary>
		/// Current Stoff name; m_StoffOld holds the copy made by Copy2Old, which CopyFromOld
		/// assigns back.
		/// </summary>
		protected string m_Stoff;
		protected string m_StoffOld;

		[ResultOutput(30)]//hResult
		[DBModel(30)]//hDbModel
		[Description("")]
		[EvdaniaMetaData("StoffAussengebietDO_Stoff", -1, false, true, false, false, true, 30, false)]
		public string Stoff
		{
			get
			{
				return m_Stoff;
			}
			set
			{
				bool bitChangeProp = false;
				// With trimming enabled, a value that differs from the stored one only by trailing
				// spaces counts as unchanged and raises nothing.
				if (evdaniaSystem != null && evdaniaSystem.TrimEnd)
				{
					if (value != null)
						value = value.TrimEnd();
				}
				if (value != m_Stoff)
				{
					SetModified();
					m_Stoff = value;
					bitChangeProp = true;
				}
				if (bitChangeProp)
				{
					NotifyPropertyChangedStarted("Stoff");
				}
				// Runs even when the name is unchanged, so reassigning the same name passes
				// m_StoffRef to SetReferenceName again and revalidates it.
				SetReferenceName(ref m_StoffRef, m_Stoff);
				ruleStoffAussengebietStoffRef.IsValid(this);
				if (bitChangeProp)
				{
					NotifyPropertyChanged("Stoff");
					NotifyPropertyChanged("StoffRef");
					NotifyPropertyChangedFinished("Stoff");
				}
			}
		}


		private StoffgroesseDO m_StoffRef;
		/// <summary>
		/// Static rule shared by every instance; it checks the entity's m_StoffRef with one
		/// non-optional CheckReference on Stoff at Error level.
		/// </summary>
		public static ValidationRule<StoffAussengebietDO> ruleStoffAussengebietStoffRef = new ValidationRule<StoffAussengebietDO>(
			 delegate (StoffAussengebietDO entity)
			 {
				return ruleStoffAussengebietStoffRef.Validate<StoffgroesseDO>(entity, entity.m_StoffRef);
			 },
			 new CheckElement[]
			 {
				new CheckReference()
				{
					Reference = "Stoff",
					Typ = Basestructures.Enums.ValidationType.Error,
					Optional = false,
					Category = "Hystem",
					ErrorNumber = "",
				},
			 },
			 "ruleStoffAussengebietStoffRef".GetHashCode(), "Stoff");

		[ResultOutput("int?")]
		[DBModel("int?")]//hDbModel
		[Description("Referenz")]
		public StoffgroesseDO StoffRef
		{
			get
			{
				return m_StoffRef;
			}
			set
			{
				bool bitChange = value != m_StoffRef;
				if (bitChange)
				{
					NotifyPropertyChangedStarted("StoffRef");
				}
				// The name is copied before SetReference can rewrite m_Stoff through its ref
				// parameter, so Stoff is announced only when the name really changed.
				string m_StoffRefName = m_Stoff;
				SetReference(ref m_StoffRef, ref m_Stoff, value);
				ruleStoffAussengebietStoffRef.IsValid(this);
				if (bitChange)
				{
					SetModified();
					NotifyPropertyChanged("StoffRef");
					NotifyPropertyChangedFinished("StoffRef");
					if (m_StoffRefName != m_Stoff)
						NotifyPropertyChanged("Stoff");
				}
			}
		}

		protected string m_Aussengebiet;
		protected string m_AussengebietOld;

		[ResultOutput(30)]//hResult
		[DBModel(30)]//hDbModel
		[Description("")]
		[EvdaniaMetaData("StoffAussengebietDO_Aussengebiet", -1, false, true, false, false, true, 30, false)]
		public string Aussengebiet
		{
			get
			{
				return m_Aussengebiet;
			}
			set
			{
				bool bitChangeProp = false;
				if (evdaniaSystem != null && evdaniaSystem.TrimEnd)
				{
					if (value != null)
						value = value.TrimEnd();
				}
				if (value != m_Aussengebiet)
				{
					SetModified();
					m_Aussengebiet = value;
					bitChangeProp = true;
				}
				if (bitChangeProp)
				{
					NotifyPropertyChangedStarted("Aussengebiet");
				}
				SetReferenceName(ref m_AussengebietRef, m_Aussengebiet);
				ruleStoffAussengebietAussengebietRef.IsValid(this);
				if (bitChangeProp)
				{
					NotifyPropertyChanged("Aussengebiet");
					NotifyPropertyChanged("AussengebietRef");
					NotifyPropertyChangedFinished("Aussengebiet");
				}
			}
		}


		/// <summary>
		/// Object paired with the Aussengebiet name; both writers store its Id, or DBNull when it
		/// is null.
		/// </summary>
		private AussengebietDO m_AussengebietRef;
		public static ValidationRule<StoffAussengebietDO> ruleStoffAussengebietAussengebietRef = new ValidationRule<StoffAussengebietDO>(
			 delegate (StoffAussengebietDO entity)
			 {
				return ruleStoffAussengebietAussengebietRef.Validate<AussengebietDO>(entity, entity.m_AussengebietRef);
			 },
			 new CheckElement[]
			 {
				new CheckReference()
				{
					Reference = "Aussengebiet",
					Typ = Basestructures.Enums.ValidationType.Error,
					Optional = false,
					Category = "Hystem",
					ErrorNumber = "",
				},
			 },
			 "ruleStoffAussengebietAussengebietRef".GetHashCode(), "Aussengebiet");

		[ResultOutput("int?")]
		[DBModel("int?")]//hDbModel
		[Description("Referenz")]
		public AussengebietDO AussengebietRef
		{
			get
			{
				return m_AussengebietRef;
			}
			set
			{
				bool bitChange = value != m_AussengebietRef;
				if (bitChange)
				{
					NotifyPropertyChangedStarted("AussengebietRef");
				}
				string m_AussengebietRefName = m_Aussengebiet;
				SetReference(ref m_AussengebietRef, ref m_Aussengebiet, value);
				ruleStoffAussengebietAussengebietRef.IsValid(this);
				if (bitChange)
				{
					SetModified();
					NotifyPropertyChanged("AussengebietRef");
					NotifyPropertyChangedFinished("AussengebietRef");
					if (m_AussengebietRefName != m_Aussengebiet)
						NotifyPropertyChanged("Aussengebiet");
				}
			}
		}

		/// <summary>
		/// Current concentration, rounded to one decimal when set through the property;
		/// m_KonzentrationOld is the copy taken by Copy2Old.
		/// </summary>
		protected double m_Konzentration;
		protected double m_KonzentrationOld;

		[ResultOutput("double")]//hResult
		[DBModel("double")]//hDbModel
		[Description("")]
		[EvdaniaMetaData("StoffAussengebietDO_Konzentration", 1, false, true, false, false, false, -1, true)]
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
				// Rounding happens before the comparison, so 2.34 is stored as 2.3, and assigning
				// 2.31 while 2.3 is stored counts as no change and raises nothing. The second
				// Math.Round below receives a value that is already rounded.
				value = Math.Round(value, 1);
				if (value != m_Konzentration)
				{
					SetModified();
					m_Konzentration = Math.Round(value, 1);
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
				return "StoffAussengebiet";
			}
		}
		private void ExecuteDbCommandResult(DbCommand command)
		{
            command.Parameters["@Stoff"].Value = Stoff;
			if (StoffRef == null)
			{
                command.Parameters["@StoffRef"].Value = DBNull.Value;
			}
			else
			{
                command.Parameters["@StoffRef"].Value = StoffRef.Id;
			}
            command.Parameters["@Aussengebiet"].Value = Aussengebiet;
			if (AussengebietRef == null)
			{
                command.Parameters["@AussengebietRef"].Value = DBNull.Value;
			}
			else
			{
                command.Parameters["@AussengebietRef"].Value = AussengebietRef.Id;
			}
            command.Parameters["@Konzentration"].Value = Konzentration;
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
		/// <summary>
		/// Returns true, in line with the DBModel attributes on the class and on its stored
		/// properties.
		/// </summary>
		protected override bool ModelOutput
		{
			get
			{
				return true;
			}
		}
		/// <summary>
		/// Fills exactly the same parameters as ExecuteDbCommandResult, so the model command is
		/// expected to declare the same parameter names.
		/// </summary>
		private void ExecuteDbCommandStamm(DbCommand command)
		{
            command.Parameters["@Stoff"].Value = Stoff;
			if (StoffRef == null)
			{
                command.Parameters["@StoffRef"].Value = DBNull.Value;
			}
			else
			{
                command.Parameters["@StoffRef"].Value = StoffRef.Id;
			}
            command.Parameters["@Aussengebiet"].Value = Aussengebiet;
			if (AussengebietRef == null)
			{
                command.Parameters["@AussengebietRef"].Value = DBNull.Value;
			}
			else
			{
                command.Parameters["@AussengebietRef"].Value = AussengebietRef.Id;
			}
            command.Parameters["@Konzentration"].Value = Konzentration;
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

		/// <summary>
		/// Copies Stoff, Aussengebiet, Konzentration and Name into their *Old fields and copies sp
		/// into sq. The reference objects are not copied; when CopyFromOld assigns the names back,
		/// the setters pass the references to SetReferenceName again.
		/// </summary>
		protected override void Copy2Old()
		{
			m_StoffOld = m_Stoff;
			m_AussengebietOld = m_Aussengebiet;
			m_KonzentrationOld = m_Konzentration;
			m_NameOld = m_Name;
			sq = sp;
		}

		/// <summary>
		/// Assigns values through the public setters rather than the fields, so Stoff and
		/// Aussengebiet are trimmed and Konzentration rounded again, and each one that differs is
		/// marked modified and announced; Kommentar is set from sq. Called before any Copy2Old, it
		/// assigns the field defaults, e.g. null for the names and 0 for Konzentration.
		/// </summary>
		protected override void CopyFromOld()
		{
			Stoff = m_StoffOld;
			Aussengebiet = m_AussengebietOld;
			Konzentration = m_KonzentrationOld;
			Name = m_NameOld;
			Kommentar = sq;
		}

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
		/// After the base checks, both references are passed to SetReferenceName again with their
		/// current names, and both rules are rerun, without going through the property setters.
		/// </summary>
		public override void CheckReferences()
		{
			base.CheckReferences();
			SetReferenceName(ref m_StoffRef, m_Stoff);
			ruleStoffAussengebietStoffRef.IsValid(this);
			SetReferenceName(ref m_AussengebietRef, m_Aussengebiet);
			ruleStoffAussengebietAussengebietRef.IsValid(this);
		}

		/// <summary>
		/// Calls ResetStoffgroesse(false, false, null) on every AussengebietDO in the system's
		/// list; an empty list does nothing, and no StoffAussengebietDO instance is touched.
		/// </summary>
		public static void InitMehrfachzuweisung(EvdaniaSystem system)
		{
			system.GetList<AussengebietDO>().ForEach(t => { t.ResetStoffgroesse(false, false, null); });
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
