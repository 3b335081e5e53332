/*
 * Holds one load-balance result row for a structure and substance pair, and writes it to the
 * result table LZBilanzBauwerkStoff. The setters of every property passed to a command parameter
 * work the same way: they compare the new value with the backing field, call SetModified, store
 * the value, and then raise the started, changed and finished notifications in that order.
 * KumEntlastungsfracht rounds the value before it compares. The auto-properties and
 * SummeFrachtAbflussFlaechen hold in-memory values that neither notify nor reach the database.
 * ExecuteDbCommand copies the property values into the command's named parameters and runs it only
 * when its type argument is ResultOutputAttribute; any other type reaches an empty method, so
 * nothing is written.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
	/// <summary>
	/// Resultate der Bilanzierung der Stofffrachten für ein Bauwerk
	/// </summary>
	[Serializable]
	[Description("")]
	[ResultOutput("LZBilanzBauwerkStoff", true)]
	public class LZBilanzBauwerkStoff : Evdania.Business.Framework.DatabaseEntity
	{
        /// <summary>
        /// Summierte Frachten (findet derzeit keine Verwendung)
        /// </summary>
        private double summeFrachtAbflussFlaechen;

		#region private Variablen Datenbank
        /// <summary>
        /// DB-Feldvariable
        /// </summary>
		protected string  m_Stoff;

        /// <summary>
        /// DB-Feldvariable
        /// </summary>
        protected string m_Bauwerk;

        /// <summary>
        /// DB-Feldvariable
        /// </summary>
        protected double m_Frachtsumme;

        /// <summary>
        /// DB-Feldvariable
        /// </summary>
        protected double m_FrachtsummeKlaerueberlauf;

        /// <summary>
        /// DB-Feldvariable
        /// </summary>
        protected double m_FrachtsummeBeckenueberlauf;

        /// <summary>
        /// DB-Feldvariable
        /// </summary>
        protected double m_Konzentration;

        /// <summary>
        /// DB-Feldvariable
        /// </summary>
        protected double m_KonzentrationBeckenueberlauf;

        /// <summary>
        /// DB-Feldvariable
        /// </summary>
        protected double m_KonzentrationKlaerueberlauf;

        /// <summary>
        /// DB-Feldvariable
        /// </summary>
        protected double m_Mischverhaeltnis;

        /// <summary>
        /// DB-Feldvariable
        /// </summary>
        protected double m_KumFrachtsummeProHa;

        /// <summary>
        /// DB-Feldvariable
        /// </summary>
        protected double m_KumFrachtsummeProHaOld;

        /// <summary>
        /// DB-Feldvariable
        /// </summary>
        protected double m_ZusFrachtsummeAbs;

        /// <summary>
        /// DB-Feldvariable
        /// </summary>
        protected double m_KumEntlastungsfracht;

        #endregion

        /// <summary>
        /// Summierte Zuflussfrachten
        /// </summary>
        public double SummeFrachtAbflussFlaechen
        {
            // Returns the backing field directly. ExecuteDbCommandResult never passes this value
            // to a command parameter, so it never reaches the result table.
            get { return summeFrachtAbflussFlaechen; }
            // This is a plain assignment without SetModified or any change notification, so a new
            // value neither flags the entity nor informs notification listeners.
            set { summeFrachtAbflussFlaechen = value; }
        }

        /// <summary>
        /// Kummulierte befestigte Fläche im RW-Einzugsgebiet 
        /// </summary>
        public double KumFlaechenRWBefestigt { get; set; }

        /// <summary>
        /// Like the other auto-properties beside it, KumFrachten raises no notification, does not
        /// mark the entity modified and is not written by ExecuteDbCommandResult.
        /// </summary>
        public double KumFrachten { get; set; }

        public bool IsMischungsverhaeltnisStoff { get; set; }

        public double KumTWKonzentrationDrosselabfluss { get; set; }

        /// <summary>
        /// Uses the current Bauwerk and Stoff values, so the result changes whenever either
        /// property changes, although no notification is raised for the name itself.
        /// </summary>
        public string GetName()
        {
            return GetName( Bauwerk, Stoff );
        }

        /// <summary>
        /// Joins the two parts with a single hyphen and no trimming. For example, bauwerk "RUB1"
        /// and stoff "CSB" give "RUB1-CSB". String concatenation turns a null part into an empty
        /// one, so (null, "CSB") gives "-CSB".
        /// </summary>
        public static string GetName( string bauwerk, string stoff )
        {
			return bauwerk + "-" + stoff;
        }

        /// <summary>
        /// Always returns 0, whatever the object's state.
        /// </summary>
        public override int GetHelpId()
        {
			return 0;
        }

		#region Eigenschaften fuer die Ergebnisausgabe
        [ResultOutput(30)]
		[Description("")]
        [EvdaniaMetaData("LZBilanzBauwerkStoff_Stoff", -1, false, true, false, false, false, 30, true)]
        public string Stoff
        {
            get { return m_Stoff; }
            set
            {
                bool changed = false;
                // String != compares contents, so an equal string held in a different instance is
                // not a change. Null and the empty string do differ, so switching between them
                // counts as a change.
                if ( value != m_Stoff )
                {
                    // The entity is flagged and the field is updated before any notification
                    // fires, so handlers of the started notification already read the new value.
                    SetModified();
                    m_Stoff = value;
                    changed = true;
                }

                // Notifications fire only after a real change and always in the order started,
                // changed, finished. Assigning the same value again stays silent and leaves the
                // modified flag untouched.
                if ( changed )
                {
                    NotifyPropertyChangedStarted( "Stoff" );
                    NotifyPropertyChanged( "Stoff" );
                    NotifyPropertyChangedFinished( "Stoff" );
                }
            }
        }

        [ResultOutput( 30 )]
        [Description( "" )]
        [EvdaniaMetaData( "LZBilanzBauwerkStoff_Bauwerk", -1, false, true, false, false, false, 30, true )]
        public string Bauwerk
        {
            get { return m_Bauwerk; }
            set
            {
                bool changed = false;
                if ( value != m_Bauwerk )
                {
                    SetModified();
                    m_Bauwerk = value;
                    changed = true;
                }

                if ( changed )
                {
                    // A change here also changes what GetName returns.
                    NotifyPropertyChangedStarted( "Bauwerk" );
                    NotifyPropertyChanged( "Bauwerk" );
                    NotifyPropertyChangedFinished( "Bauwerk" );
                }
            }
        }

        /// <summary>
        /// Frachtsumme and the two overflow load sums are labelled in kg, and the three
        /// concentrations in g/cbm. Mischverhaeltnis has no unit attribute.
        /// </summary>
        [ResultOutput( "double"), Unit( "kg", "kg", "" )]
        [Description( "" )]
        [EvdaniaMetaData( "LZBilanzBauwerkStoff_Frachtsumme", -1, false, true, false, false, false, -1, true )]
        public double Frachtsumme
        {
            get { return m_Frachtsumme; }
            set
            {
                bool changed = false;
                // Doubles are compared exactly, so 1.0 and 1.0000000001 count as different. NaN
                // never equals itself, so assigning NaN a second time still marks the entity
                // modified and notifies again.
                if ( value != m_Frachtsumme )
                {
                    SetModified();
                    m_Frachtsumme = value;
                    changed = true;
                }

                if ( changed )
                {
                    NotifyPropertyChangedStarted( "Frachtsumme" );
                    NotifyPropertyChanged( "Frachtsumme" );
                    NotifyPropertyChangedFinished( "Frachtsumme" );
                }
            }
        }

        [ResultOutput( "double" ), Unit( "kg", "kg", "" )]
        [Description( "" )]
        [EvdaniaMetaData( "LZBilanzBauwerkStoff_FrachtsummeKlaerueberlauf", -1, false, true, false, false, false, -1, true )]
        public double FrachtsummeKlaerueberlauf
        {
            get { return m_FrachtsummeKlaerueberlauf; }
            set
            {
                bool changed = false;
                if ( value != m_FrachtsummeKlaerueberlauf )
                {
                    SetModified();
                    m_FrachtsummeKlaerueberlauf = value;
                    changed = true;
                }

                if ( changed )
                {
                    NotifyPropertyChangedStarted( "FrachtsummeKlaerueberlauf" );
                    NotifyPropertyChanged( "FrachtsummeKlaerueberlauf" );
                    NotifyPropertyChangedFinished( "FrachtsummeKlaerueberlauf" );
                }
            }
        }

        [ResultOutput( "double" ), Unit( "kg", "kg", "" )]
        [Description( "" )]
        [EvdaniaMetaData( "LZBilanzBauwerkStoff_FrachtsummeBeckenueberlauf", -1, false, true, false, false, false, -1, true )]
        public double FrachtsummeBeckenueberlauf
        {
            get { return m_FrachtsummeBeckenueberlauf; }
            set
            {
                bool changed = false;
                if ( value != m_FrachtsummeBeckenueberlauf )
                {
                    SetModified();
                    m_FrachtsummeBeckenueberlauf = value;
                    changed = true;
                }

                if ( changed )
                {
                    NotifyPropertyChangedStarted( "FrachtsummeBeckenueberlauf" );
                    NotifyPropertyChanged( "FrachtsummeBeckenueberlauf" );
                    NotifyPropertyChangedFinished( "FrachtsummeBeckenueberlauf" );
                }
            }
        }

        [ResultOutput( "double" ), Unit( "g_cbm", "g/cbm", "" )]
        [Description( "" )]
        [EvdaniaMetaData( "LZBilanzBauwerkStoff_Konzentration", -1, false, true, false, false, false, -1, true )]
        public double Konzentration
        {
            get { return m_Konzentration; }
            set
            {
                bool changed = false;
                if ( value != m_Konzentration )
                {
                    SetModified();
                    m_Konzentration = value;
                    changed = true;
                }

                if ( changed )
                {
                    NotifyPropertyChangedStarted( "Konzentration" );
                    NotifyPropertyChanged( "Konzentration" );
                    NotifyPropertyChangedFinished( "Konzentration" );
                }
            }
        }

        [ResultOutput( "double" ), Unit( "g_cbm", "g/cbm", "" )]
        [Description( "" )]
        [EvdaniaMetaData( "LZBilanzBauwerkStoff_KonzentrationBeckenueberlauf", -1, false, true, false, false, false, -1, true )]
        public double KonzentrationBeckenueberlauf
        {
            get { return m_KonzentrationBeckenueberlauf; }
            set
            {
                bool changed = false;
                if ( value != m_KonzentrationBeckenueberlauf )
                {
                    SetModified();
                    m_KonzentrationBeckenueberlauf = value;
                    changed = true;
                }

                if ( changed )
                {
                    NotifyPropertyChangedStarted( "KonzentrationBeckenueberlauf" );
                    NotifyPropertyChanged( "KonzentrationBeckenueberlauf" );
                    NotifyPropertyChangedFinished( "KonzentrationBeckenueberlauf" );
                }
            }
        }

        [ResultOutput( "double" ), Unit( "g_cbm", "g/cbm", "" )]
        [Description( "" )]
        [EvdaniaMetaData( "LZBilanzBauwerkStoff_KonzentrationKlaerueberlauf", -1, false, true, false, false, false, -1, true )]
        public double KonzentrationKlaerueberlauf
        {
            get { return m_KonzentrationKlaerueberlauf; }
            set
            {
                bool changed = false;
                if ( value != m_KonzentrationKlaerueberlauf )
                {
                    SetModified();
                    m_KonzentrationKlaerueberlauf = value;
                    changed = true;
                }

                if ( changed )
                {
                    NotifyPropertyChangedStarted( "KonzentrationKlaerueberlauf" );
                    NotifyPropertyChanged( "KonzentrationKlaerueberlauf" );
                    NotifyPropertyChangedFinished( "KonzentrationKlaerueberlauf" );
                }
            }
        }

        [ResultOutput( "double" )]
        [Description( "" )]
        [EvdaniaMetaData( "LZBilanzBauwerkStoff_Mischverhaeltnis", -1, false, true, false, false, false, -1, true )]
        public double Mischverhaeltnis
        {
            get { return m_Mischverhaeltnis; }
            set
            {
                bool changed = false;
                if ( value != m_Mischverhaeltnis )
                {
                    SetModified();
                    m_Mischverhaeltnis = value;
                    changed = true;
                }

                if ( changed )
                {
                    NotifyPropertyChangedStarted( "Mischverhaeltnis" );
                    NotifyPropertyChanged( "Mischverhaeltnis" );
                    NotifyPropertyChangedFinished( "Mischverhaeltnis" );
                }
            }
        }

        /// <summary>
        /// Besides the result attributes, this property also carries DBModel("double"). In this
        /// class, only ExecuteDbCommandResult passes it to a command parameter.
        /// </summary>
        [ResultOutput( "double" ), DBModel( "double" )]
        [Description( "" )]
        [EvdaniaMetaData( "LZBilanzBauwerkStoff_KumFrachtsummeProHa", -1, false, true, false, false, false, -1, true )]
        public double KumFrachtsummeProHa
        {
            get { return m_KumFrachtsummeProHa; }
            set
            {
                bool changed = false;
                if ( value != m_KumFrachtsummeProHa )
                {
                    SetModified();
                    m_KumFrachtsummeProHa = value;
                    changed = true;
                }

                if ( changed )
                {
                    NotifyPropertyChangedStarted( "KumFrachtsummeProHa" );
                    NotifyPropertyChanged( "KumFrachtsummeProHa" );
                    NotifyPropertyChangedFinished( "KumFrachtsummeProHa" );
                }
            }
        }

        /// <summary>
        /// Has no ResultOutput attribute and no matching parameter in ExecuteDbCommandResult, so it
        /// is not written to the result table.
        /// </summary>
        [EvdaniaMetaData( "LZBilanzBauwerkStoff_ZusFrachtsummeAbs", -1, false, true, false, false, false, -1, true )]
        [Description( "" )]
        public double ZusFrachtsummeAbs
        {
            get { return m_ZusFrachtsummeAbs; }
            set
            {
                bool changed = false;
                
                // Achtung hier nicht mit Math.Round(value, 4) arbeiten. Dann gibt es falsche Klüberegebnisse
                // Erste Hinweis waren Protokollwerte in Klu.kop
                
                if ( value != m_ZusFrachtsummeAbs )
                {
                    // Unlike the other setters that store to a field, this one does not call
                    // SetModified. A change is announced to listeners, but the entity is not
                    // flagged as modified.
                    m_ZusFrachtsummeAbs = value;
                    changed = true;
                }

                if ( changed )
                {
                    NotifyPropertyChangedStarted( "ZusFrachtsummeAbs" );
                    NotifyPropertyChanged( "ZusFrachtsummeAbs" );
                    NotifyPropertyChangedFinished( "ZusFrachtsummeAbs" );
                }
            }
        }

		[ResultOutput("double"), Unit("kg", "kg", "")]
		[Description("")]
        [EvdaniaMetaData("LZBilanzBauwerkStoff_KumEntlastungsfracht", 3, false, true, false, false, false, -1, false)]
		public double KumEntlastungsfracht
        {
            get { return m_KumEntlastungsfracht; }
			set
			{
				bool changed = false;

				// Rounding happens before the comparison. For example, 12.3456 is stored as
				// 12.346, and a later assignment of 12.3461 also rounds to 12.346, so it counts as
				// no change and raises no notification. Math.Round without a mode rounds midpoints
				// to the even neighbour.
				value = Math.Round(value, 3); // Genauigkeit für Ergebnisausgabe zurücksetzen

				if (value != m_KumEntlastungsfracht)
				{
					SetModified();
					m_KumEntlastungsfracht = Math.Round(value, 3);
					changed = true;
				}

                if ( changed )
				{
                    NotifyPropertyChangedStarted("KumEntlastungsfracht");
                    NotifyPropertyChanged("KumEntlastungsfracht");
                    NotifyPropertyChangedFinished("KumEntlastungsfracht");
				}
			}
        }

		#endregion

		#region DB-Methoden

        /// <summary>
        /// Flag zur Angabe, dass das Objekt im Ergebnisdatensatz der HD-Datenbank abgelegt wird
        /// </summary>
        protected override bool ResultOutput
        {
            get { return true; }
        }

        /// <summary>
        /// Gibt den Namen der Tabelle in der Ergebnisdatenbank an
        /// </summary>
        protected override string ResultTable
        {
            // Matches the table name given in the class-level ResultOutput attribute.
            get { return "LZBilanzBauwerkStoff"; }
        }

        /// <summary>
        /// Zuordnung der Metadaten (Datenfelder der Tabelle) zum eigentlichen Nutzdatenobjekt
        /// </summary>
        private void ExecuteDbCommandResult( DbCommand command )
        {
            // Every named parameter except @Original_Id must already exist on the command. Values
            // are read through the properties, so KumEntlastungsfracht is written with its
            // three-decimal rounding.
            command.Parameters[ "@Stoff" ].Value = Stoff;
            command.Parameters[ "@Bauwerk" ].Value = Bauwerk;
            command.Parameters[ "@Frachtsumme" ].Value = Frachtsumme;
            command.Parameters[ "@FrachtsummeKlaerueberlauf" ].Value = FrachtsummeKlaerueberlauf;
            command.Parameters[ "@FrachtsummeBeckenueberlauf" ].Value = FrachtsummeBeckenueberlauf;
            command.Parameters[ "@Konzentration" ].Value = Konzentration;
            command.Parameters[ "@KonzentrationBeckenueberlauf" ].Value = KonzentrationBeckenueberlauf;
            command.Parameters[ "@KonzentrationKlaerueberlauf" ].Value = KonzentrationKlaerueberlauf;
            command.Parameters[ "@Mischverhaeltnis" ].Value = Mischverhaeltnis;
            command.Parameters[ "@KumFrachtsummeProHa" ].Value = KumFrachtsummeProHa;
            command.Parameters["@KumEntlastungsfracht"].Value = KumEntlastungsfracht;
            command.Parameters[ "@Id" ].Value = Id;

            // IndexOf returns -1 when the command has no @Original_Id, so the same method serves
            // commands with or without that parameter. When it is present, it receives the same Id
            // as @Id.
            if (command.Parameters.IndexOf("@Original_Id") >= 0 )
            {
                command.Parameters[ "@Original_Id" ].Value = Id;
            }

            // Runs immediately and discards the affected-row count, so a statement that matches no
            // row raises no error here.
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Flag zur Angabe, dass das Objekt im Objektdatensatz der HD-Datenbank abgelegt wird
        /// </summary>
        protected override bool ModelOutput
        {
            get { return false; }
        }

        /// <summary>
        /// Has no statements, so ExecuteDbCommand with any attribute type other than
        /// ResultOutputAttribute neither sets parameters nor executes the command.
        /// </summary>
        private void ExecuteDbCommandStamm( DbCommand command )
        {
        }

        /// <summary>
        /// Zuordnung der Metadaten (Datenfelder der Tabelle) zum eigentlichen Nutzdatenobjekt
        /// </summary>
        protected override void ExecuteDbCommand<DBAttributeTyp>( DbCommand command )
        {
            
            // The type argument is compared exactly with typeof, so an attribute type derived from
            // ResultOutputAttribute takes the else branch and writes nothing.
            if ( typeof( DBAttributeTyp ) == typeof( ResultOutputAttribute ))
            {
                ExecuteDbCommandResult( command );
            }
            else
            {
                ExecuteDbCommandStamm( command );
            }
        }

		#endregion
	}
}
