/*
 * Holds one row of the KnotenStoffLaufend result table: two strings, a time and a double with unit
 * g/cbm, plus the inherited Id. ExecuteDbCommand picks the write path from its generic attribute
 * type. Only ResultOutputAttribute binds the values and runs the command. Any other type reaches
 * an empty method and writes nothing. Each setter stores a differing value, calls SetModified,
 * then raises started, changed and finished notifications in that order. An equal value changes
 * nothing and raises no notification.
 */
namespace Evdania.Extran.Data.DataObjects
{
	using Evdania.Extran.Database;
	using Evdania.Business.Framework;
	using System;
	using System.ComponentModel;
	using System.Data.Common;

	[ResultOutput( "KnotenStoffLaufend", false )]
	#region public class KnotenStoffLaufend

	/// <summary>
	/// 
	/// </summary>
	[Serializable]
	[Description( "" )]
	public partial class KnotenStoffLaufend
	{
		private void ExecuteDbCommandResult( DbCommand command)
		{
			// Each parameter name used here must already exist in the command's parameter
			// collection; the caller supplies the command already prepared.
			command.Parameters[ "@Knoten" ].Value = this.Knoten;
			command.Parameters[ "@Stoff" ].Value = this.Stoff;
			// The time is passed through EvdaniaDateTimeConverter.ToDbObject together with the
			// command, so its stored form is decided by that converter and not by a raw DateTime.
			command.Parameters[ "@Zeitpunkt" ].Value = EvdaniaDateTimeConverter.ToDbObject( command, this.Zeitpunkt );
			command.Parameters[ "@Konzentration" ].Value = this.Konzentration;
			command.Parameters[ "@Id" ].Value = this.Id;
			// @Original_Id is filled only if the command defines it, so commands with and without
			// that parameter can share this method; it gets the same Id as @Id.
			if ( command.Parameters.IndexOf( "@Original_Id" ) >= 0 )
				command.Parameters[ "@Original_Id" ].Value = this.Id;
			// The command runs at once for this single entity and any returned row count is
			// ignored.
			command.ExecuteNonQuery();
		}
	}

	#endregion

	partial class KnotenStoffLaufend : DatabaseEntity

	{
		protected override bool ResultOutput { get { return true; } }

		protected override string ResultTable { get { return "KnotenStoffLaufend"; } }

		protected override bool ModelOutput { get { return false; } }

		/// <summary>
		/// Empty on purpose for this type: model writes bind nothing and execute no command.
		/// </summary>
		private void ExecuteDbCommandStamm( DbCommand command)
		{
		}

		/// <summary>
		/// The comparison is on the exact type, so an attribute type derived from
		/// ResultOutputAttribute would take the empty branch.
		/// </summary>
		protected override void ExecuteDbCommand<DBAttributeTyp>( System.Data.Common.DbCommand command )
		{
			if ( typeof( DBAttributeTyp ) == typeof( ResultOutputAttribute ) ) ExecuteDbCommandResult( command );
			else ExecuteDbCommandStamm( command );
		}
	}

	#region public partial class KnotenStoffLaufend

	public partial class KnotenStoffLaufend
	{
		public override int GetHelpId()
		{
			return 0;
		}

		#region Knoten

		protected string m_Knoten;

		/// <summary>
		/// 
		/// </summary>
		[ResultOutput( 30 )]
		[Description( "" )]
		[EvdaniaMetaData( "KnotenStoffLaufend_Knoten", length: 30 )]
		public string Knoten
		{
			get
			{
				return m_Knoten;
			}
			set
			{
				bool modified = false;

				// The field is written before any notification is raised, so handlers of the
				// started event already see the new value.
				if ( value != m_Knoten )
				{
					SetModified();
					m_Knoten = value;
					modified = true;
				}

				if ( modified ) { NotifyPropertyChangedStarted( "Knoten" ); }

				if ( modified )
				{
					NotifyPropertyChanged( "Knoten" );
					NotifyPropertyChangedFinished( "Knoten" );
				}
			}
		}

		#endregion

		#region Stoff

		protected string m_Stoff;

		/// <summary>
		/// 
		/// </summary>
		[ResultOutput( 30 )]
		[Description( "" )]
		[EvdaniaMetaData( "KnotenStoffLaufend_Stoff", length: 30 )]
		public string Stoff
		{
			get
			{
				return m_Stoff;
			}
			set
			{
				bool modified = false;

				if ( value != m_Stoff )
				{
					SetModified();
					m_Stoff = value;
					modified = true;
				}

				if ( modified ) { NotifyPropertyChangedStarted( "Stoff" ); }

				if ( modified )
				{
					NotifyPropertyChanged( "Stoff" );
					NotifyPropertyChangedFinished( "Stoff" );
				}
			}
		}

		#endregion

		#region Zeitpunkt

		protected DateTime m_Zeitpunkt;

		/// <summary>
		/// 
		/// </summary>
		[ResultOutput( "DateTime" )]
		[Description( "" )]
		[EvdaniaMetaData( "KnotenStoffLaufend_Zeitpunkt" )]
		public DateTime Zeitpunkt
		{
			get
			{
				return m_Zeitpunkt;
			}
			set
			{
				bool modified = false;

				// DateTime inequality compares ticks only, so a value that differs only in Kind
				// counts as unchanged and is not stored.
				if ( value != m_Zeitpunkt )
				{
					SetModified();
					m_Zeitpunkt = value;
					modified = true;
				}

				if ( modified ) { NotifyPropertyChangedStarted( "Zeitpunkt" ); }

				if ( modified )
				{
					NotifyPropertyChanged( "Zeitpunkt" );
					NotifyPropertyChangedFinished( "Zeitpunkt" );
				}
			}
		}

		#endregion

		#region Konzentration

		protected double m_Konzentration;

		/// <summary>
		/// 
		/// </summary>
		[ResultOutput( "double" )]
		[Unit( "g_cbm", "g/cbm" )]
		[Description( "" )]
		[EvdaniaMetaData( "KnotenStoffLaufend_Konzentration" )]
		public double Konzentration
		{
			get
			{
				return m_Konzentration;
			}
			set
			{
				bool modified = false;

				// With double, NaN != NaN is true, so assigning NaN while NaN is stored still
				// marks the entity modified and notifies again.
				if ( value != m_Konzentration )
				{
					SetModified();
					m_Konzentration = value;
					modified = true;
				}

				if ( modified ) { NotifyPropertyChangedStarted( "Konzentration" ); }

				if ( modified )
				{
					NotifyPropertyChanged( "Konzentration" );
					NotifyPropertyChangedFinished( "Konzentration" );
				}
			}
		}

		#endregion
	}

	#endregion
}
