/*
 * Holds one file-name entry, written with identical bindings to both result and model output. The
 * bound values are Dateiname, Name, Kommentar, LastModified and Id. A static rule limits Dateiname
 * to 255 characters. The rule is checked on every assignment to Dateiname and again in Validate.
 * Copy2Old saves Dateiname, Name and Kommentar; CopyFromOld restores them through the setters.
 */
namespace Evdania.Extran.Data.DataObjects
{
	using Evdania.Extran.Database;
	using Evdania.Business.Framework;
	using Evdania.Basestructures.Enums;
	using System;
	using System.ComponentModel;
	using System.Data.Common;

	[ResultOutput( "Wellendatei", true )]
	[DBModelAttribute( "Wellendatei", true )]
	#region public class Wellendatei

	/// <summary>
	/// 
	/// </summary>
	[Serializable]
	[Description( "" )]
	public partial class Wellendatei
	{
		private void ExecuteDbCommandResult( DbCommand command)
		{
			command.Parameters[ "@Dateiname" ].Value = this.Dateiname;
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

	partial class Wellendatei : EvdaniaObjektDO

	{
		protected override bool ResultOutput { get { return true; } }

		protected override string ResultTable { get { return "Wellendatei"; } }

		/// <summary>
		/// This is identical to the result binding, so result and model rows of this type differ
		/// only in the command used.
		/// </summary>
		private void ExecuteDbCommandStamm( DbCommand command)
		{
			command.Parameters[ "@Dateiname" ].Value = this.Dateiname;
			command.Parameters[ "@Name" ].Value = this.Name;
			command.Parameters[ "@Kommentar" ].Value = this.Kommentar;
			command.Parameters[ "@LastModified" ].Value = EvdaniaDateTimeConverter.ToDbObject( command, this.LastModified );
			command.Parameters[ "@Id" ].Value = this.Id;
			if ( command.Parameters.IndexOf( "@Original_Id" ) >= 0 )
				command.Parameters[ "@Original_Id" ].Value = this.Id;
			command.ExecuteNonQuery();
		}

		protected string m_DateinameOld;

		/// <summary>
		/// The fields are copied without notifications, so taking the snapshot does not mark the
		/// entity modified.
		/// </summary>
		protected override void Copy2Old()
		{
		    m_DateinameOld = m_Dateiname;
			m_NameOld = m_Name;
			this.m_KommentarOld = m_Kommentar;
		}

		/// <summary>
		/// Restoring through the Dateiname setter runs the length rule again and notifies if the
		/// value differs.
		/// </summary>
		protected override void CopyFromOld()
		{
		    Dateiname = m_DateinameOld;
			Name = m_NameOld;
			this.Kommentar = m_KommentarOld;
		}

		protected override bool ModelOutput { get { return true; } }

		protected override void ExecuteDbCommand<DBAttributeTyp>( System.Data.Common.DbCommand command )
		{
			if ( typeof( DBAttributeTyp ) == typeof( ResultOutputAttribute ) ) ExecuteDbCommandResult( command );
			else ExecuteDbCommandStamm( command );
		}
	}

	#region public partial class Wellendatei

	public partial class Wellendatei
	{
		public override int GetHelpId()
		{
			return 0;
		}

		#region ruleWellendateiDateiname

		/// <summary>
		/// 
		/// </summary>
		public static ValidationRule<Wellendatei> ruleWellendateiDateiname =

			new ValidationRule<Wellendatei>

			(
				entity => ruleWellendateiDateiname.Validate(

					entity,
					entity.Dateiname
				),
				new CheckElement[]
				{
					new CheckLength

					{
						// The limit of 255 matches the length given in the Dateiname output and
						// metadata attributes.
						Laenge = 255,
						Typ = ValidationType.Error
					},
				},
				"ruleWellendateiDateiname".GetHashCode(),
				"Dateiname"
			);

		#endregion

		#region Dateiname

		protected string m_Dateiname;

		/// <summary>
		/// 
		/// </summary>
		[ResultOutput( 255 )]
		[DBModelAttribute( 255 )]
		[Description( "" )]
		[EvdaniaMetaData( "Wellendatei_Dateiname", length: 255 )]
		public string Dateiname
		{
			get
			{
				return m_Dateiname;
			}
			set
			{
				bool modified = false;

				if ( value != m_Dateiname )
				{
					SetModified();
					m_Dateiname = value;
					modified = true;
				}

				if ( modified ) { NotifyPropertyChangedStarted( "Dateiname" ); }
				// The rule is evaluated even when the value is unchanged, and its result is not
				// used by the setter.
				ruleWellendateiDateiname.IsValid( this );

				if ( modified )
				{
					NotifyPropertyChanged( "Dateiname" );
					NotifyPropertyChangedFinished( "Dateiname" );
				}
			}
		}

		#endregion

		public override bool Validate()
		{
			bool valid = base.Validate();

			// &= evaluates the rule even when base.Validate already returned false, so both checks
			// always run.
			valid &= ruleWellendateiDateiname.IsValid( this );

			return valid;
		}
	}

	#endregion
}
