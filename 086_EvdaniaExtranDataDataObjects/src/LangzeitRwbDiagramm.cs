/*
 * Holds the points of a long-term diagram for rainwater treatment: per Name and Ereignis, a volume
 * in cubic metres plus VolumenWKZ. Its description ties VolumenWKZ to event 0 and to fitting the
 * curve to graphically found WKZ values. Setters share one pattern, marking the entity modified
 * and raising started, changed and finished notifications only when the value differs.
 * ExecuteDbCommand with ResultOutputAttribute writes Name, Volumen, VolumenWKZ, Ereignis and Id
 * into the LangzeitRwbDiagramm table and executes the command.
 */
using System;
using System.ComponentModel;
using Evdania.Business.Framework;
using Evdania.Extran.Database;
using Evdania.Extran.Simulation;



namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>LangzeitRwbDiagramm</summary>
	[Serializable()]
	[Description("")]
	[ResultOutput("LangzeitRwbDiagramm", false)]
	public class LangzeitRwbDiagramm :  DatabaseEntity
	{
		protected string m_Name;
		/// <summary>Name</summary>
		[ResultOutput(30)]
   		[Description("Name")]
		[EvdaniaMetaData(PropertyName="LangzeitRwbDiagramm_Name", IsSearchable=true, IsEditableProperty=false, ForDbQueryOnly=true, DbColumnLength=30)]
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
		/// Unlike VolumenWKZ, Volumen carries a Unit attribute. Both are plain doubles, and the
		/// setters do no range check.
		/// </summary>
		protected double m_Volumen;
		/// <summary>Volumen</summary>
		[ResultOutput("double")]
   		[Description("Volumen (cbm)")]
		[Unit("cbm", "cbm", "")]
		[EvdaniaMetaData(PropertyName="LangzeitRwbDiagramm_Volumen", IsSearchable=true, IsEditableProperty=false, ForDbQueryOnly=true)]
		public double Volumen
		{
			get
			{
				return m_Volumen;
			}
			set
			{
				bool propChange = false;
				if (value != m_Volumen)
				{
					SetModified();
					m_Volumen = value;
					propChange = true;
				}
				if (propChange)
				{NotifyPropertyChangedStarted("Volumen");}
				if (propChange)
				{
					NotifyPropertyChanged("Volumen");
					NotifyPropertyChangedFinished("Volumen");
				}
			}
		}

		protected double m_VolumenWKZ;
		/// <summary>VolumenWKZ</summary>
		[ResultOutput("double")]
   		[Description("Volumen bei WKZ (Ereignis 0) um die Kurve an die grafisch ermittelten WKZ anzupassen (cbm)")]
		[EvdaniaMetaData(PropertyName="LangzeitRwbDiagramm_VolumenWKZ", IsSearchable=true, IsEditableProperty=false, ForDbQueryOnly=true)]
		public double VolumenWKZ
		{
			get
			{
				return m_VolumenWKZ;
			}
			set
			{
				bool propChange = false;
				if (value != m_VolumenWKZ)
				{
					SetModified();
					m_VolumenWKZ = value;
					propChange = true;
				}
				if (propChange)
				{NotifyPropertyChangedStarted("VolumenWKZ");}
				if (propChange)
				{
					NotifyPropertyChanged("VolumenWKZ");
					NotifyPropertyChangedFinished("VolumenWKZ");
				}
			}
		}

		/// <summary>
		/// Ereignis is an int with no range check. According to the VolumenWKZ description, event 0
		/// is where the WKZ volume applies.
		/// </summary>
		protected int m_Ereignis;
		/// <summary>Ereignis</summary>
		[ResultOutput("int")]
   		[Description("Ereignis")]
		[EvdaniaMetaData(PropertyName="LangzeitRwbDiagramm_Ereignis", IsSearchable=true, IsEditableProperty=false, ForDbQueryOnly=true)]
		public int Ereignis
		{
			get
			{
				return m_Ereignis;
			}
			// Example: changing Ereignis from 0 to 1 marks the entity modified and raises Started,
			// Changed and Finished for Ereignis. Setting 1 again raises nothing.
			set
			{
				bool propChange = false;
				if (value != m_Ereignis)
				{
					SetModified();
					m_Ereignis = value;
					propChange = true;
				}
				if (propChange)
				{NotifyPropertyChangedStarted("Ereignis");}
				if (propChange)
				{
					NotifyPropertyChanged("Ereignis");
					NotifyPropertyChangedFinished("Ereignis");
				}
			}
		}

		public override int GetHelpId() { return 0;}

		protected override bool ResultOutput {get {return true;} }
		protected override string ResultTable {get {return "LangzeitRwbDiagramm";} }
		/// <summary>
		/// All five named parameters must exist on the command. Ereignis is passed as an int and
		/// the doubles unchanged, and the affected-row count is ignored.
		/// </summary>
		private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
		{
			command.Parameters["@Name"].Value = Name;
			command.Parameters["@Volumen"].Value = Volumen;
			command.Parameters["@VolumenWKZ"].Value = VolumenWKZ;
			command.Parameters["@Ereignis"].Value = Ereignis;
			command.Parameters["@Id"].Value = Id;
			if (command.Parameters.IndexOf("@Original_Id")>=0) { command.Parameters["@Original_Id"].Value = Id; }
			command.ExecuteNonQuery();
		}

		protected override bool ModelOutput {get {return false;} }
		private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
		{
		}

		/// <summary>
		/// Dispatch is by generic type alone. Other attribute types reach ExecuteDbCommandStamm,
		/// which writes nothing.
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
