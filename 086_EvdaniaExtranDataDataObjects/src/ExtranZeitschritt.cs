/*
 * Records, per Zeitpunkt, the largest and smallest time step as rows of the ExtranZeitschritt
 * table, both in seconds according to their Unit attributes. Setters raise notifications only on
 * real changes, and DateTime compares by ticks, so two equal instants count as unchanged. On the
 * result path, ExecuteDbCommand fills @Zeitpunkt, @ZeitschrittMax, @ZeitschrittMin and @Id from
 * the current values and then executes the command.
 */
using System;
using System.ComponentModel;
using Evdania.Business.Framework;
using Evdania.Extran.Database;



namespace Evdania.Extran.Data.DataObjects
{
	[Serializable()]
	[Description("")]
	[ResultOutput("ExtranZeitschritt", true)]
	public class ExtranZeitschritt :  DatabaseEntity
	{
		protected DateTime m_Zeitpunkt;
		/// <summary>Zeitstempel</summary>
		[ResultOutput("DateTime")]
   		[Description("Zeitstempel")]
		[EvdaniaMetaData(PropertyName="ExtranZeitschritt_Zeitpunkt", IsSearchable=true, IsEditableProperty=false, ForDbQueryOnly=true)]
		public DateTime Zeitpunkt
		{
			get
			{
				return m_Zeitpunkt;
			}
			// DateTime equality ignores Kind, so replacing a local time with a UTC value of the
			// same ticks is treated as no change and raises no notification.
			set
			{
				bool propChange = false;
				if (value != m_Zeitpunkt)
				{
					SetModified();
					m_Zeitpunkt = value;
					propChange = true;
				}
				if (propChange)
				{NotifyPropertyChangedStarted("Zeitpunkt");}
				if (propChange)
				{
					NotifyPropertyChanged("Zeitpunkt");
					NotifyPropertyChangedFinished("Zeitpunkt");
				}
			}
		}

		/// <summary>
		/// No rule ties ZeitschrittMin to ZeitschrittMax. Each setter accepts any double on its
		/// own.
		/// </summary>
		protected double m_ZeitschrittMax;
		/// <summary>ZeitschrittMax</summary>
		[ResultOutput("double")]
   		[Description("Max. Zeitschritt")]
		[Unit("s", "s", "Sekunde")]
		[EvdaniaMetaData(PropertyName="ExtranZeitschritt_ZeitschrittMax", IsSearchable=true, IsEditableProperty=false, ForDbQueryOnly=true)]
		public double ZeitschrittMax
		{
			get
			{
				return m_ZeitschrittMax;
			}
			set
			{
				bool propChange = false;
				if (value != m_ZeitschrittMax)
				{
					SetModified();
					m_ZeitschrittMax = value;
					propChange = true;
				}
				if (propChange)
				{NotifyPropertyChangedStarted("ZeitschrittMax");}
				if (propChange)
				{
					NotifyPropertyChanged("ZeitschrittMax");
					NotifyPropertyChangedFinished("ZeitschrittMax");
				}
			}
		}

		protected double m_ZeitschrittMin;
		/// <summary>ZeitschrittMin</summary>
		[ResultOutput("double")]
   		[Description("Min. Zeitschritt")]
		[Unit("s", "s", "Sekunde")]
		[EvdaniaMetaData(PropertyName="ExtranZeitschritt_ZeitschrittMin", IsSearchable=true, IsEditableProperty=false, ForDbQueryOnly=true)]
		public double ZeitschrittMin
		{
			get
			{
				return m_ZeitschrittMin;
			}
			set
			{
				bool propChange = false;
				if (value != m_ZeitschrittMin)
				{
					SetModified();
					m_ZeitschrittMin = value;
					propChange = true;
				}
				if (propChange)
				{NotifyPropertyChangedStarted("ZeitschrittMin");}
				if (propChange)
				{
					NotifyPropertyChanged("ZeitschrittMin");
					NotifyPropertyChangedFinished("ZeitschrittMin");
				}
			}
		}

		public override int GetHelpId() { return 0;}

		protected override bool ResultOutput {get {return true;} }
		protected override string ResultTable {get {return "ExtranZeitschritt";} }
		private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
		{
			// Only the timestamp goes through EvdaniaDateTimeConverter.ToDbObject, which receives
			// the command as well as the value. The two doubles are assigned directly.
			command.Parameters["@Zeitpunkt"].Value = EvdaniaDateTimeConverter.ToDbObject(command, Zeitpunkt);
			command.Parameters["@ZeitschrittMax"].Value = ZeitschrittMax;
			command.Parameters["@ZeitschrittMin"].Value = ZeitschrittMin;
			command.Parameters["@Id"].Value = Id;
			// When @Original_Id exists, it gets the same Id, so both key parameters carry one
			// value.
			if (command.Parameters.IndexOf("@Original_Id")>=0) { command.Parameters["@Original_Id"].Value = Id; }
			command.ExecuteNonQuery();
		}

		protected override bool ModelOutput {get {return false;} }
		private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
		{
		}

		/// <summary>
		/// Any type argument other than ResultOutputAttribute leaves the command unfilled and
		/// unexecuted.
		/// </summary>
		protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
		{
			if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
			{
				ExecuteDbCommandResult(command);
				return;
			}
			ExecuteDbCommandStamm(command);
		}
	}
}
