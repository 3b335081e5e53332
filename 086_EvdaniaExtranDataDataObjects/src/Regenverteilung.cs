/*
 * Holds one row of the Regenverteilung result table: a time, five double values and a
 * Regenschreiber reference. The reference is kept twice, as the name string m_Regenschreiber and
 * as the object m_RegenschreiberRef. Setting the name resolves the object through
 * SetReferenceName. Setting the object updates the name through SetReference. Both setters rerun
 * the static reference rule. Only ResultOutputAttribute writes bind values, storing the name and
 * the object's Id side by side. CheckReferences realigns the object with the stored name.
 */
namespace Evdania.Extran.Data.DataObjects
{
	using Evdania.Extran.Database;
	using Evdania.Business.Framework;
	using Evdania.Basestructures.Enums;
	using System;
	using System.ComponentModel;
	using System.Data.Common;

	[ResultOutput( "Regenverteilung", true )]
	#region public class Regenverteilung

	/// <summary>
	/// 
	/// </summary>
	[Serializable]
	[Description( "" )]
	public partial class Regenverteilung
	{
		private void ExecuteDbCommandResult( DbCommand command)
		{
			command.Parameters[ "@Zeitpunkt" ].Value = EvdaniaDateTimeConverter.ToDbObject( command, this.Zeitpunkt );
			command.Parameters[ "@VerlustUndurchlaessig" ].Value = this.VerlustUndurchlaessig;
			command.Parameters[ "@VerlustDurchlaessig" ].Value = this.VerlustDurchlaessig;
			command.Parameters[ "@EffektivregenDurchlaessig" ].Value = this.EffektivregenDurchlaessig;
			command.Parameters[ "@EffektivregenUndurchlaessig" ].Value = this.EffektivregenUndurchlaessig;
			command.Parameters[ "@Niederschlag" ].Value = this.Niederschlag;
			// Both forms of the reference are written: the name string goes to @Regenschreiber and
			// the resolved object's Id to @RegenschreiberRef.
			command.Parameters[ "@Regenschreiber" ].Value = this.Regenschreiber;
			// Without a resolved object, DBNull.Value is bound, which ADO.NET treats as a database
			// NULL, rather than a null parameter value.
			if ( this.RegenschreiberRef != null )
				command.Parameters[ "@RegenschreiberRef" ].Value = this.RegenschreiberRef.Id;
			else
				command.Parameters[ "@RegenschreiberRef" ].Value = DBNull.Value;
			command.Parameters[ "@Name" ].Value = this.Name;
			command.Parameters[ "@Kommentar" ].Value = this.Kommentar;
			command.Parameters[ "@LastModified" ].Value = EvdaniaDateTimeConverter.ToDbObject( command, this.LastModified );
			command.Parameters[ "@Id" ].Value = this.Id;
			if ( command.Parameters.IndexOf( "@Original_Id" ) >= 0 )
				command.Parameters[ "@Original_Id" ].Value = this.Id;
			command.ExecuteNonQuery();
		}
	}

	#endregion

	partial class Regenverteilung : EvdaniaObjektDO

	{
		protected override bool ResultOutput { get { return true; } }

		protected override string ResultTable { get { return "Regenverteilung"; } }

		protected override bool ModelOutput { get { return false; } }

		/// <summary>
		/// Empty, so writes with any attribute other than ResultOutputAttribute store nothing for
		/// this type.
		/// </summary>
		private void ExecuteDbCommandStamm( DbCommand command)
		{
		}

		protected override void ExecuteDbCommand<DBAttributeTyp>( System.Data.Common.DbCommand command )
		{
			if ( typeof( DBAttributeTyp ) == typeof( ResultOutputAttribute ) ) ExecuteDbCommandResult( command );
			else ExecuteDbCommandStamm( command );
		}
	}

	#region public partial class Regenverteilung

	public partial class Regenverteilung
	{
		public override int GetHelpId()
		{
			return 0;
		}

		#region ruleRegenverteilungRegenschreiberRef

		/// <summary>
		/// 
		/// </summary>
		public static ValidationRule<Regenverteilung> ruleRegenverteilungRegenschreiberRef =

			new ValidationRule<Regenverteilung>

			(
				entity => ruleRegenverteilungRegenschreiberRef.Validate(

					entity,
					entity.m_RegenschreiberRef
				),
				new CheckElement[]
				{
					new CheckReference

					{
						// The rule checks the reference field m_RegenschreiberRef and not the name
						// string. It is marked not optional but with Information severity. The
						// lambda can name the static field it is assigned to because the lambda
						// body runs only when the rule validates, after initialization.
						Reference = "Regenschreiber",
						Typ = ValidationType.Information,
						Optional = false,
						Category = "",
						ErrorNumber = ""
					},
				},
				"ruleRegenverteilungRegenschreiberRef".GetHashCode(),
				"Regenschreiber"
			);

		#endregion

		#region Zeitpunkt

		protected DateTime m_Zeitpunkt;

		/// <summary>
		/// 
		/// </summary>
		[ResultOutput( "DateTime" )]
		[Description( "" )]
		[EvdaniaMetaData( "Regenverteilung_Zeitpunkt" )]
		public DateTime Zeitpunkt
		{
			get
			{
				return m_Zeitpunkt;
			}
			set
			{
				bool modified = false;

				// DateTime inequality ignores Kind, so a value differing only in Kind is treated
				// as equal and raises nothing.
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

		#region VerlustUndurchlaessig

		protected double m_VerlustUndurchlaessig;

		/// <summary>
		/// 
		/// </summary>
		[ResultOutput( "double" )]
		[Description( "" )]
		[EvdaniaMetaData( "Regenverteilung_VerlustUndurchlaessig" )]
		public double VerlustUndurchlaessig
		{
			get
			{
				return m_VerlustUndurchlaessig;
			}
			set
			{
				bool modified = false;

				// These double setters use !=, so storing NaN over NaN still counts as a change
				// each time.
				if ( value != m_VerlustUndurchlaessig )
				{
					SetModified();
					m_VerlustUndurchlaessig = value;
					modified = true;
				}

				if ( modified ) { NotifyPropertyChangedStarted( "VerlustUndurchlaessig" ); }

				if ( modified )
				{
					NotifyPropertyChanged( "VerlustUndurchlaessig" );
					NotifyPropertyChangedFinished( "VerlustUndurchlaessig" );
				}
			}
		}

		#endregion

		#region VerlustDurchlaessig

		protected double m_VerlustDurchlaessig;

		/// <summary>
		/// 
		/// </summary>
		[ResultOutput( "double" )]
		[Description( "" )]
		[EvdaniaMetaData( "Regenverteilung_VerlustDurchlaessig" )]
		public double VerlustDurchlaessig
		{
			get
			{
				return m_VerlustDurchlaessig;
			}
			set
			{
				bool modified = false;

				if ( value != m_VerlustDurchlaessig )
				{
					SetModified();
					m_VerlustDurchlaessig = value;
					modified = true;
				}

				if ( modified ) { NotifyPropertyChangedStarted( "VerlustDurchlaessig" ); }

				if ( modified )
				{
					NotifyPropertyChanged( "VerlustDurchlaessig" );
					NotifyPropertyChangedFinished( "VerlustDurchlaessig" );
				}
			}
		}

		#endregion

		#region EffektivregenDurchlaessig

		protected double m_EffektivregenDurchlaessig;

		/// <summary>
		/// 
		/// </summary>
		[ResultOutput( "double" )]
		[Description( "" )]
		[EvdaniaMetaData( "Regenverteilung_EffektivregenDurchlaessig" )]
		public double EffektivregenDurchlaessig
		{
			get
			{
				return m_EffektivregenDurchlaessig;
			}
			set
			{
				bool modified = false;

				if ( value != m_EffektivregenDurchlaessig )
				{
					SetModified();
					m_EffektivregenDurchlaessig = value;
					modified = true;
				}

				if ( modified ) { NotifyPropertyChangedStarted( "EffektivregenDurchlaessig" ); }

				if ( modified )
				{
					NotifyPropertyChanged( "EffektivregenDurchlaessig" );
					NotifyPropertyChangedFinished( "EffektivregenDurchlaessig" );
				}
			}
		}

		#endregion

		#region EffektivregenUndurchlaessig

		protected double m_EffektivregenUndurchlaessig;

		/// <summary>
		/// 
		/// </summary>
		[ResultOutput( "double" )]
		[Description( "" )]
		[EvdaniaMetaData( "Regenverteilung_EffektivregenUndurchlaessig" )]
		public double EffektivregenUndurchlaessig
		{
			get
			{
				return m_EffektivregenUndurchlaessig;
			}
			set
			{
				bool modified = false;

				if ( value != m_EffektivregenUndurchlaessig )
				{
					SetModified();
					m_EffektivregenUndurchlaessig = value;
					modified = true;
				}

				if ( modified ) { NotifyPropertyChangedStarted( "EffektivregenUndurchlaessig" ); }

				if ( modified )
				{
					NotifyPropertyChanged( "EffektivregenUndurchlaessig" );
					NotifyPropertyChangedFinished( "EffektivregenUndurchlaessig" );
				}
			}
		}

		#endregion

		#region Niederschlag

		protected double m_Niederschlag;

		/// <summary>
		/// 
		/// </summary>
		[ResultOutput( "double" )]
		[Description( "" )]
		[EvdaniaMetaData( "Regenverteilung_Niederschlag" )]
		public double Niederschlag
		{
			get
			{
				return m_Niederschlag;
			}
			set
			{
				bool modified = false;

				if ( value != m_Niederschlag )
				{
					SetModified();
					m_Niederschlag = value;
					modified = true;
				}

				if ( modified ) { NotifyPropertyChangedStarted( "Niederschlag" ); }

				if ( modified )
				{
					NotifyPropertyChanged( "Niederschlag" );
					NotifyPropertyChangedFinished( "Niederschlag" );
				}
			}
		}

		#endregion

		#region Regenschreiber

		protected string m_Regenschreiber;

		/// <summary>
		/// 
		/// </summary>
		[ResultOutput( 30 )]
		[Description( "" )]
		[EvdaniaMetaData( "Regenverteilung_Regenschreiber", length: 30, key: true )]
		public string Regenschreiber
		{
			get
			{
				return m_Regenschreiber;
			}
			set
			{
				bool modified = false;

				// intelligentes Beschneiden der Textfelder
				if ( ( evdaniaSystem != null ) && ( evdaniaSystem.TrimEnd ) && ( value != null ) ) value = value.TrimEnd();

				// The comparison runs after the optional trim. For example, with TrimEnd enabled,
				// assigning "R1 " while "R1" is stored counts as no change.
				if ( value != m_Regenschreiber )
				{
					SetModified();
					m_Regenschreiber = value;
					modified = true;
				}

				if ( modified ) { NotifyPropertyChangedStarted( "Regenschreiber" ); }
				// This runs on every assignment, even an unchanged one. It gets the reference
				// field by ref with the current name, so the object held in m_RegenschreiberRef
				// may be replaced here.
				SetReferenceName( ref m_RegenschreiberRef, m_Regenschreiber );
				// The rule's bool result is not used by the setter; it is evaluated on each
				// assignment after the reference was realigned.
				ruleRegenverteilungRegenschreiberRef.IsValid( this );

				if ( modified )
				{
					NotifyPropertyChanged( "Regenschreiber" );
					// RegenschreiberRef is also announced because resolving the name may have
					// swapped the object. Both notifications are raised only when the name itself
					// changed.
					NotifyPropertyChanged( "RegenschreiberRef" );
					NotifyPropertyChangedFinished( "Regenschreiber" );
				}
			}
		}

		#endregion

		#region RegenschreiberRef

		/// <summary>
		/// This field has no output attribute; the rule lambda and the write path read it directly,
		/// the write using its Id.
		/// </summary>
		RegenschreiberDO m_RegenschreiberRef;

		/// <summary>
		/// 
		/// </summary>
		[ResultOutput( "int?" )]
		[Description( "Referenz" )]
		public RegenschreiberDO RegenschreiberRef
		{
			get
			{
				return m_RegenschreiberRef;
			}
			set
			{
				// This is computed before SetReference, because afterwards the field already
				// equals value and the change would be lost.
				bool modified = ( value != m_RegenschreiberRef );

				if ( modified ) { NotifyPropertyChangedStarted( "RegenschreiberRef" ); }

				// The name is captured first because SetReference receives m_Regenschreiber by ref
				// and may rewrite it. It is compared after the call to decide whether
				// Regenschreiber must also be announced.
				string oldname = Regenschreiber;
				SetReference( ref m_RegenschreiberRef, ref m_Regenschreiber, value );
				ruleRegenverteilungRegenschreiberRef.IsValid( this );

				if ( modified )
				{
					// Unlike the scalar setters, SetModified is called here only after the
					// reference and name have been assigned.
					SetModified();
					NotifyPropertyChanged( "RegenschreiberRef" );
					NotifyPropertyChangedFinished( "RegenschreiberRef" );
					if ( oldname != m_Regenschreiber ) { NotifyPropertyChanged( "Regenschreiber" ); }
				}
			}
		}

		#endregion

		public override void CheckReferences()
		{
			base.CheckReferences();
			// This realigns the reference object with the stored name by writing the fields
			// directly. It uses no setter, so this class raises no change notification and no
			// SetModified here.
			SetReferenceName( ref m_RegenschreiberRef, m_Regenschreiber );
			ruleRegenverteilungRegenschreiberRef.IsValid( this );
		}
	}

	#endregion
}
