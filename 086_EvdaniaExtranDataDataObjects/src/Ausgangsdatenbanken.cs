/*
 * Holds one row of the Ausgangsdatenbanken result table: a database Name and its Reihenfolge
 * string, which its description gives as a database number or an A-B pair. Each property setter
 * marks the entity modified and raises started, changed and finished notifications only when the
 * new value differs. When ExecuteDbCommand is called with ResultOutputAttribute, the current Name,
 * Reihenfolge and Id are copied into the command's named parameters and the command is executed.
 */
using System;
using System.ComponentModel;
using Evdania.Business.Framework;
using Evdania.Extran.Database;



namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// Enthält die Ausgangsdatenbanken der Auswertung
	/// </summary>
	[Serializable()]
	[Description("Enthält die Ausgangsdatenbanken der Auswertung")]
	[ResultOutput("Ausgangsdatenbanken", true)]
	public class Ausgangsdatenbanken :  DatabaseEntity
	{
		protected string m_Name;
		/// <summary>Name d. Ausgangsdatenbanken</summary>
		[ResultOutput("string")]
   		[Description("Name der Vergleichsdatenbank")]
		[EvdaniaMetaData(PropertyName="Ausgangsdatenbanken_Name", IsSearchable=true, IsEditableProperty=false, ForDbQueryOnly=true)]
		public string Name
		{
			get
			{
				return m_Name;
			}
			// Strings compare by content here, so assigning an equal string, or null over null,
			// neither marks the entity modified nor raises events. On a change, SetModified runs
			// before the field is written, and the three notifications follow in order.
			set
			{
				bool propChange = false;
				if (value != m_Name)
				{
					SetModified();
					m_Name = value;
					propChange = true;
				}
				if (propChange)
				{NotifyPropertyChangedStarted("Name");}
				if (propChange)
				{
					NotifyPropertyChanged("Name");
					NotifyPropertyChangedFinished("Name");
				}
			}
		}

		protected string m_Reihenfolge;
		/// <summary>Reihenfolge</summary>
		[ResultOutput("string")]
   		[Description("Nummer der Datenbank oder A-B (bei Diff)")]
		[EvdaniaMetaData(PropertyName="Ausgangsdatenbanken_Reihenfolge", IsSearchable=true, IsEditableProperty=false, ForDbQueryOnly=true)]
		public string Reihenfolge
		{
			get
			{
				return m_Reihenfolge;
			}
			set
			{
				bool propChange = false;
				if (value != m_Reihenfolge)
				{
					SetModified();
					m_Reihenfolge = value;
					propChange = true;
				}
				if (propChange)
				{NotifyPropertyChangedStarted("Reihenfolge");}
				if (propChange)
				{
					NotifyPropertyChanged("Reihenfolge");
					NotifyPropertyChangedFinished("Reihenfolge");
				}
			}
		}

		public override int GetHelpId() { return 0;}

		protected override bool ResultOutput {get {return true;} }
		protected override string ResultTable {get {return "Ausgangsdatenbanken";} }
		private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
		{
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@Reihenfolge"].Value = Reihenfolge;
			command.Parameters["@Id"].Value = Id;
			if (command.Parameters.IndexOf("@Original_Id")>=0) { command.Parameters["@Original_Id"].Value = Id; }
			command.ExecuteNonQuery();
		}

		protected override bool ModelOutput {get {return false;} }
		private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
		{
		}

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
