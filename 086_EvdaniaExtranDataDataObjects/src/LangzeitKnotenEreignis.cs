/*
 * Holds one result row per node and event: the node key, an integer event value, two durations,
 * and two volumes measured in cubic metres. Setters raise the started, changed and finished
 * notifications and call SetModified only when the value actually changes. Both durations are
 * rounded to two decimals before that comparison. ExecuteDbCommand with ResultOutputAttribute
 * copies all six properties plus the Id into named parameters and executes the command; any other
 * attribute type writes nothing.
 */
using System;

using Evdania.Extran.Database;

using Evdania.Business.Framework;

using System.ComponentModel;



namespace Evdania.Extran.Data.DataObjects

{
    [Serializable()]
    [Description("")]

    [ResultOutput("LangzeitKnotenEreignis", false)]

    public class LangzeitKnotenEreignis : DatabaseEntity

    {
        /// <summary>
        /// The duration fields hold only values already rounded to two decimals by their setters;
        /// the other fields store what was assigned.
        /// </summary>
        protected string m_Knoten;
        protected int m_Ereignis;
        protected double m_UeberstauDauer;
        protected double m_UeberstauVolumen;
        protected double m_UeberstauVolumenAmEnde;
        protected double m_EinstauDauer;

        /// <summary>
        /// Returns the help id.
        /// </summary>
        public override int GetHelpId() => 0;

        [ResultOutput(30)]
        [Description("")]
        [EvdaniaMetaData("LangzeitKnotenEreignis_Knoten", -1, false, true, false, false, false, 30, true)]



        public string Knoten
        {
            get => this.m_Knoten ;
            set
            {
                bool changed = false;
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

        [ResultOutput("int")]
        [Description("")]
        [EvdaniaMetaData("LangzeitKnotenEreignis_Ereignis", -1, false, true, false, false, false, -1, true)]



        public int Ereignis
        {
            get => this.m_Ereignis ;
            set
            {
                bool changed = false;
                // Integer comparison is exact, so only a different number marks the entity
                // modified.
                if(value != this.m_Ereignis)

                {
                   this.SetModified();
                
                   m_Ereignis = value;
                   changed = true;
                }
                if (changed)
                {
                   NotifyPropertyChangedStarted("Ereignis");
                   NotifyPropertyChanged("Ereignis");
                   NotifyPropertyChangedFinished("Ereignis");
                }
            }
        }

        [ResultOutput("double")]
        [Description("")]
        [EvdaniaMetaData("LangzeitKnotenEreignis_UeberstauDauer", 2, false, true, false, false, false, -1, true)]



        public double UeberstauDauer
        {
            get => this.m_UeberstauDauer ;
            set
            {
                bool changed = false;
                // Rounding happens before the comparison, so changes below the second decimal are
                // dropped. For example, with 1.23 stored, assigning 1.2349 rounds to 1.23 and
                // raises nothing, while 1.236 becomes 1.24 and is a change. Math.Round defaults to
                // round-half-to-even, so 0.125 becomes 0.12.
                value = Math.Round(value, 2);
                if(value != this.m_UeberstauDauer)

                {
                   this.SetModified();
                
                   m_UeberstauDauer = Math.Round(value, 2);
                   changed = true;
                }
                if (changed)
                {
                   NotifyPropertyChangedStarted("UeberstauDauer");
                   NotifyPropertyChanged("UeberstauDauer");
                   NotifyPropertyChangedFinished("UeberstauDauer");
                }
            }
        }

        [ResultOutput("double")]
        [Description("")]
        [Unit("cbm", "cbm", "")]
        [EvdaniaMetaData("LangzeitKnotenEreignis_UeberstauVolumen", -1, false, true, false, false, false, -1, true)]



        public double UeberstauVolumen
        {
            get => this.m_UeberstauVolumen ;
            set
            {
                bool changed = false;
                // Unlike the durations, the volumes are compared and stored unrounded, so any
                // difference in the double value counts as a change.
                if(value != this.m_UeberstauVolumen)

                {
                   this.SetModified();
                
                   m_UeberstauVolumen = value;
                   changed = true;
                }
                if (changed)
                {
                   NotifyPropertyChangedStarted("UeberstauVolumen");
                   NotifyPropertyChanged("UeberstauVolumen");
                   NotifyPropertyChangedFinished("UeberstauVolumen");
                }
            }
        }

        [ResultOutput("double")]
        [Description("")]
        [Unit("cbm", "cbm", "")]
        [EvdaniaMetaData("LangzeitKnotenEreignis_UeberstauVolumenAmEnde", -1, false, true, false, false, false, -1, true)]



        public double UeberstauVolumenAmEnde
        {
            get => this.m_UeberstauVolumenAmEnde ;
            set
            {
                bool changed = false;
                if(value != this.m_UeberstauVolumenAmEnde)

                {
                   this.SetModified();
                
                   m_UeberstauVolumenAmEnde = value;
                   changed = true;
                }
                if (changed)
                {
                   NotifyPropertyChangedStarted("UeberstauVolumenAmEnde");
                   NotifyPropertyChanged("UeberstauVolumenAmEnde");
                   NotifyPropertyChangedFinished("UeberstauVolumenAmEnde");
                }
            }
        }

        [ResultOutput("double")]
        [Description("")]
        [EvdaniaMetaData("LangzeitKnotenEreignis_EinstauDauer", 2, false, true, false, false, false, -1, true)]



        public double EinstauDauer
        {
            get => this.m_EinstauDauer ;
            set
            {
                bool changed = false;
                // Follows the same two-decimal rule as UeberstauDauer: the rounded value is what
                // is compared, stored, notified and later written to the database.
                value = Math.Round(value, 2);
                if(value != this.m_EinstauDauer)

                {
                   this.SetModified();
                
                   m_EinstauDauer = Math.Round(value, 2);
                   changed = true;
                }
                if (changed)
                {
                   NotifyPropertyChangedStarted("EinstauDauer");
                   NotifyPropertyChanged("EinstauDauer");
                   NotifyPropertyChangedFinished("EinstauDauer");
                }
            }
        }

        #region database access methods

       /// <summary>
       /// Marks the type as result output only, paired with ModelOutput returning false, with its
       /// rows going to the LangzeitKnotenEreignis table.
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
            return "LangzeitKnotenEreignis";
            }
        }

        /// <summary>
        /// Each parameter name must exist on the command; the rounded durations are written as
        /// stored, not as originally assigned.
        /// </summary>
        private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
        {

            command.Parameters["@Knoten"].Value = this.Knoten ;
            command.Parameters["@Ereignis"].Value = this.Ereignis ;
            command.Parameters["@UeberstauDauer"].Value = this.UeberstauDauer ;
            command.Parameters["@UeberstauVolumen"].Value = this.UeberstauVolumen ;
            command.Parameters["@UeberstauVolumenAmEnde"].Value = this.UeberstauVolumenAmEnde ;
            command.Parameters["@EinstauDauer"].Value = this.EinstauDauer ;

            command.Parameters["@Id"].Value = this.Id;
            // @Original_Id is set only when the command declares it, and then to the current Id,
            // the same value as @Id.
            if (command.Parameters.IndexOf("@Original_Id") >= 0)
            {
                command.Parameters["@Original_Id"].Value = this.Id;
            }

            // Runs the statement once; the returned row count is not checked.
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
        /// Has no body, so non-result calls perform no database work.
        /// </summary>
        private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
        {

        }

        /// <summary>
        /// A type argument of ResultOutputAttribute fills and executes the command; every other
        /// type falls through to the empty ExecuteDbCommandStamm.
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
