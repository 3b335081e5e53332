/*
 * Represents a directed link from one structure (Bauwerk) to another, its predecessor or
 * successor, with a flow time in minutes. Each end of the link is held twice, as a name string and
 * as a BauwerkDO reference. The setters pass both forms to the base helpers SetReferenceName or
 * SetReference and then re-run the static validation rule for that end. Name is derived from the
 * two referenced Ids during ValidateCalculation. Persistence fills the same parameter set for
 * result and input data, and the Old fields let Copy2Old and CopyFromOld take and restore a
 * snapshot.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Xml.Serialization;
using System.Transactions;
using Evdania.Basestructures;
using Evdania.Basestructures.Enums;
using Evdania.Business.Framework;
using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// Repräsentiert den Vorgänger oder Nachfolger eines Bauwerks
	/// </summary>
	[Serializable]
	[DBModel( "BauwerkVorgaengerNachfolger", true )]
	[ResultOutput( "BauwerkVorgaengerNachfolger", true )]
	[Description( "Repräsentiert den Vorgänger oder Nachfolger eines Bauwerks" )]
	public class BauwerkVorgaengerNachfolgerDO : EvdaniaObjektDO
	{
		#region members
		/// <summary>
		/// The *Old fields are written only by Copy2Old and read back by CopyFromOld.
		/// </summary>
		protected EBauwerkVorgaengerNachfolger m_Typ;
		protected EBauwerkVorgaengerNachfolger m_TypOld;
		protected string m_Bauwerk;
		protected string m_BauwerkOld;
		
		/// <summary>
		/// Referenz für Bauwerk
		/// </summary>
		private BauwerkDO m_BauwerkRef;
		/// <summary>
		/// The lambda reads this static field itself, which works because it runs only later, after
		/// the field has been assigned. The single CheckReference makes a missing Bauwerk reference
		/// an error (Optional = false), and the rule is tied to the property "Bauwerk".
		/// </summary>
		public static ValidationRule<BauwerkVorgaengerNachfolgerDO> ruleBauwerkVorgaengerNachfolgerBauwerkRef = new ValidationRule<BauwerkVorgaengerNachfolgerDO>( ( BauwerkVorgaengerNachfolgerDO entity ) => { return ruleBauwerkVorgaengerNachfolgerBauwerkRef.Validate<BauwerkDO>( entity, entity.m_BauwerkRef ); }, new CheckElement[] { new CheckReference { Reference = "Bauwerk", Typ = ValidationType.Error, Optional = false, Category = "",					ErrorNumber = "" } }, "ruleBauwerkVorgaengerNachfolgerBauwerkRef".GetHashCode(), "Bauwerk" );
		protected string m_BauwerkVorgaengerNachfolger;
		protected string m_BauwerkVorgaengerNachfolgerOld;
		
		/// <summary>
		/// Referenz für BauwerkVorgaengerNachfolger
		/// </summary>
		private BauwerkDO m_BauwerkVorgaengerNachfolgerRef;
		/// <summary>
		/// Same rule as for Bauwerk, applied to the second end of the link and tied to the property
		/// "BauwerkVorgaengerNachfolger".
		/// </summary>
		public static ValidationRule<BauwerkVorgaengerNachfolgerDO> ruleBauwerkVorgaengerNachfolgerBauwerkVorgaengerNachfolgerRef = new ValidationRule<BauwerkVorgaengerNachfolgerDO>( ( BauwerkVorgaengerNachfolgerDO entity ) => { return ruleBauwerkVorgaengerNachfolgerBauwerkVorgaengerNachfolgerRef.Validate<BauwerkDO>( entity, entity.m_BauwerkVorgaengerNachfolgerRef ); }, new CheckElement[] { new CheckReference { Reference = "BauwerkVorgaengerNachfolger", Typ = ValidationType.Error, Optional = false, Category = "",					ErrorNumber = "" } }, "ruleBauwerkVorgaengerNachfolgerBauwerkVorgaengerNachfolgerRef".GetHashCode(), "BauwerkVorgaengerNachfolger" );
		/// <summary>
		/// Nullable, so a link can exist without a flow time.
		/// </summary>
		protected double? m_Fliesszeit;
		protected double? m_FliesszeitOld;
		#endregion //members
		
		#region funcs
		/// <summary>
		/// Name aus Daten erzeugen
		/// </summary>
		public void SetName()
		{
			// String concatenation turns a missing reference into an empty part. Ids 12 and 7 give
			// "12-7"; with no second reference the name is "12-".
			Name = BauwerkRef?.Id + "-" + BauwerkVorgaengerNachfolgerRef?.Id;
		}
		/// <summary>
		/// Berechnet die Felder des Datenobjekts neu
		/// </summary>
		protected override void ValidateCalculation()
		{
			// Base calculation runs first, then the name is rebuilt from the current references.
			base.ValidateCalculation();
			SetName();
		}
		/// <summary>
		/// Validieren vom Namen
		/// </summary>
		/// <returns>true, wenn ok</returns>
		protected override bool ValidateName()
		{
			// Always true, because Name is derived and never typed in.
			return true;
		}
		/// <summary>
		/// Hilfe-Id
		/// </summary>
		/// <returns>HelpId</returns>
		public override int GetHelpId() 
		{ 
			// Returns 0 for every instance.
			return 0; 
		}
		#endregion //funcs
		
		#region properties
		[ResultOutput( "EBauwerkVorgaengerNachfolger" )]
		[DBModel( "EBauwerkVorgaengerNachfolger" )]
		[Description( "" )]
		[EvdaniaMetaData( "BauwerkVorgaengerNachfolgerDO_Typ", -1, false, true, false, false, false, -1, false )]
		public EBauwerkVorgaengerNachfolger Typ
		{
			get { return m_Typ; }
			set
			{
				var raiseEvent = false;
				// SetModified runs before the assignment and only for a real change.
				if( value != m_Typ )
				{
					SetModified();
					m_Typ = value;
					raiseEvent = true;
				}
				// Notifications go out only on a real change, always in the order started,
				// changed, finished.
				if( raiseEvent ) { NotifyPropertyChangedStarted( "Typ" ); }
				if( raiseEvent ) { NotifyPropertyChanged( "Typ" ); } ;
				if( raiseEvent ) { NotifyPropertyChangedFinished( "Typ" ); }
			}
		}
		[ResultOutput( 30 )]
		[DBModel( 30 )]
		[Description( "" )]
		[EvdaniaMetaData( "BauwerkVorgaengerNachfolgerDO_Bauwerk", -1, false, true, false, false, true, 30, false )]
		public string Bauwerk
		{
			get { return m_Bauwerk; }
			set
			{
				var raiseEvent = false;
				// Trimming happens before the comparison. With TrimEnd on, "B1  " over a stored
				// "B1" counts as unchanged; with no evdaniaSystem nothing is trimmed.
				if( evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null ) { value = value.TrimEnd(); }
				if( value != m_Bauwerk )
				{
					SetModified();
					m_Bauwerk = value;
					raiseEvent = true;
				}
				if( raiseEvent ) { NotifyPropertyChangedStarted( "Bauwerk" ); }
				// Runs on every assignment, even an unchanged one, so the reference and its
				// validation state are refreshed whenever the name is set.
				SetReferenceName( ref m_BauwerkRef, m_Bauwerk );
				ruleBauwerkVorgaengerNachfolgerBauwerkRef.IsValid( this );
				// BauwerkRef is announced too, since a new name can rebind the reference.
				if( raiseEvent ) { NotifyPropertyChanged( "Bauwerk" ); NotifyPropertyChanged( "BauwerkRef" ); } ;
				if( raiseEvent ) { NotifyPropertyChangedFinished( "Bauwerk" ); }
			}
		}
		/// <summary>
		/// Referenz BauwerkRef
		/// </summary>
		[ResultOutput( "int?" )]
		[DBModel( "int?" )]
		[Description( "Referenz" )]
		public BauwerkDO BauwerkRef
		{
			get { return m_BauwerkRef; }
			set
			{
				// Compared by object identity, not by Id or name.
				var raiseEvent = ! Object.ReferenceEquals( value, m_BauwerkRef );
				if( raiseEvent ) { NotifyPropertyChangedStarted( "BauwerkRef" ); }
				// Kept so that a name change caused by SetReference can be announced afterwards.
				var oldName = m_Bauwerk;
				SetReference( ref m_BauwerkRef, ref m_Bauwerk, value );
				ruleBauwerkVorgaengerNachfolgerBauwerkRef.IsValid( this );
				if( raiseEvent )
				{
					// Unlike the string setter, the object is marked modified only after
					// SetReference has run.
					SetModified();
				    NotifyPropertyChanged( "BauwerkRef" );
				    NotifyPropertyChangedFinished( "BauwerkRef" );
				    // The name notification fires only if SetReference actually changed the stored
				    // name.
				    if( oldName != m_Bauwerk ) { NotifyPropertyChanged( "Bauwerk" ); }
				}
			}
		}
		[ResultOutput( 30 )]
		[DBModel( 30 )]
		[Description( "" )]
		[EvdaniaMetaData( "BauwerkVorgaengerNachfolgerDO_BauwerkVorgaengerNachfolger", -1, false, true, false, false, true, 30, false )]
		public string BauwerkVorgaengerNachfolger
		{
			get { return m_BauwerkVorgaengerNachfolger; }
			set
			{
				var raiseEvent = false;
				if( evdaniaSystem != null && evdaniaSystem.TrimEnd && value != null ) { value = value.TrimEnd(); }
				// Mirrors the Bauwerk setter for the second end of the link.
				if( value != m_BauwerkVorgaengerNachfolger )
				{
					SetModified();
					m_BauwerkVorgaengerNachfolger = value;
					raiseEvent = true;
				}
				if( raiseEvent ) { NotifyPropertyChangedStarted( "BauwerkVorgaengerNachfolger" ); }
				// Refreshes the reference and runs its rule even when the name did not change.
				SetReferenceName( ref m_BauwerkVorgaengerNachfolgerRef, m_BauwerkVorgaengerNachfolger );
				ruleBauwerkVorgaengerNachfolgerBauwerkVorgaengerNachfolgerRef.IsValid( this );
				if( raiseEvent ) { NotifyPropertyChanged( "BauwerkVorgaengerNachfolger" ); NotifyPropertyChanged( "BauwerkVorgaengerNachfolgerRef" ); } ;
				if( raiseEvent ) { NotifyPropertyChangedFinished( "BauwerkVorgaengerNachfolger" ); }
			}
		}
		/// <summary>
		/// Referenz BauwerkVorgaengerNachfolgerRef
		/// </summary>
		[ResultOutput( "int?" )]
		[DBModel( "int?" )]
		[Description( "Referenz" )]
		public BauwerkDO BauwerkVorgaengerNachfolgerRef
		{
			get { return m_BauwerkVorgaengerNachfolgerRef; }
			set
			{
				// Identity comparison, as in BauwerkRef.
				var raiseEvent = ! Object.ReferenceEquals( value, m_BauwerkVorgaengerNachfolgerRef );
				if( raiseEvent ) { NotifyPropertyChangedStarted( "BauwerkVorgaengerNachfolgerRef" ); }
				var oldName = m_BauwerkVorgaengerNachfolger;
				SetReference( ref m_BauwerkVorgaengerNachfolgerRef, ref m_BauwerkVorgaengerNachfolger, value );
				ruleBauwerkVorgaengerNachfolgerBauwerkVorgaengerNachfolgerRef.IsValid( this );
				if( raiseEvent )
				{
					SetModified();
				    NotifyPropertyChanged( "BauwerkVorgaengerNachfolgerRef" );
				    NotifyPropertyChangedFinished( "BauwerkVorgaengerNachfolgerRef" );
				    // Announces a name change caused by binding the new reference.
				    if( oldName != m_BauwerkVorgaengerNachfolger ) { NotifyPropertyChanged( "BauwerkVorgaengerNachfolger" ); }
				}
			}
		}
		/// <summary>
		/// Fließzeit zum Bauwerk
		/// </summary>
		[ResultOutput( "double" )]
		[DBModel( "double" )]
		[Description( "Fließzeit zum Bauwerk" )]
		[Unit( "min", "min", "Minute" )]
		[EvdaniaMetaData( "BauwerkVorgaengerNachfolgerDO_Fliesszeit", -1, true, true, false, false, false, -1, false )]
		public double? Fliesszeit
		{
			get { return m_Fliesszeit; }
			set
			{
				var raiseEvent = false;
				// Nullable comparison: null against null is equal, while null against 0.0 counts
				// as a change.
				if( value != m_Fliesszeit )
				{
					SetModified();
					m_Fliesszeit = value;
					raiseEvent = true;
				}
				if( raiseEvent ) { NotifyPropertyChangedStarted( "Fliesszeit" ); }
				if( raiseEvent ) { NotifyPropertyChanged( "Fliesszeit" ); }
				if( raiseEvent ) { NotifyPropertyChangedFinished( "Fliesszeit" ); }
			}
		}
		#endregion //properties
		
		#region abstracts
		/// <summary>
		/// Datenausgabe von Ergebnisdaten ist aktiviert
		/// </summary>
		protected override bool ResultOutput { get { return true; } }
		/// <summary>
		/// Name der Tabelle zur Ergebnisausgabe
		/// </summary>
		protected override string ResultTable { get { return "BauwerkVorgaengerNachfolger"; } }
		/// <summary>
		/// Datenausgabe von Eingabedaten ist aktiviert
		/// </summary>
		protected override bool ModelOutput { get { return true; } }
		/// <summary>
		/// Datenbankaktion fuer Ergebnisdaten
		/// </summary>
		/// <param name="command">die abzuarbeitenden Datenbankaktion</param>
		private void ExecuteDbCommandResult( DbCommand command )
		{
			// Expects the command to define each named parameter. Only @Original_Id is optional
			// and is checked with IndexOf.
			command.Parameters["@Typ"].Value = this.Typ;
			command.Parameters["@Bauwerk"].Value = this.Bauwerk;
			// An unset reference is written as DBNull; a set one is written as its Id, not its
			// name.
			if( BauwerkRef != null ) { command.Parameters["@BauwerkRef"].Value = BauwerkRef.Id; } else { command.Parameters["@BauwerkRef"].Value = DBNull.Value; }
			command.Parameters["@BauwerkVorgaengerNachfolger"].Value = this.BauwerkVorgaengerNachfolger;
			if( BauwerkVorgaengerNachfolgerRef != null ) { command.Parameters["@BauwerkVorgaengerNachfolgerRef"].Value = BauwerkVorgaengerNachfolgerRef.Id; } else { command.Parameters["@BauwerkVorgaengerNachfolgerRef"].Value = DBNull.Value; }
			command.Parameters["@Fliesszeit"].Value = this.Fliesszeit;
			command.Parameters["@Name"].Value = this.Name;
			command.Parameters["@Id"].Value = this.Id;
			command.Parameters["@Kommentar"].Value = this.Kommentar;
			// LastModified goes through the converter, which receives the command, rather than
			// being assigned directly.
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject( command, this.LastModified );
			// Filled with the current Id only when the command declares this parameter.
			if( command.Parameters.IndexOf( "@Original_Id" ) >= 0 ) { command.Parameters["@Original_Id"].Value = this.Id; }
			// Runs the command once for this object and ignores the affected-row count.
			command.ExecuteNonQuery();
		}
		/// <summary>
		/// Datenbankaktion fuer Eingabedaten
		/// </summary>
		/// <param name="command">die abzuarbeitenden Datenbankaktion</param>
		private void ExecuteDbCommandStamm( DbCommand command )
		{
			// Fills exactly the same parameters as ExecuteDbCommandResult; only the caller's
			// attribute type picks which method runs.
			command.Parameters["@Typ"].Value = this.Typ;
			command.Parameters["@Bauwerk"].Value = this.Bauwerk;
			if( BauwerkRef != null ) { command.Parameters["@BauwerkRef"].Value = BauwerkRef.Id; } else { command.Parameters["@BauwerkRef"].Value = DBNull.Value; }
			command.Parameters["@BauwerkVorgaengerNachfolger"].Value = this.BauwerkVorgaengerNachfolger;
			if( BauwerkVorgaengerNachfolgerRef != null ) { command.Parameters["@BauwerkVorgaengerNachfolgerRef"].Value = BauwerkVorgaengerNachfolgerRef.Id; } else { command.Parameters["@BauwerkVorgaengerNachfolgerRef"].Value = DBNull.Value; }
			command.Parameters["@Fliesszeit"].Value = this.Fliesszeit;
			command.Parameters["@Name"].Value = this.Name;
			command.Parameters["@Id"].Value = this.Id;
			command.Parameters["@Kommentar"].Value = this.Kommentar;
			command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject( command, this.LastModified );
			if( command.Parameters.IndexOf( "@Original_Id" ) >= 0 ) { command.Parameters["@Original_Id"].Value = this.Id; }
			command.ExecuteNonQuery();
		}
		/// <summary>
		/// Kopiert das aktuelle Object nach ...Old
		/// </summary>
		protected override void Copy2Old()
		{
			// Copies fields directly, without notifications or SetModified. The references are not
			// copied, only their names.
			m_TypOld = m_Typ;
			m_BauwerkOld = m_Bauwerk;
			m_BauwerkVorgaengerNachfolgerOld = m_BauwerkVorgaengerNachfolger;
			m_FliesszeitOld = m_Fliesszeit;
			m_NameOld = m_Name;
			m_KommentarOld= m_Kommentar;
		}
		/// <summary>
		/// Kopiert aus ...Old nach aktuelle Object
		/// </summary>
		protected override void CopyFromOld()
		{
			// Restores through the property setters. A restore therefore marks the object modified
			// where values differ, raises notifications and rebinds both references from the
			// restored names.
			Typ = m_TypOld;
			Bauwerk = m_BauwerkOld;
			BauwerkVorgaengerNachfolger = m_BauwerkVorgaengerNachfolgerOld;
			Fliesszeit = m_FliesszeitOld;
			Name = m_NameOld;
			Kommentar= m_KommentarOld;
		}
		/// <summary>
		/// Datenbankaktion
		/// </summary>
		/// <param name="command">die abzuarbeitenden Datenbankaktion</param>
		protected override void ExecuteDbCommand<DBAttributeTyp>( DbCommand command )
		{
			// Dispatches on the generic type argument. ResultOutputAttribute selects the result
			// path, and any other attribute type falls through to the input data path.
			if( typeof( DBAttributeTyp ) == typeof( ResultOutputAttribute ) ) { ExecuteDbCommandResult( command ); } else { ExecuteDbCommandStamm( command ); }
		}
		/// <summary>
		/// Referenzen neu anbinden
		/// </summary>
		public override void CheckReferences()
		{
			// Base references are rebound first. Each reference is then rebound from its stored
			// name and its rule re-run, with no notifications and no SetModified.
			base.CheckReferences();
			SetReferenceName( ref m_BauwerkRef, m_Bauwerk );
			ruleBauwerkVorgaengerNachfolgerBauwerkRef.IsValid( this );
			SetReferenceName( ref m_BauwerkVorgaengerNachfolgerRef, m_BauwerkVorgaengerNachfolger );
			ruleBauwerkVorgaengerNachfolgerBauwerkVorgaengerNachfolgerRef.IsValid( this );
		}
		#endregion //abstracts
	}
}
