/*
 * Holds one time-stamped result row for a node in the 2D run: a water level, inflow and outflow
 * rates, inflow, outflow and net outflow balances, the node key and the time point. Each property
 * setter acts only when the new value differs from the stored one. It then marks the entity
 * modified, stores the value and raises the started, changed and finished notifications in that
 * order. When ExecuteDbCommand is called with ResultOutputAttribute as its type argument, every
 * property and the Id are copied into same-named command parameters and the command is executed.
 * With any other attribute type, nothing is written.
 */
using System;

using Evdania.Extran.Database;

using Evdania.Business.Framework;

using System.ComponentModel;



namespace Evdania.Extran.Data.DataObjects

{
    [Serializable()]
    [Description("Laufende Knotenausgabe für Extran2D")]

    [ResultOutput("KnotenLaufend2D", false)]

    public class KnotenLaufend2D : DatabaseEntity

    {
        /// <summary>
        /// Backing fields start at the type defaults (0, null, DateTime.MinValue) until a setter
        /// assigns them, and those defaults are what ExecuteDbCommandResult writes for properties
        /// that were never set.
        /// </summary>
        protected double m_Wasserstand;
        protected double m_ZuflussBilanz;
        protected double m_NettoAbflussBilanz;
        protected string m_Knoten;
        protected DateTime m_Zeitpunkt;
        protected double m_Zufluss;
        protected double m_Abfluss;
        protected double m_AbflussBilanz;

        /// <summary>
        /// Returns the help id.
        /// </summary>
        public override int GetHelpId() => 0;

        [ResultOutput("double")]
        [Description("Wasserstand an der Oberfläche")]
        [EvdaniaMetaData("KnotenLaufend2D_Wasserstand", -1, false, true, false, false, false, -1, true)]
        [Unit("m_NN", "m NN", "Meter NN ")]


        public double Wasserstand
        {
            get => this.m_Wasserstand ;
            set
            {
                // The flag keeps the notifications tied to an actual change, so assigning the
                // current value leaves the entity unmodified and silent. An edge case is NaN:
                // because NaN != NaN is true, assigning NaN over a stored NaN still counts as a
                // change.
                bool changed = false;
                if(value != this.m_Wasserstand)

                {
                   // SetModified runs before the field is overwritten, so the entity is flagged as
                   // modified before the new value is in place.
                   this.SetModified();
                
                   m_Wasserstand = value;
                   changed = true;
                }
                if (changed)
                {
                   // The notifications come after the assignment, so handlers reading Wasserstand
                   // see the new value; the started and finished calls bracket the changed call.
                   NotifyPropertyChangedStarted("Wasserstand");
                   NotifyPropertyChanged("Wasserstand");
                   NotifyPropertyChangedFinished("Wasserstand");
                }
            }
        }

        [ResultOutput("double")]
        [Description("")]
        [Unit("cbm", "cbm", "")]
        [EvdaniaMetaData("KnotenLaufend2D_ZuflussBilanz", -1, false, true, false, false, false, -1, true)]



        public double ZuflussBilanz
        {
            get => this.m_ZuflussBilanz ;
            set
            {
                bool changed = false;
                if(value != this.m_ZuflussBilanz)

                {
                   this.SetModified();
                
                   m_ZuflussBilanz = value;
                   changed = true;
                }
                if (changed)
                {
                   NotifyPropertyChangedStarted("ZuflussBilanz");
                   NotifyPropertyChanged("ZuflussBilanz");
                   NotifyPropertyChangedFinished("ZuflussBilanz");
                }
            }
        }

        [ResultOutput("double")]
        [Description("")]
        [Unit("cbm", "cbm", "")]
        [EvdaniaMetaData("KnotenLaufend2D_NettoAbflussBilanz", -1, false, true, false, false, false, -1, true)]



        public double NettoAbflussBilanz
        {
            get => this.m_NettoAbflussBilanz ;
            set
            {
                bool changed = false;
                if(value != this.m_NettoAbflussBilanz)

                {
                   this.SetModified();
                
                   m_NettoAbflussBilanz = value;
                   changed = true;
                }
                if (changed)
                {
                   NotifyPropertyChangedStarted("NettoAbflussBilanz");
                   NotifyPropertyChanged("NettoAbflussBilanz");
                   NotifyPropertyChangedFinished("NettoAbflussBilanz");
                }
            }
        }

        [ResultOutput(30)]
        [Description("")]
        [EvdaniaMetaData("KnotenLaufend2D_Knoten", -1, false, true, false, false, false, 30, true)]



        public string Knoten
        {
            get => this.m_Knoten ;
            set
            {
                bool changed = false;
                // String != compares contents, so assigning an equal string held in another
                // instance is not a change. Null versus an empty string is a change.
                if(value != this.m_Knoten)

                {
                   this.SetModified();
                
                   m_Knoten = value;
                   changed = true;
                }
                if (changed)
                {
                   NotifyPropertyChangedStarted("Knoten");
                   NotifyPropertyChanged("Knoten");
                   NotifyPropertyChangedFinished("Knoten");
                }
            }
        }

        [ResultOutput("DateTime")]
        [Description("")]
        [EvdaniaMetaData("KnotenLaufend2D_Zeitpunkt", -1, false, true, false, false, false, -1, true)]



        public DateTime Zeitpunkt
        {
            get => this.m_Zeitpunkt ;
            set
            {
                bool changed = false;
                // DateTime inequality compares ticks only, so the same clock value with a
                // different DateTimeKind is treated as unchanged and keeps the stored Kind.
                if(value != this.m_Zeitpunkt)

                {
                   this.SetModified();
                
                   m_Zeitpunkt = value;
                   changed = true;
                }
                if (changed)
                {
                   NotifyPropertyChangedStarted("Zeitpunkt");
                   NotifyPropertyChanged("Zeitpunkt");
                   NotifyPropertyChangedFinished("Zeitpunkt");
                }
            }
        }

        [ResultOutput("double")]
        [Description("")]
        [Unit("cbm_s", "cbm/s", "")]
        [EvdaniaMetaData("KnotenLaufend2D_Zufluss", -1, false, true, false, false, false, -1, true)]



        public double Zufluss
        {
            get => this.m_Zufluss ;
            set
            {
                bool changed = false;
                if(value != this.m_Zufluss)

                {
                   this.SetModified();
                
                   m_Zufluss = value;
                   changed = true;
                }
                if (changed)
                {
                   NotifyPropertyChangedStarted("Zufluss");
                   NotifyPropertyChanged("Zufluss");
                   NotifyPropertyChangedFinished("Zufluss");
                }
            }
        }

        [ResultOutput("double")]
        [Description("")]
        [Unit("cbm_s", "cbm/s", "")]
        [EvdaniaMetaData("KnotenLaufend2D_Abfluss", -1, false, true, false, false, false, -1, true)]



        public double Abfluss
        {
            get => this.m_Abfluss ;
            set
            {
                bool changed = false;
                if(value != this.m_Abfluss)

                {
                   this.SetModified();
                
                   m_Abfluss = value;
                   changed = true;
                }
                if (changed)
                {
                   NotifyPropertyChangedStarted("Abfluss");
                   NotifyPropertyChanged("Abfluss");
                   NotifyPropertyChangedFinished("Abfluss");
                }
            }
        }

        [ResultOutput("double")]
        [Description("")]
        [Unit("cbm", "cbm", "")]
        [EvdaniaMetaData("KnotenLaufend2D_AbflussBilanz", -1, false, true, false, false, false, -1, true)]



        public double AbflussBilanz
        {
            get => this.m_AbflussBilanz ;
            set
            {
                bool changed = false;
                if(value != this.m_AbflussBilanz)

                {
                   this.SetModified();
                
                   m_AbflussBilanz = value;
                   changed = true;
                }
                if (changed)
                {
                   NotifyPropertyChangedStarted("AbflussBilanz");
                   NotifyPropertyChanged("AbflussBilanz");
                   NotifyPropertyChangedFinished("AbflussBilanz");
                }
            }
        }

        #region database access methods

       /// <summary>
       /// Returning true here, with ModelOutput returning false, marks the type as result output
       /// only; ResultTable names the table its rows belong to.
       /// </summary>
       protected override bool ResultOutput

        {
            get
            {
            return true;
            }
        }

        protected override string ResultTable

        {
            get {
            return "KnotenLaufend2D";
            }
        }

        /// <summary>
        /// Assigns each property to the parameter named after it with an @ prefix, so the command
        /// must declare all of these names. It then executes the command once and ignores the
        /// affected-row count.
        /// </summary>
        private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
        {

            command.Parameters["@Wasserstand"].Value = this.Wasserstand ;
            command.Parameters["@ZuflussBilanz"].Value = this.ZuflussBilanz ;
            command.Parameters["@NettoAbflussBilanz"].Value = this.NettoAbflussBilanz ;
            command.Parameters["@Knoten"].Value = this.Knoten ;
            // The time goes through EvdaniaDateTimeConverter with the command, so its database
            // representation can depend on the command it is written with, rather than being
            // passed as a raw DateTime.
            command.Parameters["@Zeitpunkt"].Value = EvdaniaDateTimeConverter.ToDbObject(command, (DateTime?)this.Zeitpunkt);
            command.Parameters["@Zufluss"].Value = this.Zufluss ;
            command.Parameters["@Abfluss"].Value = this.Abfluss ;
            command.Parameters["@AbflussBilanz"].Value = this.AbflussBilanz ;

            // @Id is required and always receives the entity's current Id.
            command.Parameters["@Id"].Value = this.Id;
            // @Original_Id is optional: it is filled only when the command declares it, with the
            // same Id value. This lets one method serve commands with and without that parameter.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = this.Id;
            }

            command.ExecuteNonQuery();
        }

        protected override bool ModelOutput

        {
            get
            {
            return false;
            }
        }
        /// <summary>
        /// Has no body, so calls that route here send nothing to the database.
        /// </summary>
        private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
        {

        }

        /// <summary>
        /// Dispatches on the generic type argument rather than a value. For example,
        /// ExecuteDbCommand&lt;ResultOutputAttribute&gt;(cmd) fills and executes cmd, while any
        /// other type argument reaches the empty ExecuteDbCommandStamm and leaves cmd unexecuted.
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
        #endregion database access methods

    }

}
