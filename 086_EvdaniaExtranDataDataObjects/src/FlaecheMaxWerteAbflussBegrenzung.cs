/*
 * Holds, per Fläche, the name, the index, the fill volume and the remaining volume in cubic metres
 * for the FlaecheMaxWerteAbflussBegrenzung result table. The class declares its own int Id with
 * change notification, and that value is what the write path sends as @Id and @Original_Id. Each
 * setter marks the entity modified and raises started, changed and finished notifications only
 * when the value actually changes. Writing happens through ExecuteDbCommand with
 * ResultOutputAttribute.
 */
using System;
using System.ComponentModel;
using Evdania.Business.Framework;
using Evdania.Extran.Database;



namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>FlaecheMaxWerteAbflussBegrenzung</summary>
	[Serializable()]
	[Description("")]
	[ResultOutput("FlaecheMaxWerteAbflussBegrenzung", true)]
	public class FlaecheMaxWerteAbflussBegrenzung :  DatabaseEntity
	{
		/// <summary>
		/// The Flächen-Index is marked IsSearchable=false in its metadata, the only property in
		/// this class not marked searchable.
		/// </summary>
		protected int m_Id;
		/// <summary>Flächen-Index</summary>
		[ResultOutput("int")]
   		[Description("Flächen-Index")]
		[EvdaniaMetaData(PropertyName="FlaecheMaxWerteAbflussBegrenzung_Id", IsSearchable=false, IsEditableProperty=false, ForDbQueryOnly=true)]
		public int Id
		{
			get
			{
				return m_Id;
			}
			// Example: setting Id from 3 to 4 calls SetModified, stores 4 and raises Started,
			// Changed and Finished for Id. Setting 4 again does nothing.
			set
			{
				bool propChange = false;
				if (value != m_Id)
				{
					SetModified();
					m_Id = value;
					propChange = true;
				}
				if (propChange)
				{NotifyPropertyChangedStarted("Id");}
				if (propChange)
				{
					NotifyPropertyChanged("Id");
					NotifyPropertyChangedFinished("Id");
				}
			}
		}

		protected string m_Name;
		/// <summary>Name</summary>
		[ResultOutput("string")]
   		[Description("Name der Fläche")]
		[EvdaniaMetaData(PropertyName="FlaecheMaxWerteAbflussBegrenzung_Name", IsSearchable=true, IsEditableProperty=false, ForDbQueryOnly=true)]
		public string Name
		{
			get
			{
				return m_Name;
			}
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

		/// <summary>
		/// MaxVolumen and RestVolumen are independent doubles, and the setters apply no bound. A
		/// RestVolumen above MaxVolumen, or a negative value, is stored as given.
		/// </summary>
		protected double m_MaxVolumen;
		/// <summary>MaxVolumen</summary>
		[ResultOutput("double")]
   		[Description("Fülllvolumen der Fläche (cbm)")]
		[Unit("cbm", "cbm", "")]
		[EvdaniaMetaData(PropertyName="FlaecheMaxWerteAbflussBegrenzung_MaxVolumen", IsSearchable=true, IsEditableProperty=false, ForDbQueryOnly=true)]
		public double MaxVolumen
		{
			get
			{
				return m_MaxVolumen;
			}
			set
			{
				bool propChange = false;
				if (value != m_MaxVolumen)
				{
					SetModified();
					m_MaxVolumen = value;
					propChange = true;
				}
				if (propChange)
				{NotifyPropertyChangedStarted("MaxVolumen");}
				if (propChange)
				{
					NotifyPropertyChanged("MaxVolumen");
					NotifyPropertyChangedFinished("MaxVolumen");
				}
			}
		}

		protected double m_RestVolumen;
		/// <summary>RestVolumen</summary>
		[ResultOutput("double")]
   		[Description("Restvolumen der Fläche (cbm)")]
		[Unit("cbm", "cbm", "")]
		[EvdaniaMetaData(PropertyName="FlaecheMaxWerteAbflussBegrenzung_RestVolumen", IsSearchable=true, IsEditableProperty=false, ForDbQueryOnly=true)]
		public double RestVolumen
		{
			get
			{
				return m_RestVolumen;
			}
			set
			{
				bool propChange = false;
				if (value != m_RestVolumen)
				{
					SetModified();
					m_RestVolumen = value;
					propChange = true;
				}
				if (propChange)
				{NotifyPropertyChangedStarted("RestVolumen");}
				if (propChange)
				{
					NotifyPropertyChanged("RestVolumen");
					NotifyPropertyChangedFinished("RestVolumen");
				}
			}
		}

		public override int GetHelpId() { return 0;}

		protected override bool ResultOutput {get {return true;} }
		protected override string ResultTable {get {return "FlaecheMaxWerteAbflussBegrenzung";} }
		private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
		{
			command.Parameters["@Id"].Value = Id;
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@MaxVolumen"].Value = MaxVolumen;
			command.Parameters["@RestVolumen"].Value = RestVolumen;
			command.Parameters["@Id"].Value = Id;
			if (command.Parameters.IndexOf("@Original_Id")>=0) { command.Parameters["@Original_Id"].Value = Id; }
			command.ExecuteNonQuery();
		}

		protected override bool ModelOutput {get {return false;} }
		private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
		{
		}

		/// <summary>
		/// Dispatch depends only on the generic type. ResultOutputAttribute writes the row; every
		/// other type calls ExecuteDbCommandStamm, which neither sets parameters nor executes.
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
