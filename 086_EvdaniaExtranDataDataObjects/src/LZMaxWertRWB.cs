/*
 * Keeps, for the long-term mode, one maximum volume per Regenwasserbehandlung structure: its Name,
 * its ERegenwasserbehandlungTyp, and the volume at the Wiederkehrzeit in cubic metres. Changes go
 * through the shared setter pattern of SetModified followed by started, changed and finished
 * notifications. ExecuteDbCommand with ResultOutputAttribute writes Name, Typ, the volume and Id,
 * and then executes the command.
 */
using System;
using System.ComponentModel;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;



namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>Max-Wert für Volumen für RWB im Langzeit-Modus.</summary>
	[Serializable()]
	[Description("")]
	[ResultOutput("LZMaxWertRWB", false)]
	public class LZMaxWertRWB :  DatabaseEntity
	{
		protected string m_Name;
		/// <summary>Name</summary>
		[ResultOutput("string")]
   		[Description("Name")]
		[EvdaniaMetaData(PropertyName="LZMaxWertRWB_Name", IsSearchable=true, IsEditableProperty=false, ForDbQueryOnly=true)]
		public string Name
		{
			get
			{
				return m_Name;
			}
			// Equal strings, including null replacing null, count as no change.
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

		protected ERegenwasserbehandlungTyp m_Typ;
		/// <summary>Typ</summary>
		[ResultOutput("ERegenwasserbehandlungTyp")]
   		[Description("Typ")]
		[EvdaniaMetaData(PropertyName="LZMaxWertRWB_Typ", IsSearchable=true, IsEditableProperty=false, ForDbQueryOnly=true)]
		public ERegenwasserbehandlungTyp Typ
		{
			get
			{
				return m_Typ;
			}
			// Enum values compare by their underlying number, so assigning the same Typ again
			// raises nothing.
			set
			{
				bool propChange = false;
				if (value != m_Typ)
				{
					SetModified();
					m_Typ = value;
					propChange = true;
				}
				if (propChange)
				{NotifyPropertyChangedStarted("Typ");}
				if (propChange)
				{
					NotifyPropertyChanged("Typ");
					NotifyPropertyChangedFinished("Typ");
				}
			}
		}

		/// <summary>
		/// The value is not checked against other rows or types; any double, including 0 or a
		/// negative number, is stored.
		/// </summary>
		protected double m_VolumenBeiWiederkehrzeit;
		/// <summary>VolumenBeiWiederkehrzeit</summary>
		[ResultOutput("double")]
   		[Description("Volumen bei der Wiederkehrzeit(cbm)")]
		[Unit("cbm", "cbm", "")]
		[EvdaniaMetaData(PropertyName="LZMaxWertRWB_VolumenBeiWiederkehrzeit", IsSearchable=true, IsEditableProperty=false, ForDbQueryOnly=true)]
		public double VolumenBeiWiederkehrzeit
		{
			get
			{
				return m_VolumenBeiWiederkehrzeit;
			}
			set
			{
				bool propChange = false;
				if (value != m_VolumenBeiWiederkehrzeit)
				{
					SetModified();
					m_VolumenBeiWiederkehrzeit = value;
					propChange = true;
				}
				if (propChange)
				{NotifyPropertyChangedStarted("VolumenBeiWiederkehrzeit");}
				if (propChange)
				{
					NotifyPropertyChanged("VolumenBeiWiederkehrzeit");
					NotifyPropertyChangedFinished("VolumenBeiWiederkehrzeit");
				}
			}
		}

		public override int GetHelpId() { return 0;}

		protected override bool ResultOutput {get {return true;} }
		protected override string ResultTable {get {return "LZMaxWertRWB";} }
		private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
		{
			command.Parameters["@Name"].Value = Name;
			// The enum is assigned boxed as ERegenwasserbehandlungTyp, not cast to int, so turning
			// it into a column value is left to the command's provider.
			command.Parameters["@Typ"].Value = Typ;
			command.Parameters["@VolumenBeiWiederkehrzeit"].Value = VolumenBeiWiederkehrzeit;
			command.Parameters["@Id"].Value = Id;
			if (command.Parameters.IndexOf("@Original_Id")>=0) { command.Parameters["@Original_Id"].Value = Id; }
			command.ExecuteNonQuery();
		}

		protected override bool ModelOutput {get {return false;} }
		private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
		{
		}

		/// <summary>
		/// With any type argument other than ResultOutputAttribute, the command is neither filled
		/// nor executed.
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
