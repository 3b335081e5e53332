/*
 * Represents one keyed numeric test result stored in the ExtranTestResult table, with the same
 * Key/Value shape as the option rows but with both properties flagged ForDbQueryOnly. Changing Key
 * or Value through the setters calls SetModified and then raises the started, changed and finished
 * notifications in that order.
 */
using System;
using System.ComponentModel;
using Evdania.Business.Framework;
using Evdania.Extran.Database;



namespace Evdania.Extran.Data.DataObjects
{
	[Serializable()]
	[Description("")]
	[ResultOutput("ExtranTestResult", true)]
	public class ExtranTestResult :  DatabaseEntity
	{
		protected string m_Key;
		/// <summary>Key</summary>
		[ResultOutput(30)]
   		[Description("Key")]
		[EvdaniaMetaData(PropertyName="ExtranTestResult_Key", IsSearchable=true, IsEditableProperty=false, ForDbQueryOnly=true, DbColumnLength=30)]
		public string Key
		{
			get
			{
				return m_Key;
			}
			// The 30 in the attributes matches DbColumnLength, but the setter itself accepts
			// strings of any length.
			set
			{
				bool propChange = false;
				if (value != m_Key)
				{
					SetModified();
					m_Key = value;
					propChange = true;
				}
				if (propChange)
				{NotifyPropertyChangedStarted("Key");}
				if (propChange)
				{
					NotifyPropertyChanged("Key");
					NotifyPropertyChangedFinished("Key");
				}
			}
		}

		protected double m_Value;
		/// <summary>Value</summary>
		[ResultOutput("double")]
   		[Description("Value")]
		[EvdaniaMetaData(PropertyName="ExtranTestResult_Value", IsSearchable=true, IsEditableProperty=false, ForDbQueryOnly=true)]
		public double Value
		{
			get
			{
				return m_Value;
			}
			set
			{
				bool propChange = false;
				if (value != m_Value)
				{
					SetModified();
					m_Value = value;
					propChange = true;
				}
				if (propChange)
				{NotifyPropertyChangedStarted("Value");}
				if (propChange)
				{
					NotifyPropertyChanged("Value");
					NotifyPropertyChangedFinished("Value");
				}
			}
		}

		public override int GetHelpId() { return 0;}

		protected override bool ResultOutput {get {return true;} }
		protected override string ResultTable {get {return "ExtranTestResult";} }
		private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
		{
			command.Parameters["@Key"].Value = Key;
			command.Parameters["@Value"].Value = Value;
			command.Parameters["@Id"].Value = Id;
			if (command.Parameters.IndexOf("@Original_Id")>=0) { command.Parameters["@Original_Id"].Value = Id; }
			command.ExecuteNonQuery();
		}

		protected override bool ModelOutput {get {return false;} }
		private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
		{
		}

		/// <summary>
		/// The type argument alone selects the path. ResultOutputAttribute fills and executes the
		/// command; any other type goes to ExecuteDbCommandStamm, which sets nothing and does not
		/// execute.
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
