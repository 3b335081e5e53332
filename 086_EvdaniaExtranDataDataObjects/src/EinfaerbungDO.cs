/*
 * Holds one row of the Einfaerbung table as a change-tracked data object with the fields Modus,
 * Objecttyp, InternerName and SpecifiedParams, plus the inherited Name, Id, Kommentar and
 * LastModified. Each setter calls SetModified and raises started, changed and finished
 * notifications only on a real change. Copy2Old and CopyFromOld take and restore a snapshot of
 * these values. ExecuteDbCommand chooses by its type argument which of two identical
 * parameter-filling routines runs against a prepared DbCommand, which is then executed.
 */
using Evdania.Extran.Database;
using System;
using System.ComponentModel;
using Evdania.Business.Framework;

namespace Evdania.Extran.Data.DataObjects
{
    /// <summary>
    ///  DataObject class for object Einfaerbung
    /// </summary>
    [Serializable()]
    [Description("")]
    [ResultOutput("Einfaerbung", true )]
    [DBModel("Einfaerbung", true)]
    public class EinfaerbungDO : EvdaniaObjektDO
    {
        #region members

        /// <summary>
        /// Current values, each paired with an Old twin that exists only for the Copy2Old and
        /// CopyFromOld snapshot.
        /// </summary>
        protected string m_Modus;
        protected string m_ModusOld;
        protected int m_Objecttyp;
        protected int m_ObjecttypOld;
        protected string m_InternerName;
        protected string m_InternerNameOld;
        protected int m_SpecifiedParams;
        protected int m_SpecifiedParamsOld;

        #endregion members

        #region Methods

        public override int GetHelpId()
        {
            return 0;
        }
        #endregion Methods

        #region Properties

        [DBModel("string")]
        [ResultOutput("string")]
        [Description("")]
        [EvdaniaMetaData("EinfaerbungDO_Modus", -1, false, true, false, false, false, -1, true)]
        public string Modus
        {
            get
            {
                return m_Modus;
            }
            set
            {
                bool raiseEvent = false;
                // String != compares contents, so an equal string held in another object is not a
                // change, while null and "" differ.
                if (value != m_Modus)
                {
                    SetModified();
                    m_Modus = value;
                    raiseEvent = true;
                }

                // The notifications come only after the field is updated and always in the order
                // started, changed, finished.
                if (raiseEvent)
                    NotifyPropertyChangedStarted("Modus");
                if (raiseEvent)
                {
                    NotifyPropertyChanged("Modus");
                    NotifyPropertyChangedFinished("Modus");
                }
            }
        }

        [DBModel("int")]
        [ResultOutput("int")]
        [Description("")]
        [EvdaniaMetaData("EinfaerbungDO_Objecttyp", -1, false, true, false, false, false, -1, true)]
        public int Objecttyp
        {
            get
            {
                return m_Objecttyp;
            }
            set
            {
                bool raiseEvent = false;
                // Integer comparison. Changing Objecttyp from 1 to 2 marks the object modified and
                // notifies, and assigning 2 again is ignored.
                if (value != m_Objecttyp)
                {
                    SetModified();
                    m_Objecttyp = value;
                    raiseEvent = true;
                }

                if (raiseEvent)
                    NotifyPropertyChangedStarted("Objecttyp");
                if (raiseEvent)
                {
                    NotifyPropertyChanged("Objecttyp");
                    NotifyPropertyChangedFinished("Objecttyp");
                }
            }
        }

        [DBModel("string")]
        [ResultOutput("string")]
        [Description("")]
        [EvdaniaMetaData("EinfaerbungDO_InternerName", -1, false, true, false, false, false, -1, true)]
        public string InternerName
        {
            get
            {
                return m_InternerName;
            }
            set
            {
                bool raiseEvent = false;
                // Same content comparison as Modus. No format or length check is applied to the
                // name.
                if (value != m_InternerName)
                {
                    SetModified();
                    m_InternerName = value;
                    raiseEvent = true;
                }

                if (raiseEvent)
                    NotifyPropertyChangedStarted("InternerName");
                if (raiseEvent)
                {
                    NotifyPropertyChanged("InternerName");
                    NotifyPropertyChangedFinished("InternerName");
                }
            }
        }

        [DBModel("int")]
        [ResultOutput("int")]
        [Description("")]
        [EvdaniaMetaData("EinfaerbungDO_SpecifiedParams", -1, false, true, false, false, false, -1, true)]
        public int SpecifiedParams
        {
            get
            {
                return m_SpecifiedParams;
            }
            set
            {
                bool raiseEvent = false;
                // Integer change check. The value is stored as given, with no range test.
                if (value != m_SpecifiedParams)
                {
                    SetModified();
                    m_SpecifiedParams = value;
                    raiseEvent = true;
                }

                if (raiseEvent)
                    NotifyPropertyChangedStarted("SpecifiedParams");
                if (raiseEvent)
                {
                    NotifyPropertyChanged("SpecifiedParams");
                    NotifyPropertyChangedFinished("SpecifiedParams");
                }
            }
        }
        #endregion Properties
        #region TableOutput

        // result output to database table propoerteis
        protected override bool ResultOutput
        {
            // Returning true enables result output, and ResultTable names the target table.
            get { return true; }
        }

        // database table of object
        protected override string ResultTable
        {
            get { return "Einfaerbung"; }
        }



        // fill dbcommand parameters for result table output
        private void ExecuteDbCommandResult(System.Data.Common.DbCommand command)
        {
            // The command must already define each named parameter. Values come from the current
            // properties.
            command.Parameters["@Modus"].Value = Modus;
            command.Parameters["@Objecttyp"].Value = Objecttyp;
            command.Parameters["@InternerName"].Value = InternerName;
            command.Parameters["@SpecifiedParams"].Value = SpecifiedParams;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            // LastModified passes through EvdaniaDateTimeConverter.ToDbObject together with the
            // command instead of being assigned directly.
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            // Only commands that declare @Original_Id receive it. IndexOf yields -1 otherwise, so
            // the assignment is skipped.
            if (command.Parameters.IndexOf("@Original_Id")>=0)
                command.Parameters["@Original_Id"].Value = Id;
            // Fills and executes in one call. The affected-row count is not returned.
            command.ExecuteNonQuery();

        }

        #endregion TableOutput

        #region ModelOutput

        protected override bool ModelOutput
        {
            get { return true; }
        }

        // fill dbcommand parameters for model table output
        private void ExecuteDbCommandStamm(System.Data.Common.DbCommand command)
        {
            // Same parameters and values as ExecuteDbCommandResult. Only the selection in
            // ExecuteDbCommand differs.
            command.Parameters["@Modus"].Value = Modus;
            command.Parameters["@Objecttyp"].Value = Objecttyp;
            command.Parameters["@InternerName"].Value = InternerName;
            command.Parameters["@SpecifiedParams"].Value = SpecifiedParams;
            command.Parameters["@Name"].Value = Name;
            command.Parameters["@Id"].Value = Id;
            command.Parameters["@Kommentar"].Value = Kommentar;
            command.Parameters["@LastModified"].Value = EvdaniaDateTimeConverter.ToDbObject(command, LastModified);
            if (command.Parameters.IndexOf("@Original_Id")>=0)
                command.Parameters["@Original_Id"].Value = Id;
            command.ExecuteNonQuery();

        }
        #endregion ModelOutput

        #region AbstractObjekt
        protected override void Copy2Old()
        {
            // Direct field copies, so taking the snapshot raises no notifications. The inherited
            // m_NameOld and sq are filled here as well.
            this.m_ModusOld = m_Modus;
            this.m_ObjecttypOld = m_Objecttyp;
            this.m_InternerNameOld = m_InternerName;
            this.m_SpecifiedParamsOld = m_SpecifiedParams;
            this.m_NameOld = m_Name;
            this.sq = sp;

        }

        protected override void CopyFromOld()
        {
            // Writes back through the setters, so only values that differ from the current state
            // call SetModified and notify, one property after another.
            this.Modus = this.m_ModusOld;
            this.Objecttyp = this.m_ObjecttypOld;
            this.InternerName = this.m_InternerNameOld;
            this.SpecifiedParams = this.m_SpecifiedParamsOld;
            this.Name = this.m_NameOld;
            this.Kommentar = this.sq;
        }
        protected override void ExecuteDbCommand<DBAttributeTyp>(System.Data.Common.DbCommand command)
        {
            // ResultOutputAttribute as type argument routes to ExecuteDbCommandResult. Any other
            // type argument routes to ExecuteDbCommandStamm.
            if (typeof(DBAttributeTyp) == typeof(ResultOutputAttribute))
                ExecuteDbCommandResult(command);
            else
                ExecuteDbCommandStamm(command);
        }
        #endregion AbstractObjekt
    }
}
