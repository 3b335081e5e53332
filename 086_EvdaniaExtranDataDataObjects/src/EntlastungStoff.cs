/*
 * Holds one result row made of Stoff, Entlastungsfracht in kilograms and Bauwerk, and writes it
 * through a database command whose parameters already exist. Each property setter marks the entity
 * modified and raises a started, changed and finished notification, but only when the new value
 * differs from the stored one. When ExecuteDbCommand is called with ResultOutputAttribute as the
 * type argument, the three values and the Id are copied into named parameters and the command is
 * executed. Any other type argument leaves the command unrun.
 */
using System;

using System.ComponentModel;

using Evdania.Extran.Database;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    /// Erstellt von: Dataobjektgenerator.exe Dataobjektgenerator Class 
    /// Erstellt am: 09.11.2023 12:31:28
    /// Tabellenbezeichnung: EntlastungStoff - Ergebnistabelle
    /// </summary>
    [Description("")]
    [ResultOutput("EntlastungStoff", true)]
    [Serializable()]
    public class EntlastungStoff: DatabaseEntity
    {
        #region Attribute

        /// <summary>
        /// Backing field for Stoff; it is null on a new instance, so assigning null first raises no
        /// notification.
        /// </summary>
        protected string m_Stoff;

        protected string m_StoffOld;

        /// <summary>
        /// Backing field for Entlastungsfracht in kg; it starts at 0, so assigning 0.0 to a new
        /// instance neither marks it modified nor notifies.
        /// </summary>
        protected double m_Entlastungsfracht;

        protected double m_EntlastungsfrachtOld;

        protected string m_Bauwerk;

        protected string m_BauwerkOld;

        public override int GetHelpId()
        {
            return 0;
        }

        #endregion

        #region Defaults

          
        /// <summary>
        /// Erstellt am 09.11.2023 Designer-Version:X.XXX
        /// Bezeichnung: 
        /// Comment: 
        /// Format: string
        /// byRef: False
        /// Typ: string
        /// byBrowse: False
        /// ChangesAffekt: 
        /// </summary>
        [ResultOutput("string")]
        [DBModel("string")]
        [Description("")]
        [EvdaniaMetaData("EntlastungStoff_Stoff", -1, false, true, false, false, false, -1, false)]
        public string Stoff
        {
            get
            {
                return m_Stoff;
            }
            set
            {
                // Set only when the value really changes; both notification blocks below depend on
                // it.
                bool NotifyHappend = false;
                // String != compares contents, so assigning an equal but separate string instance
                // counts as no change.
                if (value != m_Stoff)
                {
                    // SetModified runs before the field is written and the notifications run after
                    // it, so listeners on any of the three events already read the new value.
                    SetModified();
                    m_Stoff = value; 
                    NotifyHappend = true;
                }

                if (NotifyHappend)
                    NotifyPropertyChangedStarted("Stoff");
                if (NotifyHappend)
                {
                    NotifyPropertyChanged("Stoff");
                    NotifyPropertyChangedFinished("Stoff");
                }

           }
        }



          
        /// <summary>
        /// Erstellt am 09.11.2023 Designer-Version:X.XXX
        /// Bezeichnung: 
        /// Comment: 
        /// Format: 
        /// byRef: False
        /// Typ: Feld
        /// byBrowse: False
        /// ChangesAffekt: False
        /// </summary>
        [ResultOutput("double")]
        [DBModel("double")]
        [Description("")]
        [Unit("kg", "kg", "")]
        [EvdaniaMetaData("EntlastungStoff_Entlastungsfracht", -1, false, true, false, false, false, -1, false)]
        public double Entlastungsfracht
        {
            get
            {
                return m_Entlastungsfracht;
            }
            set
            {
                bool NotifyHappend = false;
                // NaN compares unequal to everything, including itself, so assigning NaN when NaN
                // is already stored still marks the entity modified and notifies again.
                if (value != m_Entlastungsfracht)
                {
                    SetModified();
                    m_Entlastungsfracht = value; 
                    NotifyHappend = true;
                }

                if (NotifyHappend)
                    NotifyPropertyChangedStarted("Entlastungsfracht");
                if (NotifyHappend)
                {
                    NotifyPropertyChanged("Entlastungsfracht");
                    NotifyPropertyChangedFinished("Entlastungsfracht");
                }

           }
        }



          
        /// <summary>
        /// Erstellt am 09.11.2023 Designer-Version:X.XXX
        /// Bezeichnung: 
        /// Comment: 
        /// Format: 
        /// byRef: False
        /// Typ: Feld
        /// byBrowse: False
        /// ChangesAffekt: False
        /// </summary>
        [ResultOutput("string")]
        [DBModel("string")]
        [Description("")]
        [EvdaniaMetaData("EntlastungStoff_Bauwerk", -1, false, true, false, false, false, -1, true)]
        public string Bauwerk
        {
            get
            {
                return m_Bauwerk;
            }
            set
            {
                bool NotifyHappend = false;
                if (value != m_Bauwerk)
                {
                    SetModified();
                    m_Bauwerk = value; 
                    NotifyHappend = true;
                }

                if (NotifyHappend)
                    NotifyPropertyChangedStarted("Bauwerk");
                if (NotifyHappend)
                {
                    NotifyPropertyChanged("Bauwerk");
                    NotifyPropertyChangedFinished("Bauwerk");
                }

           }
        }



        #endregion

        #region DatabaseEntity implementation
                protected override bool ResultOutput { get { return true; } }
                protected override string ResultTable { get { return "EntlastungStoff"; } }
                void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
                {

                    // The command must already hold parameters named @Stoff, @Entlastungsfracht,
                    // @Bauwerk and @Id; only their values are set here.
                    command.Parameters["@Stoff"].Value = this.Stoff;


                    command.Parameters["@Entlastungsfracht"].Value = this.Entlastungsfracht;


                    command.Parameters["@Bauwerk"].Value = this.Bauwerk;


                    command.Parameters["@Id"].Value = this.Id;
                    // IndexOf gives -1 when the command has no @Original_Id, so that parameter is
                    // optional; where it exists it receives the same Id as @Id.
                    if (command.Parameters.IndexOf("@Original_Id") >= 0)
                        command.Parameters["@Original_Id"].Value = this.Id;
                    // The affected-row count returned by ExecuteNonQuery is discarded, so a
                    // command that matches no row is not detected here.
                    command.ExecuteNonQuery();
                }

                protected override bool ModelOutput { get { return false; } }
                /// <summary>
                /// Has an empty body, so a dispatch to it leaves the command without values and
                /// unexecuted.
                /// </summary>
                void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
                {
                }

        protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
        {
            // The comparison is on exact types, so a type argument derived from
            // ResultOutputAttribute also falls to the empty branch.
            if (typeof( DBAttributeTyp ) == typeof( ResultOutputAttribute ))
                 ExecuteDbCommandResult(command);
             else
                 ExecuteDbCommandStamm(command);
        }
        #endregion
    }
}
