/*
 * Holds one result row of substance mass and concentration for an edge and substance pair, and
 * writes it to the result table LZEreignisbilanzStoff. Each of the four notifying setters compares
 * the new value exactly, calls SetModified, stores the value and then raises the started, changed
 * and finished notifications. IsMischungsverhaeltnisStoff is a plain flag that neither notifies
 * nor reaches the database. ExecuteDbCommand fills the parameters and executes the command only
 * for ResultOutputAttribute; every other attribute type ends in an empty method.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using Evdania.Business.Framework;
using Evdania.Extran.Database;

namespace Evdania.Extran.Data.DataObjects
{
	[Serializable]
	[Description("")]
	[ResultOutput("LZEreignisbilanzStoff", false)]
	public class LZEreignisbilanzStoff : Evdania.Business.Framework.DatabaseEntity
	{
		#region private Variablen Datenbank

        protected string m_Kante;

        protected string m_Stoff;

        protected double m_Masse;

        protected double m_Konzentration;

        #endregion

        /// <summary>
        /// Plain auto-property: it does not call SetModified, raises no notification and is not
        /// passed to any command parameter.
        /// </summary>
        public bool IsMischungsverhaeltnisStoff { get; set; }

        #region Datenbankmethoden

        public override int GetHelpId()
        {
            return 0;
        }

		#region Eigenschaften fuer die Ergebnisausgabe
        [ResultOutput(30)]
		[Description("")]
        [EvdaniaMetaData("LZEreignisbilanzStoff_Kante", -1, false, true, false, false, false, 30, true)]
        public string Kante
        {
            get { return m_Kante; }
            set
            {
                bool changed = false;
				// String != compares contents, so an equal string in another instance is no
				// change, while switching between null and the empty string is one.
				if (value != m_Kante)
                {
					// The entity is flagged before the field changes and before any notification
					// fires, so handlers already read the new value.
					SetModified();
					m_Kante = value;
					changed = true;
                }

                if ( changed )
                {
                    NotifyPropertyChangedStarted( "Kante" );
                    NotifyPropertyChanged( "Kante" );
                    NotifyPropertyChangedFinished( "Kante" );
                }
            }
        }

        [ResultOutput(30)]
        [Description("")]
        [EvdaniaMetaData("LZEreignisbilanzStoff_Stoff", -1, false, true, false, false, false, 30, true)]
        public string Stoff
        {
            get { return m_Stoff; }
            set
            {
                bool changed = false;
				if (value != m_Stoff)
                {
					SetModified();
					m_Stoff = value;
					changed = true;
                }

                if ( changed )
                {
                    NotifyPropertyChangedStarted( "Stoff" );
                    NotifyPropertyChanged( "Stoff" );
                    NotifyPropertyChangedFinished( "Stoff" );
                }
            }
        }

        /// <summary>
        /// Masse is labelled in kg and Konzentration in g/cbm for the result output.
        /// </summary>
        [ResultOutput("double"), Unit("kg", "kg", "")]
        [Description("")]
        [EvdaniaMetaData("LZEreignisbilanzStoff_Masse", -1, false, true, false, false, false, -1, true)]
        public double Masse
        {
            get { return m_Masse; }
            set
            {
                bool changed = false;
				// Doubles are compared exactly, so any difference marks the entity modified.
				// Assigning NaN always does too, since NaN never equals itself.
				if (value != m_Masse)
                {
					SetModified();
					m_Masse = value;
					changed = true;
                }

                if ( changed )
                {
                    NotifyPropertyChangedStarted( "Masse" );
                    NotifyPropertyChanged( "Masse" );
                    NotifyPropertyChangedFinished( "Masse" );
                }
            }
        }

        [ResultOutput("double"), Unit("g_cbm", "g/cbm", "")]
        [Description("")]
        [EvdaniaMetaData("LZEreignisbilanzStoff_Konzentration", -1, false, true, false, false, false, -1, true)]
        public double Konzentration
        {
            get { return m_Konzentration; }
            set
            {
                bool changed = false;
				if (value != m_Konzentration)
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

		#endregion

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
            // Matches the table name in the class-level ResultOutput attribute.
            get { return "LZEreignisbilanzStoff"; }
        }

        /// <summary>
        /// Zuordnung der Metadaten (Datenfelder der Tabelle) zum eigentlichen Nutzdatenobjekt
        /// </summary>
        private void ExecuteDbCommandResult( DbCommand command )
        {
            // Each of these named parameters must already exist on the command.
            command.Parameters[ "@Kante" ].Value = Kante;
            command.Parameters[ "@Stoff" ].Value = Stoff;
            command.Parameters[ "@Masse" ].Value = Masse;
            command.Parameters[ "@Konzentration" ].Value = Konzentration;
            command.Parameters[ "@Id" ].Value = Id;

            // IndexOf returns -1 when @Original_Id is absent, so it is filled only when present,
            // and then with the same Id as @Id.
            if (command.Parameters.IndexOf("@Original_Id") >= 0 )
            {
                command.Parameters[ "@Original_Id" ].Value = Id;
            }

            // The affected-row count is discarded, so a statement that matches no row passes
            // without error.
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
        /// Contains no statements, so ExecuteDbCommand with any attribute type other than
        /// ResultOutputAttribute does nothing.
        /// </summary>
        private void ExecuteDbCommandStamm( DbCommand command )
        {
        }

        protected override void ExecuteDbCommand<DBAttributeTyp>( DbCommand command )
		{
            // Exact type match: an attribute type derived from ResultOutputAttribute falls through
            // to the empty branch.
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
