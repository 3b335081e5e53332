/*
 * Holds one result record of the load carried by a single discharger: a total load in kg, a
 * concentration in mg/l and a load rate per time step, linked to a substance quantity and a pipe.
 * Each link is stored twice, as a name string and as an object reference. The setters keep the two
 * in step through SetReferenceName or SetReference and then re-run the matching static validation
 * rule. ExecuteDbCommand writes the result columns when called with ResultOutputAttribute, and
 * CheckReferences re-resolves both names after the fields were filled directly.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Basestructures.Enums;

namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// ACHTUNG: Hier werden nur die Frachten aus Regenwasser-EELs gesammelt
	/// </summary>
	[ResultOutput("FrachtAbflussEinzeleinleiter", true)]
	[Serializable, Description("ACHTUNG: Hier werden nur die Frachten aus Regenwasser-EELs gesammelt")]
	public class FrachtAbflussEinzeleinleiterDO : EvdaniaObjektDO
	{
		// === Default Attribute Names === 
		protected Double m_FrachtrateZeitschritt;
		protected Double m_Gesamtfracht;
		protected Double m_Konzentration;

		#region Attribute Auslesen
		[ResultOutput(30)]
		[Description("")]
		[EvdaniaMetaData("FrachtAbflussEinzeleinleiterDO_Stoffgroesse", -1, false, true, false, false, true, 30, true)]
		public string Stoffgroesse
		{
			get { return m_Stoffgroesse; }
			set 
			{ 
				bool changed = false; 
				// Trailing whitespace is removed only when the owning system has TrimEnd switched
				// on; TrimEnd(null) strips whitespace characters.
				if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
				{
					value = value.TrimEnd(null);
				}
				// The comparison runs on the trimmed value, so assigning "A " over a stored "A"
				// with trimming on marks nothing as modified.
				if (value != m_Stoffgroesse) 
				{ 
					SetModified();
					m_Stoffgroesse = value; 
					changed = true; 
				}

				// The object reference is re-resolved from the name on every assignment, even when
				// the name did not change.
				SetReferenceName<StoffgroesseDO>(ref m_StoffgroesseRef, m_Stoffgroesse);
				// check Validationrules
				ruleFrachtAbflussEinzeleinleiterStoffgroesseRef.IsValid(this);
				// The notification fires only after the reference and the validation have been
				// updated, so listeners see a consistent pair.
				if (changed) { NotifyPropertyChanged("Stoffgroesse"); }
			}
		}
		[ResultOutput("int?")]
		[Description("Referenz")]
		public StoffgroesseDO StoffgroesseRef
		{
			get { return m_StoffgroesseRef; }
			set 
			{
				// Computed before SetReference, because SetReference overwrites m_StoffgroesseRef
				// through ref and a later comparison would always find them equal.
				bool changed = value != m_StoffgroesseRef;
				// The name field is passed by ref so it can be updated to match the assigned
				// object.
				SetReference<StoffgroesseDO>(ref m_StoffgroesseRef, ref m_Stoffgroesse, value);
				// check Validationrules
				ruleFrachtAbflussEinzeleinleiterStoffgroesseRef.IsValid(this);
				if (changed) { SetModified(); NotifyPropertyChanged("StoffgroesseRef"); }
			}
		}
		[ResultOutput(30)]
		[Description("")]
		[EvdaniaMetaData("FrachtAbflussEinzeleinleiterDO_Rohr", -1, false, true, false, false, true, 30, true)]
		public string Rohr
		{
			get { return m_Rohr; }
			set 
			{ 
				bool changed = false; 
				if (evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null)
				{
					value = value.TrimEnd(null);
				}
				// Same sequence as Stoffgroesse: trim if enabled, compare, then re-link RohrRef
				// and validate regardless of change.
				if (value != m_Rohr) 
				{ 
					SetModified();
					m_Rohr = value; 
					changed = true; 
				}

				SetReferenceName<RohrDO>(ref m_RohrRef, m_Rohr);
				// check Validationrules
				ruleFrachtAbflussEinzeleinleiterRohrRef.IsValid(this);
				if (changed) { NotifyPropertyChanged("Rohr"); }
			}
		}
		[ResultOutput("int?")]
		[Description("Referenz")]
		public RohrDO RohrRef
		{
			get { return m_RohrRef; }
			set 
			{
				// Taken before SetReference for the same reason as in StoffgroesseRef.
				bool changed = value != m_RohrRef;
				SetReference<RohrDO>(ref m_RohrRef, ref m_Rohr, value);
				// check Validationrules
				ruleFrachtAbflussEinzeleinleiterRohrRef.IsValid(this);
				if (changed) { SetModified(); NotifyPropertyChanged("RohrRef"); }
			}
		}
		#endregion


		#region Attribute Auslesen Ergebnis
		[ResultOutput("double")]
		[Unit("kg", "kg", "Kilogramm ")]
		[Description("")]
		[EvdaniaMetaData("FrachtAbflussEinzeleinleiterDO_Gesamtfracht", -1, false, true, false, false, false, -1, false)]
		public Double Gesamtfracht
		{
			get { return m_Gesamtfracht; }
			set 
			{ 
				bool changed = false; 
				// This is an exact double comparison. Assigning NaN always counts as a change,
				// since NaN != NaN is true.
				if (value != m_Gesamtfracht) 
				{ 
					SetModified();
					m_Gesamtfracht = value; 
					changed = true; 
				}

				if (changed) { NotifyPropertyChanged("Gesamtfracht"); }
			}
		}
		[ResultOutput("double")]
		[Unit("mg_l", "mg/l", "Milligramm pro Liter")]
		[Description("")]
		[EvdaniaMetaData("FrachtAbflussEinzeleinleiterDO_Konzentration", -1, false, true, false, false, false, -1, false)]
		public Double Konzentration
		{
			get { return m_Konzentration; }
			set 
			{ 
				bool changed = false; 
				if (value != m_Konzentration) 
				{ 
					SetModified();
					m_Konzentration = value; 
					changed = true; 
				}

				if (changed) { NotifyPropertyChanged("Konzentration"); }
			}
		}
		#endregion


		#region Attribute Auslesen VisualData
		[Description("")]
		[EvdaniaMetaData("FrachtAbflussEinzeleinleiterDO_FrachtrateZeitschritt", -1, false, true, false, false, false, -1, false)]
		public Double FrachtrateZeitschritt
		{
			get { return m_FrachtrateZeitschritt; }
			set 
			{ 
				bool changed = false; 
				// Unlike the other values this one does not call SetModified, and
				// ExecuteDbCommandResult does not write it; it only raises the notification.
				if (value != m_FrachtrateZeitschritt) 
				{ 
					m_FrachtrateZeitschritt = value; 
					changed = true; 
				}

				if (changed) { NotifyPropertyChanged("FrachtrateZeitschritt"); }
			}
		}
		#endregion

		// === References ===
		private StoffgroesseDO		m_StoffgroesseRef;
		private RohrDO		m_RohrRef;
		protected String m_Stoffgroesse;
		protected String m_Rohr;

		// === Validation Rules ===
		public static ValidationRule<FrachtAbflussEinzeleinleiterDO> ruleFrachtAbflussEinzeleinleiterStoffgroesseRef = new ValidationRule<FrachtAbflussEinzeleinleiterDO>
		(
			entity => 
			{
				// The lambda reads the static field it is assigned to, which works because it runs
				// only when the rule is evaluated, after initialisation. The reference is
				// non-optional and reported as an error.
				return ruleFrachtAbflussEinzeleinleiterStoffgroesseRef.Validate(entity, entity.m_StoffgroesseRef);
			},
			new CheckElement[]{
				new CheckReference{ Reference = "Stoffgroesse", Typ = ValidationType.Error, Optional = false, Category = "", ErrorNumber = "" }
			},
			"ruleFrachtAbflussEinzeleinleiterStoffgroesseRef".GetHashCode(),
			"Stoffgroesse");
		/// <summary>
		/// Mirrors the substance rule for the pipe reference: required, error severity.
		/// </summary>
		public static ValidationRule<FrachtAbflussEinzeleinleiterDO> ruleFrachtAbflussEinzeleinleiterRohrRef = new ValidationRule<FrachtAbflussEinzeleinleiterDO>
		(
			entity => 
			{
				return ruleFrachtAbflussEinzeleinleiterRohrRef.Validate(entity, entity.m_RohrRef);
			},
			new CheckElement[]{
				new CheckReference{ Reference = "Rohr", Typ = ValidationType.Error, Optional = false, Category = "", ErrorNumber = "" }
			},
			"ruleFrachtAbflussEinzeleinleiterRohrRef".GetHashCode(),
			"Rohr");

		#region Direct ResultOutput
		protected override bool ResultOutput { get { return true; } }
		protected override string ResultTable { get { return "FrachtAbflussEinzeleinleiter"; } }
		private void ExecuteDbCommandResult(DbCommand command)
		{
			// Every named parameter used here must exist on the command passed in.
			command.Parameters["@GESAMTFRACHT"].Value = Gesamtfracht;
			command.Parameters["@KONZENTRATION"].Value = Konzentration;
			command.Parameters["@STOFFGROESSE"].Value = Stoffgroesse;
			// A missing reference object is written as DBNull so the column gets SQL NULL, while
			// the name string is written either way.
			if(StoffgroesseRef != null) { command.Parameters["@STOFFGROESSEREF"].Value = StoffgroesseRef.Id; } else { command.Parameters["@STOFFGROESSEREF"].Value = DBNull.Value; }
			command.Parameters["@ROHR"].Value = Rohr;
			if(RohrRef != null) { command.Parameters["@ROHRREF"].Value = RohrRef.Id; } else { command.Parameters["@ROHRREF"].Value = DBNull.Value; }

			command.Parameters["@NAME"].Value = Name;
			command.Parameters["@ID"].Value = Id;
			command.Parameters["@KOMMENTAR"].Value = Kommentar;
			command.Parameters["@LASTMODIFIED"].Value = LastModified;

			//based on filled OriginalId all Attributes without Dependancy are deletable
			if(command.Parameters.IndexOf("@Original_ID") >= 0)
			{
				// Only commands that declare this parameter receive it, set to the current Id.
				command.Parameters["@Original_ID"].Value = Id;
			}

			// The command runs immediately; its affected-row count is discarded.
			command.ExecuteNonQuery();
		}
		#endregion

		#region ModelOutput
		public override int GetHelpId() { return 0; }
		protected override bool ModelOutput { get { return false; } }
		/// <summary>
		/// Empty, so any non-result output writes nothing for this type.
		/// </summary>
		private void ExecuteDbCommandStamm(DbCommand command)
		{
		}
		#endregion

		protected override void ExecuteDbCommand<DBAttributeTyp>(DbCommand command)
		{
			// The generic type argument is compared exactly; any type other than
			// ResultOutputAttribute goes to the empty master-data writer.
			if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
			{
				ExecuteDbCommandResult(command);
			}
			else
			{
				ExecuteDbCommandStamm(command);
			}
		}

		public override void CheckReferences()
		{
			// The base checks run first; then both links are resolved and validated as in the
			// setters, but without SetModified or notifications.
			base.CheckReferences();
			SetReferenceName<StoffgroesseDO>(ref m_StoffgroesseRef, m_Stoffgroesse);
			ruleFrachtAbflussEinzeleinleiterStoffgroesseRef.IsValid(this);

			SetReferenceName<RohrDO>(ref m_RohrRef, m_Rohr);
			ruleFrachtAbflussEinzeleinleiterRohrRef.IsValid(this);
		}
	}

}
