/*
 * Stores dry-weather values per Kante and Stoff, a concentration in g/cbm and a load rate in g/s.
 * The rows go to the table named TROCKENWETTER_STOFF_EL rather than one named after the class. The
 * row key written to @Id is the inherited Id, not one of the two strings. All four setters share
 * one pattern: on a changed value they mark the entity modified, store it, and raise started,
 * changed and finished notifications. ExecuteDbCommand copies the four values plus Id into the
 * command only for ResultOutputAttribute.
 */
using System;
using System.ComponentModel;
using Evdania.Business.Framework;
using Evdania.Extran.Database;



namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// Trockenwetterwerte je Haltung und Stoff
	/// </summary>
	[Serializable()]
	[Description("Trockenwetterwerte je Haltung und Stoff")]
	[ResultOutput("TROCKENWETTER_STOFF_EL", true)]
	public class KanteStoffTrockenwetter :  DatabaseEntity
	{
		protected string m_Kante;
		/// <summary>Kante</summary>
		[ResultOutput(30)]
   		[Description("Kante")]
		[EvdaniaMetaData(PropertyName="KanteStoffTrockenwetter_Kante", IsSearchable=true, IsEditableProperty=false, ForDbQueryOnly=true, DbColumnLength=30)]
		public string Kante
		{
			get
			{
				return m_Kante;
			}
			// String comparison is by content, and the 30-character width from the metadata is not
			// enforced here.
			set
			{
				bool propChange = false;
				if (value != m_Kante)
				{
					SetModified();
					m_Kante = value;
					propChange = true;
				}
				if (propChange)
				{NotifyPropertyChangedStarted("Kante");}
				if (propChange)
				{
					NotifyPropertyChanged("Kante");
					NotifyPropertyChangedFinished("Kante");
				}
			}
		}

		protected string m_Stoff;
		/// <summary>Stoff</summary>
		[ResultOutput(30)]
   		[Description("Stoff")]
		[EvdaniaMetaData(PropertyName="KanteStoffTrockenwetter_Stoff", IsSearchable=true, IsEditableProperty=false, ForDbQueryOnly=true, DbColumnLength=30)]
		public string Stoff
		{
			get
			{
				return m_Stoff;
			}
			set
			{
				bool propChange = false;
				if (value != m_Stoff)
				{
					SetModified();
					m_Stoff = value;
					propChange = true;
				}
				if (propChange)
				{NotifyPropertyChangedStarted("Stoff");}
				if (propChange)
				{
					NotifyPropertyChanged("Stoff");
					NotifyPropertyChangedFinished("Stoff");
				}
			}
		}

		/// <summary>
		/// The setters do not derive Frachtrate from Konzentration or the reverse; both are stored
		/// exactly as assigned.
		/// </summary>
		protected double m_Konzentration;
		/// <summary>Konzentration an der UKante</summary>
		[ResultOutput("double")]
   		[Description("Konzentration in Abwasser")]
		[Unit("g_cbm", "g/cbm", "")]
		[EvdaniaMetaData(PropertyName="KanteStoffTrockenwetter_Konzentration", IsSearchable=true, IsEditableProperty=false, ForDbQueryOnly=true)]
		public double Konzentration
		{
			get
			{
				return m_Konzentration;
			}
			set
			{
				bool propChange = false;
				if (value != m_Konzentration)
				{
					SetModified();
					m_Konzentration = value;
					propChange = true;
				}
				if (propChange)
				{NotifyPropertyChangedStarted("Konzentration");}
				if (propChange)
				{
					NotifyPropertyChanged("Konzentration");
					NotifyPropertyChangedFinished("Konzentration");
				}
			}
		}

		protected double m_Frachtrate;
		/// <summary>Frachtrate</summary>
		[ResultOutput("double")]
   		[Description("Frachtrate")]
		[Unit("g_s", "g/s", "")]
		[EvdaniaMetaData(PropertyName="KanteStoffTrockenwetter_Frachtrate", IsSearchable=true, IsEditableProperty=false, ForDbQueryOnly=true)]
		public double Frachtrate
		{
			get
			{
				return m_Frachtrate;
			}
			set
			{
				bool propChange = false;
				if (value != m_Frachtrate)
				{
					SetModified();
					m_Frachtrate = value;
					propChange = true;
				}
				if (propChange)
				{NotifyPropertyChangedStarted("Frachtrate");}
				if (propChange)
				{
					NotifyPropertyChanged("Frachtrate");
					NotifyPropertyChangedFinished("Frachtrate");
				}
			}
		}

		public override int GetHelpId() { return 0;}

		protected override bool ResultOutput {get {return true;} }
		/// <summary>
		/// Returns the same table name as the class-level ResultOutput attribute,
		/// TROCKENWETTER_STOFF_EL.
		/// </summary>
		protected override string ResultTable {get {return "TROCKENWETTER_STOFF_EL";} }
		private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
		{
			command.Parameters["@Kante"].Value = Kante;
			command.Parameters["@Stoff"].Value = Stoff;
			command.Parameters["@Konzentration"].Value = Konzentration;
			command.Parameters["@Frachtrate"].Value = Frachtrate;
			command.Parameters["@Id"].Value = Id;
			if (command.Parameters.IndexOf("@Original_Id")>=0) { command.Parameters["@Original_Id"].Value = Id; }
			command.ExecuteNonQuery();
		}

		protected override bool ModelOutput {get {return false;} }
		private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
		{
		}

		/// <summary>
		/// Only ResultOutputAttribute leads to a write. ModelOutput is false, and the Stamm path
		/// sets nothing.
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
